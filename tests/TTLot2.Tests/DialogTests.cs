/*
 * xUnit tests that drive the dialogs by showing them, setting controls found by field name through
 * Helper.Get and clicking with PerformClick. They also exercise TTRegist in a directory from
 * Helper.NewDir.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using TTLot;
using Xunit;

namespace TTLot2.Tests
{
	/// <summary>当選チェック・印刷調整・試用期間とライセンス登録</summary>
	public class DialogTests
	{
		[Fact]
		public void HitCheckListsWinningSetsWithRanks()
		{
			Demes buy = new Demes(0);
			buy.Add("1,2,3,4,5,6");
			buy.Add("1,2,3,4,5,7");
			buy.Add("1,2,3,4,5,8");
			buy.Add("1,2,3,4,8,9");
			buy.Add("1,2,3,40,41,42");
			buy.Add("1,2,30,40,41,42");
			FormHit dlg = new FormHit(buy);
			dlg.Show();
			ListBox result = Helper.Get<ListBox>(dlg, "listBoxHit");
			// The winning numbers are given in reverse order with bonus 7. The expected ranks are
			// all six (1等), five plus the bonus (2等), five (3等), four (4等) and three (5等), while
			// the set sharing only 1 and 2 is not listed.
			Helper.Get<TextBox>(dlg, "textHit").Text = "6,5,4,3,2,1";
			Helper.Get<TextBox>(dlg, "textBonus").Text = "7";
			Helper.Get<Button>(dlg, "btnChk").PerformClick();
			Assert.Equal(new[] { "1等  01,02,03,04,05,06", "2等  01,02,03,04,05,07", "3等  01,02,03,04,05,08", "4等  01,02,03,04,08,09", "5等  01,02,03,40,41,42" },
				result.Items.Cast<string>());

			// The bonus text stays 7; with no matching numbers, only the no-win line remains.
			Helper.Get<TextBox>(dlg, "textHit").Text = "10,11,12,13,14,15";
			Helper.Get<Button>(dlg, "btnChk").PerformClick();
			Assert.Equal(new[] { "当選はありません。" }, result.Items.Cast<string>());
			dlg.Close();
		}

		[Fact]
		public void PrintAdjustmentResetsAndWritesOnlyOnOk()
		{
			Helper.NewDir();
			TTPrintInfo prn = new TTPrintInfo();
			FormPrnSetting dlg = new FormPrnSetting(prn);
			dlg.Show();
			NumericUpDown[] nums = Helper.Get<NumericUpDown[]>(dlg, "numUpDwAdjs");
			Assert.Equal(37.1m, nums[1].Value);
			nums[0].Value = 2.5m;
			Helper.Get<Button>(dlg, "btnIni").PerformClick();
			Assert.Equal(new[] { 0m, 37.1m, 6.33m, 4.18m, 4.3m, 1.3m, 0m }, nums.Select(n => n.Value));
			// The caller's entry is still 4 while the reset dialog shows 4.3, proving that reset
			// touches only the clone.
			Assert.Equal(4F, prn.markInfo[4]);
			nums[0].Value = 1.5m;
			Helper.Get<Button>(dlg, "btnOK").PerformClick();
			dlg.Close();
			Assert.Equal(new[] { 1.5F, 37.1F, 6.33F, 4.18F, 4.3F, 1.3F, 0F }, prn.markInfo);
		}

		[Fact]
		public void TrialCountsThirtyDaysFromFirstStart()
		{
			string dir = Helper.NewDir();
			TTRegist regist = new TTRegist();
			Assert.False(regist.IsRegist(true));
			// The first start was recorded as today, so the full 30 days remain; a new instance
			// reads the same file.
			Assert.Equal(30, regist.IsRestDay());
			Assert.Equal(30, new TTRegist().IsRestDay());

			TTFile.SaveLines(dir + "\\RegSys", new[] { DateTime.Today.AddDays(-31).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), "" });
			// A first start 31 days ago yields a negative count.
			Assert.True(regist.IsRestDay() < 0);
			// 初回起動日を先の日付にしても期限は延びない
			TTFile.SaveLines(dir + "\\RegSys", new[] { DateTime.Today.AddDays(5).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), "" });
			Assert.True(regist.IsRestDay() < 0);
		}

		[Fact]
		public void RefusedKeyIsNotStored()
		{
			Helper.NewDir();
			TTRegist regist = new TTRegist();
			Assert.False(regist.IsRegist(true));
			Assert.False(regist.Regist("ABCD-EFGH-1234"));
			Assert.False(regist.Regist(""));
			Assert.False(regist.IsRegist(false));
			// After the refused keys the date line is intact, so the trial count is still 30.
			Assert.Equal(30, regist.IsRestDay());
		}
	}
}
