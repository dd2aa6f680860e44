/*
 * xUnit tests of the main window Form1, which reach private handlers through Helper.Call and
 * controls through Helper.Get. They cover per-kind lists and spinners switched by radio buttons,
 * and a filter run made synchronous by invoking the background worker handlers directly. They also
 * cover how FormFilter settings shape a run, saving and reloading state, and a list written to a
 * file and loaded back.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TTLot;
using Xunit;

namespace TTLot2.Tests
{
	/// <summary>メインウィンドウの仕事</summary>
	public class Form1Tests
	{
		static string[] Items(Form1 form)
		{
			return Helper.Get<ListBox>(form, "listBoxBuy").Items.Cast<string>().ToArray();
		}

		/// <summary>フィルタリング実行：作業スレッドの処理と完了処理</summary>
		static void RunFilter(Form1 form)
		{
			// FilterWork is set first because it is passed as the DoWork argument; both handlers
			// then run on the test thread, one after the other.
			form.FilterWork = new Demes(form.SysNow.kind);
			BackgroundWorker worker = new BackgroundWorker();
			// This lets any ReportProgress call inside the handler run without the
			// InvalidOperationException a non-reporting worker raises.
			worker.WorkerReportsProgress = true;
			Helper.Call(form, "backGW_DoWork", worker, new DoWorkEventArgs(form.FilterWork));
			Helper.Call(form, "backGW_RunWorkerCompleted", worker, null);
		}

		[Fact]
		public void EachKindKeepsItsOwnListAndSpinners()
		{
			Helper.NewDir();
			Form1 form = Helper.Start();
			TextBox text = Helper.Get<TextBox>(form, "textBuyAdd");
			NumericUpDown kuti = Helper.Get<NumericUpDown>(form, "numUpDwKuti");
			text.Text = "43,1,20,5,12,33";
			Helper.Call(form, "btnBuyAdd_Click", form, EventArgs.Empty);
			text.Text = "11,2,4,6,8,10";
			Helper.Call(form, "textBuyAdd_KeyDown", text, new KeyEventArgs(Keys.Return));
			// Entries typed unordered are shown sorted and zero-padded, and the Enter key adds the
			// same way the button does.
			Assert.Equal(new[] { " 01,05,12,20,33,43   ", " 02,04,06,08,10,11   " }, Items(form));
			kuti.Value = 3;

			Helper.Get<RadioButton>(form, "radKindMin").Checked = true;
			Assert.Same(form.SysMin, form.SysNow);
			Assert.Empty(Items(form));
			// Switching kind swaps SysNow, the list and the spinner; the six-number kind's 3 comes
			// back when it is selected again.
			Assert.Equal(1m, kuti.Value);
			Helper.Get<RadioButton>(form, "radKindSix").Checked = true;
			Assert.Equal(3m, kuti.Value);

			Helper.Get<ListBox>(form, "listBoxBuy").SelectedIndex = 0;
			Helper.Call(form, "btnBuyDel_Click", form, EventArgs.Empty);
			Assert.Equal(new[] { " 02,04,06,08,10,11   " }, Items(form));
			// DemeLines gives the stored rows without the list box's padding.
			Assert.Equal(new[] { "02,04,06,08,10,11" }, Form1.DemeLines(form.SysSix.BuyList));
		}

		[Fact]
		public void FilterRunWithDefaultsPicksTenSets()
		{
			Helper.NewDir();
			Form1 form = Helper.Start();
			RunFilter(form);
			string[] lines = Form1.DemeLines(form.SysSix.BuyList);
			// A run with the defaults leaves 10 distinct rows in ordinal order, and the label
			// shows the count.
			Assert.Equal(10, lines.Distinct().Count());
			Assert.Equal(lines.OrderBy(s => s, StringComparer.Ordinal), lines);
			Assert.Equal("出目リスト ： 10", Helper.Get<Label>(form, "label1").Text);
			for (int i = 0; i < 10; i++)
			{
				Deme dm = new Deme(0);
				dm.Set(form.SysSix.BuyList.list, i);
				// Each row is loaded into a Deme, and neither IsKigu(3) nor IsRenban(4) may hold
				// for it.
				Assert.False(dm.IsKigu(3) || dm.IsRenban(4));
			}
		}

		[Fact]
		public void FilterDialogSettingsDriveTheRun()
		{
			Helper.NewDir();
			Form1 form = Helper.Start();
			Helper.Get<RadioButton>(form, "radKindMin").Checked = true;

			// キャンセルでは何も変わらない
			FormFilter dlg = new FormFilter(form.SysNow);
			dlg.Show();
			Helper.Get<CheckBox>(dlg, "chkRandom").Checked = false;
			Helper.Get<TextBox>(dlg, "textDelAdd").Text = "21,23,25,26,28";
			Helper.Get<Button>(dlg, "btnDelAdd").PerformClick();
			Helper.Get<Button>(dlg, "btnCancel").PerformClick();
			dlg.Close();
			Assert.True(form.SysNow.randomChk);
			Assert.Equal(0, form.SysNow.DelList.count);

			dlg = new FormFilter(form.SysNow);
			dlg.Show();
			Helper.Get<CheckBox>(dlg, "chkRandom").Checked = false;
			CheckBox[] numDel = Helper.Get<CheckBox[]>(dlg, "chkNumDel");
			// Numbers 1 to 20 are marked for deletion, so a run may use only 21 to 31.
			for (int i = 0; i < 20; i++) numDel[i].Checked = true;
			Helper.Get<ComboBox>(dlg, "comboKigu").SelectedIndex = 3;
			Helper.Get<NumericUpDown>(dlg, "numUpDwRenDel").Value = 3;
			Helper.Get<TextBox>(dlg, "textDelAdd").Text = "21,23,25,26,28";
			Helper.Get<Button>(dlg, "btnDelAdd").PerformClick();
			Helper.Get<CheckBox>(dlg, "chkDel").Checked = true;
			Helper.Get<Button>(dlg, "btnOK").PerformClick();
			dlg.Close();
			Assert.Equal(new[] { "21,23,25,26,28" }, Form1.DemeLines(form.SysMin.DelList));
			Assert.True(form.SysMin.delChk && form.SysMin.numDel[19] && !form.SysMin.numDel[20]);

			RunFilter(form);
			// 21～31 から５個、奇数のみ・偶数のみ・３連以上・指定出目を除いたもの
			int expected = 0;
			// Enumerates all 2^11 = 2048 subsets of 21..31 and counts those that survive the
			// filters chosen above.
			for (int bits = 0; bits < 1 << 11; bits++)
			{
				int[] nums = Enumerable.Range(0, 11).Where(b => (bits >> b & 1) != 0).Select(b => b + 21).ToArray();
				if (nums.Length != 5 || nums.All(n => n % 2 == 1) || nums.All(n => n % 2 == 0)) continue;
				// Drops any three consecutive numbers in the sorted set; for example,
				// 21,22,23,25,27 is rejected at k = 0.
				if (Enumerable.Range(0, 3).Any(k => nums[k] + 2 == nums[k + 2] && nums[k] + 1 == nums[k + 1])) continue;
				if (string.Join(",", nums) == "21,23,25,26,28") continue;
				expected++;
			}
			Assert.Equal(expected, form.SysMin.BuyList.count);
			Assert.Equal(expected, Items(form).Length);
			// No row may contain a number below 21.
			Assert.Equal(0, form.SysMin.BuyList.list.Count(n => n < 21));
		}

		[Fact]
		public void SavedStateLoadsBackOnNextStart()
		{
			string dir = Helper.NewDir();
			Form1 form = Helper.Start();
			form.SysSix.BuyList.Add("1,2,3,4,5,6");
			form.SysMin.BuyList.Add("3,7,9,22,31");
			form.SysMin.DelList.Add("1,2,3,4,5");
			TTSysInfo min = form.SysMin;
			min.kuti = 4; min.keizoku = 2; min.numDel[19] = true; min.numLeave[0] = true;
			min.renbanDelChk = false; min.renbanDel = 3; min.renbanLeaveChk = true; min.renbanLeave = 2;
			min.kigu = 1; min.delChk = true; min.randomChk = false; min.randomNum = 7;
			form.PrnInfo.markInfo[0] = 1.25F;
			Helper.Get<RadioButton>(form, "radKindMin").Checked = true;
			// Min is selected before saving, so the next start should restore it as the current
			// kind.
			Assert.True((bool)Helper.Call(form, "SaveSys"));

			Form1 next = Helper.Start();
			Assert.Same(next.SysMin, next.SysNow);
			Assert.Equal(new[] { " 03,07,09,22,31   " }, Items(next));
			Assert.Equal(4m, Helper.Get<NumericUpDown>(next, "numUpDwKuti").Value);
			Assert.Equal(new[] { "01,02,03,04,05,06" }, Form1.DemeLines(next.SysSix.BuyList));
			Assert.Equal(new[] { "01,02,03,04,05" }, Form1.DemeLines(next.SysMin.DelList));
			TTSysInfo got = next.SysMin;
			// Each field set above must come back unchanged; numDel[18] checks that an unset flag
			// stays false.
			Assert.Equal(new object[] { 4, 2, true, false, true, false, 3, true, 2, 1, true, false, 7 },
				new object[] { got.kuti, got.keizoku, got.numDel[19], got.numDel[18], got.numLeave[0], got.renbanDelChk, got.renbanDel,
					got.renbanLeaveChk, got.renbanLeave, got.kigu, got.delChk, got.randomChk, got.randomNum });
			Assert.Equal(form.PrnInfo.markInfo, next.PrnInfo.markInfo);

			// 壊れた設定ファイルは読み込まない
			File.WriteAllText(Path.Combine(dir, "LotMin", "SysData"), "True\nx\n");
			// A file holding "x" where a value is expected, and an empty file, both make LoadSys
			// return false.
			Assert.False((bool)Helper.Call(new Form1(), "LoadSys"));
			File.WriteAllText(Path.Combine(dir, "LotMin", "SysData"), "");
			Assert.False((bool)Helper.Call(new Form1(), "LoadSys"));
		}

		[Fact]
		public void ListSavedToFileOpensBackTheSame()
		{
			string dir = Helper.NewDir();
			Form1 form = Helper.Start();
			form.SysSix.BuyList.Add("1,2,3,4,5,6");
			form.SysSix.BuyList.Add("10,20,30,40,41,43");
			string file = Path.Combine(dir, "list.csv");
			// A list written with DemeLines must load back into a Demes with identical rows.
			Assert.True(TTFile.SaveLines(file, Form1.DemeLines(form.SysSix.BuyList)));
			Demes back = new Demes(0);
			using (FileStream fp = TTFile.OpenOrNew(file)) Assert.True(back.Load(fp));
			Assert.Equal(Form1.DemeLines(form.SysSix.BuyList), Form1.DemeLines(back));

			File.WriteAllText(file, "1,2,3,4,5,6\n1,2,3\n");
			// A row of only three numbers makes Load fail for the whole file.
			using (FileStream fp = TTFile.OpenOrNew(file)) Assert.False(new Demes(0).Load(fp));
		}
	}
}
