/*
 * Tests Deme (one set) and Demes (a list of sets) for kind 0, six numbers from 1 to 43, and kind
 * 1, five numbers from 1 to 31. Entries come back sorted as two-digit text and bad ones give "NG";
 * filters return how many sets they flag, and Clean returns how many remain.
 */
using TTLot;
using Xunit;

namespace TTLot2.Tests
{
	/// <summary>出目の入力とフィルタの規則</summary>
	public class TTLotTests
	{
		[Fact]
		public void TypedSetIsStoredSorted()
		{
			Demes six = new Demes(0);
			Assert.Equal("01,05,12,20,33,43", six.Add(" 43, 1,20,05,12,33"));
			Assert.Equal("01,05,12,20,33,43", six.GetString(0));
			Demes min = new Demes(1);
			Assert.Equal("03,07,09,22,31", min.Add("31,3,7,9,22"));
			Assert.Equal(1, min.count);
		}

		[Theory]
		[InlineData(0, "1,2,3,4,5")]      // 個数違い
		[InlineData(0, "1,2,3,4,5,44")]   // 範囲外
		[InlineData(1, "1,2,3,4,32")]     // ミニロトの範囲外
		[InlineData(0, "1,2,3,4,5,5")]    // 重複
		[InlineData(0, "1,2,3,4,5,x")]    // 数字以外
		public void BadEntryIsRejected(int kind, string entry)
		{
			Demes demes = new Demes(kind);
			Assert.Equal("NG", demes.Add(entry));
			Assert.Equal("NG", demes.ChkStrDeme(entry));
			// A rejected entry is not stored.
			Assert.Equal(0, demes.count);
		}

		[Fact]
		public void ChkStrDemeDoesNotStore()
		{
			Deme dm = new Deme(0);
			dm.Set("1,2,3,4,5,6");
			Assert.Equal("07,08,09,10,11,12", dm.ChkStrDeme("12,11,10,9,8,7"));
			// The set stored by Set is unchanged.
			Assert.Equal("01,02,03,04,05,06", dm.GetString());
		}

		[Fact]
		public void RenbanIsTheLongestRun()
		{
			Deme dm = new Deme(new int[] { 1, 2, 4, 5, 7, 8 });
			Assert.True(dm.IsRenban(2));
			// The runs here are 1-2, 4-5 and 7-8, so the longest is 2.
			Assert.False(dm.IsRenban(3));
			Assert.True(new Deme(new int[] { 3, 4, 5, 10, 20, 21 }).IsRenban(3));
		}

		[Fact]
		public void FilterStepsKeepExactlyTheRightSets()
		{
			Demes demes = new Demes(0);
			demes.Add("1,3,5,7,9,11");
			demes.Add("2,4,6,8,10,12");
			demes.Add("1,2,3,4,20,30");
			demes.Add("1,2,10,20,30,40");
			// DelKigu(3) flags the all-odd and all-even sets, because the later steps leave set 4
			// and DelRenban(4) takes set 3 for its run 1-2-3-4.
			Assert.Equal(2, demes.DelKigu(3));
			Assert.Equal(2, demes.Clean());
			// Clean does not shrink the array.
			Assert.Equal(12, demes.list.Length);
			Assert.Equal(1, demes.DelRenban(4));
			Assert.Equal(1, demes.Clean());
			Assert.Equal(new[] { "01,02,10,20,30,40" }, Form1.DemeLines(demes));

			// 残し系：指定数字を含む出目と２連以上の出目だけが残る
			demes.Add("5,15,25,35,36,43");
			demes.Add("1,3,5,7,9,43");
			bool[] nums = new bool[43];
			nums[42] = true;
			// nums[42] selects 43, so only 01,02,10,20,30,40 is flagged, and Clean leaves 2 sets.
			Assert.Equal(1, demes.LeaveIncludeNum(nums));
			Assert.Equal(2, demes.Clean());
			// 01,03,05,07,09,43 has no two consecutive numbers.
			Assert.Equal(1, demes.LeaveRenban(2));
			Assert.Equal(1, demes.Clean());
			Assert.Equal(new[] { "05,15,25,35,36,43" }, Form1.DemeLines(demes));
		}

		[Fact]
		public void HitRanksForBothKinds()
		{
			Deme six = new Deme(new int[] { 1, 2, 3, 4, 5, 6 });
			// The last drawn number acts as the bonus: rank 2 needs five main matches plus the
			// bonus, and ranks 3 to 5 need five, four and three main matches.
			Assert.Equal(1, six.ChkHit(new int[] { 1, 2, 3, 4, 5, 6, 7 }));
			Assert.Equal(2, six.ChkHit(new int[] { 1, 2, 3, 4, 5, 10, 6 }));
			Assert.Equal(3, six.ChkHit(new int[] { 1, 2, 3, 4, 5, 10, 11 }));
			Assert.Equal(4, six.ChkHit(new int[] { 1, 2, 3, 4, 10, 11, 5 }));
			Assert.Equal(5, six.ChkHit(new int[] { 1, 2, 3, 10, 11, 12, 4 }));
			Assert.Equal(0, six.ChkHit(new int[] { 1, 2, 10, 11, 12, 13, 3 }));
			Deme min = new Deme(new int[] { 1, 2, 3, 4, 5 });
			Assert.Equal(1, min.ChkHit(new int[] { 1, 2, 3, 4, 5, 6 }));
			Assert.Equal(2, min.ChkHit(new int[] { 1, 2, 3, 4, 10, 5 }));
			Assert.Equal(3, min.ChkHit(new int[] { 1, 2, 3, 4, 10, 11 }));
			Assert.Equal(4, min.ChkHit(new int[] { 1, 2, 3, 10, 11, 4 }));
			Assert.Equal(0, min.ChkHit(new int[] { 1, 2, 10, 11, 12, 3 }));
		}
	}
}
