/*
 * Prints sets through TTPrintInfo and checks the image pixel by pixel, with Marked turning a block
 * and number into millimetres from markInfo and then into 600 dpi pixels.
 */
using TTLot;
using Xunit;

namespace TTLot2.Tests
{
	/// <summary>マークシートの描画</summary>
	public class PrintTests
	{
		/// <summary>ブロック block の番号 num のマーク中央が黒か（markInfo の mm を 600 dpi に換算）</summary>
		static bool Marked(TTPrintInfo prn, int block, int num)
		{
			float[] m = prn.markInfo;
			// Numbers ending in 0 take column 0, and those ending in 1 to 9 take columns 9 to 1;
			// for 43 the column is 7 and the row is (43-1)/10 = 4.
			int col = 10 - num % 10;
			float x = m[0] + m[2] * (col == 10 ? 0 : col) + m[4] / 2;
			float y = m[1] + (m[3] * 5 + m[6]) * block + m[3] * ((num - 1) / 10) + m[5] / 2;
			return prn.prnImg.GetPixel(TTCalc.GetPixMmDpi(x, 600), TTCalc.GetPixMmDpi(y, 600)).R == 0;
		}

		[Fact]
		public void SevenSetsGiveTwoPagesWithMarks()
		{
			Helper.NewDir();
			Demes list = new Demes(0);
			for (int i = 0; i < 7; i++) list.Add(string.Format("{0},2,3,4,5,43", i + 6));
			TTPrintInfo prn = new TTPrintInfo();
			prn.PrintNew(list, 3, 1);
			Assert.True(prn.flgNextPrn);
			Assert.True(Marked(prn, 0, 6) && Marked(prn, 0, 43) && Marked(prn, 4, 10));
			Assert.False(Marked(prn, 0, 7) || Marked(prn, 0, 1));
			// 口数 3 は付き、継続回数 1 は付かない
			Assert.True(Marked(prn, 5, 13));
			Assert.False(Marked(prn, 5, 21));

			// The remaining sets, starting 11 and 12, fill blocks 0 and 1, block 2 stays blank,
			// and PrintNext returns false.
			Assert.False(prn.PrintNext());
			Assert.True(Marked(prn, 0, 11) && Marked(prn, 1, 12));
			Assert.False(Marked(prn, 2, 2));
		}

		[Fact]
		public void ChangedAdjustmentsMoveTheMarks()
		{
			Helper.NewDir();
			Demes list = new Demes(0);
			list.Add("1,2,3,4,5,6");
			TTPrintInfo prn = new TTPrintInfo();
			TTPrintInfo old = prn.Clone();
			prn.SetAdjs(new float[] { 3, 40, 6.33F, 4.18F, 4, 1, 0 });
			prn.PrintNew(list, 1, 2);
			Assert.True(Marked(prn, 0, 1) && Marked(prn, 5, 22));
			Assert.False(Marked(prn, 5, 11));
			// The old offsets read on the new image miss the mark for 1, which shows that SetAdjs
			// moved it.
			old.prnImg = prn.prnImg;
			Assert.False(Marked(old, 0, 1));
		}
	}
}
