/*
 * Shows a TTSysInfo's filter settings in a dialog, lets the user edit them and writes them back
 * only when OK is pressed. The settings are odd/even deletion, run deletion and keeping, a random
 * pick count, per-number delete and keep flags, and a list of specific draws to delete. The
 * constructor copies every setting into the controls and rebuilds the delete list into a separate
 * Demes, so the add and remove buttons change only that copy. btnOK_Click copies the controls back
 * and swaps the copy in for the old list; Cancel writes nothing.
 */
using System;
using System.Windows.Forms;
using TTLot;

namespace TTLot2
{
	/// <summary>
	/// フィルタリング設定
	/// </summary>
	public class FormFilter : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labKigu;
		private System.Windows.Forms.ComboBox comboKigu;
		private System.Windows.Forms.CheckBox chkRenDel;
		private System.Windows.Forms.NumericUpDown numUpDwRenDel;
		private System.Windows.Forms.CheckBox chkRenLeave;
		private System.Windows.Forms.NumericUpDown numUpDwRenLeave;
		private System.Windows.Forms.CheckBox chkRandom;
		private System.Windows.Forms.NumericUpDown numUpDwRandom;
		private System.Windows.Forms.GroupBox grpNumDel;
		private System.Windows.Forms.GroupBox grpNumLeave;
		private System.Windows.Forms.CheckBox[] chkNumDel;
		private System.Windows.Forms.CheckBox[] chkNumLeave;
		private System.Windows.Forms.CheckBox chkDel;
		private System.Windows.Forms.ListBox listBoxDel;
		private System.Windows.Forms.TextBox textDelAdd;
		private System.Windows.Forms.Button btnDelAdd;
		private System.Windows.Forms.Button btnDelDel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>Sys-設定対象、DelWork-編集中の指定出目リスト</summary>
		private TTSysInfo Sys;
		/// <summary>
		/// Editable copy of Sys.DelList; its entry i always matches list box item i, which
		/// btnDelDel_Click relies on when removing by index.
		/// </summary>
		private Demes DelWork;

		public FormFilter(TTSysInfo sys)
		{
			// Sys must be set before InitializeComponent, because the layout code reads
			// Sys.BuyList.size for the spinner maxima and Sys.numDel.Length for the number of
			// checkboxes.
			Sys = sys;
			InitializeComponent();
			// 現在の設定を表示
			comboKigu.SelectedIndex = sys.kigu;
			chkRenDel.Checked = sys.renbanDelChk;
			// NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum, so
			// the stored run lengths must lie in 2..BuyList.size.
			numUpDwRenDel.Value = sys.renbanDel;
			chkRenLeave.Checked = sys.renbanLeaveChk;
			numUpDwRenLeave.Value = sys.renbanLeave;
			chkRandom.Checked = sys.randomChk;
			numUpDwRandom.Value = sys.randomNum;
			// chkNumDel has numDel.Length entries (from MakeNumChks), and numLeave is indexed with
			// the same bound.
			for (int i = 0; i < chkNumDel.Length; i++)
			{
				chkNumDel[i].Checked = sys.numDel[i];
				chkNumLeave[i].Checked = sys.numLeave[i];
			}
			chkDel.Checked = sys.delChk;
			// キャンセルで元に戻せるよう複製を編集する
			DelWork = new Demes(sys.kind);
			for (int i = 0; i < sys.DelList.count; i++)
			{
				// The list box shows the string returned by DelWork.Add rather than the raw stored
				// string, so both lists are filled in the same order.
				listBoxDel.Items.Add(DelWork.Add(sys.DelList.GetString(i)));
			}
		}

		private void InitializeComponent()
		{
			this.labKigu = new System.Windows.Forms.Label();
			this.comboKigu = new System.Windows.Forms.ComboBox();
			this.chkRenDel = new System.Windows.Forms.CheckBox();
			this.numUpDwRenDel = new System.Windows.Forms.NumericUpDown();
			this.chkRenLeave = new System.Windows.Forms.CheckBox();
			this.numUpDwRenLeave = new System.Windows.Forms.NumericUpDown();
			this.chkRandom = new System.Windows.Forms.CheckBox();
			this.numUpDwRandom = new System.Windows.Forms.NumericUpDown();
			this.grpNumDel = new System.Windows.Forms.GroupBox();
			this.grpNumLeave = new System.Windows.Forms.GroupBox();
			this.chkDel = new System.Windows.Forms.CheckBox();
			this.listBoxDel = new System.Windows.Forms.ListBox();
			this.textDelAdd = new System.Windows.Forms.TextBox();
			this.btnDelAdd = new System.Windows.Forms.Button();
			this.btnDelDel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labKigu
			// 
			this.labKigu.AutoSize = true;
			this.labKigu.Location = new System.Drawing.Point(12, 15);
			this.labKigu.Name = "labKigu";
			this.labKigu.Text = "奇数/偶数削除";
			// 
			// comboKigu
			// 
			this.comboKigu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboKigu.Items.AddRange(new object[] { "なし", "奇数のみの出目を削除", "偶数のみの出目を削除", "奇数のみ・偶数のみの出目を削除" });
			this.comboKigu.Location = new System.Drawing.Point(110, 12);
			this.comboKigu.Name = "comboKigu";
			this.comboKigu.Size = new System.Drawing.Size(200, 20);
			this.comboKigu.TabIndex = 0;
			// 
			// chkRenDel
			// 
			this.chkRenDel.AutoSize = true;
			this.chkRenDel.Location = new System.Drawing.Point(12, 42);
			this.chkRenDel.Name = "chkRenDel";
			this.chkRenDel.TabIndex = 1;
			this.chkRenDel.Text = "連番削除";
			// 
			// numUpDwRenDel
			// 
			this.numUpDwRenDel.Location = new System.Drawing.Point(110, 40);
			this.numUpDwRenDel.Maximum = Sys.BuyList.size;
			this.numUpDwRenDel.Minimum = 2;
			this.numUpDwRenDel.Name = "numUpDwRenDel";
			this.numUpDwRenDel.Size = new System.Drawing.Size(40, 19);
			this.numUpDwRenDel.TabIndex = 2;
			// 
			// chkRenLeave
			// 
			this.chkRenLeave.AutoSize = true;
			this.chkRenLeave.Location = new System.Drawing.Point(12, 68);
			this.chkRenLeave.Name = "chkRenLeave";
			this.chkRenLeave.TabIndex = 3;
			this.chkRenLeave.Text = "連番残し";
			// 
			// numUpDwRenLeave
			// 
			this.numUpDwRenLeave.Location = new System.Drawing.Point(110, 66);
			this.numUpDwRenLeave.Maximum = Sys.BuyList.size;
			this.numUpDwRenLeave.Minimum = 2;
			this.numUpDwRenLeave.Name = "numUpDwRenLeave";
			this.numUpDwRenLeave.Size = new System.Drawing.Size(40, 19);
			this.numUpDwRenLeave.TabIndex = 4;
			// 
			// chkRandom
			// 
			this.chkRandom.AutoSize = true;
			this.chkRandom.Location = new System.Drawing.Point(12, 94);
			this.chkRandom.Name = "chkRandom";
			this.chkRandom.TabIndex = 5;
			this.chkRandom.Text = "ランダム選択";
			// 
			// numUpDwRandom
			// 
			this.numUpDwRandom.Location = new System.Drawing.Point(110, 92);
			this.numUpDwRandom.Maximum = 100000;
			this.numUpDwRandom.Minimum = 1;
			this.numUpDwRandom.Name = "numUpDwRandom";
			this.numUpDwRandom.Size = new System.Drawing.Size(60, 19);
			this.numUpDwRandom.TabIndex = 6;
			// 
			// grpNumDel
			// 
			this.grpNumDel.Location = new System.Drawing.Point(12, 122);
			this.grpNumDel.Name = "grpNumDel";
			this.grpNumDel.Size = new System.Drawing.Size(440, 125);
			this.grpNumDel.TabIndex = 7;
			this.grpNumDel.Text = "指定数字含み削除";
			this.chkNumDel = MakeNumChks(this.grpNumDel);
			// 
			// grpNumLeave
			// 
			this.grpNumLeave.Location = new System.Drawing.Point(12, 253);
			this.grpNumLeave.Name = "grpNumLeave";
			this.grpNumLeave.Size = new System.Drawing.Size(440, 125);
			this.grpNumLeave.TabIndex = 8;
			this.grpNumLeave.Text = "指定数字含み残し";
			this.chkNumLeave = MakeNumChks(this.grpNumLeave);
			// 
			// chkDel
			// 
			this.chkDel.AutoSize = true;
			this.chkDel.Location = new System.Drawing.Point(465, 14);
			this.chkDel.Name = "chkDel";
			this.chkDel.TabIndex = 9;
			this.chkDel.Text = "指定出目削除";
			// 
			// listBoxDel
			// 
			this.listBoxDel.Location = new System.Drawing.Point(465, 40);
			this.listBoxDel.Name = "listBoxDel";
			this.listBoxDel.Size = new System.Drawing.Size(150, 244);
			this.listBoxDel.TabIndex = 10;
			// 
			// textDelAdd
			// 
			this.textDelAdd.Location = new System.Drawing.Point(465, 292);
			this.textDelAdd.Name = "textDelAdd";
			this.textDelAdd.Size = new System.Drawing.Size(150, 19);
			this.textDelAdd.TabIndex = 11;
			// 
			// btnDelAdd
			// 
			this.btnDelAdd.Location = new System.Drawing.Point(465, 318);
			this.btnDelAdd.Name = "btnDelAdd";
			this.btnDelAdd.Size = new System.Drawing.Size(70, 23);
			this.btnDelAdd.TabIndex = 12;
			this.btnDelAdd.Text = "追加";
			this.btnDelAdd.UseVisualStyleBackColor = true;
			this.btnDelAdd.Click += new System.EventHandler(this.btnDelAdd_Click);
			// 
			// btnDelDel
			// 
			this.btnDelDel.Location = new System.Drawing.Point(545, 318);
			this.btnDelDel.Name = "btnDelDel";
			this.btnDelDel.Size = new System.Drawing.Size(70, 23);
			this.btnDelDel.TabIndex = 13;
			this.btnDelDel.Text = "削除";
			this.btnDelDel.UseVisualStyleBackColor = true;
			this.btnDelDel.Click += new System.EventHandler(this.btnDelDel_Click);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(460, 388);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 14;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(540, 388);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 15;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// FormFilter
			// 
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(630, 420);
			this.Controls.Add(this.labKigu);
			this.Controls.Add(this.comboKigu);
			this.Controls.Add(this.chkRenDel);
			this.Controls.Add(this.numUpDwRenDel);
			this.Controls.Add(this.chkRenLeave);
			this.Controls.Add(this.numUpDwRenLeave);
			this.Controls.Add(this.chkRandom);
			this.Controls.Add(this.numUpDwRandom);
			this.Controls.Add(this.grpNumDel);
			this.Controls.Add(this.grpNumLeave);
			this.Controls.Add(this.chkDel);
			this.Controls.Add(this.listBoxDel);
			this.Controls.Add(this.textDelAdd);
			this.Controls.Add(this.btnDelAdd);
			this.Controls.Add(this.btnDelDel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormFilter";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "フィルタリング設定";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// 1～最大値の番号チェックを１行１０個ずつ並べます（index i が番号 i+1）。
		/// </summary>
		private System.Windows.Forms.CheckBox[] MakeNumChks(System.Windows.Forms.GroupBox grp)
		{
			System.Windows.Forms.CheckBox[] chks = new System.Windows.Forms.CheckBox[Sys.numDel.Length];
			for (int i = 0; i < chks.Length; i++)
			{
				chks[i] = new System.Windows.Forms.CheckBox();
				// Ten per row at 42 px steps and 20 px rows; for example, i = 23 sits at column 3,
				// row 2, which is (136, 58), and is labelled "24".
				chks[i].Location = new System.Drawing.Point(10 + (i % 10) * 42, 18 + (i / 10) * 20);
				chks[i].Size = new System.Drawing.Size(40, 18);
				chks[i].Text = string.Format("{0:D2}", i + 1);
				grp.Controls.Add(chks[i]);
			}
			return chks;
		}

		private void btnDelAdd_Click(object sender, System.EventArgs e)
		{
			// Add returns "NG" for input it rejects; otherwise the returned string is what gets
			// listed, and the box is cleared for the next entry.
			string deme = DelWork.Add(textDelAdd.Text);
			if (string.Compare(deme, "NG") != 0)
			{
				listBoxDel.Items.Add(deme);
				textDelAdd.Text = "";
			}
			else
			{
				MessageBox.Show("無効なデータです。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			// Focus returns to the text box in both branches so another draw can be typed at once.
			textDelAdd.Focus();
		}

		private void btnDelDel_Click(object sender, System.EventArgs e)
		{
			int idx = listBoxDel.SelectedIndex;
			// SelectedIndex is -1 when nothing is selected, so the click does nothing then.
			if (idx >= 0)
			{
				// The Demes entry is removed before the list box item, using the same index, so
				// the two lists stay aligned.
				DelWork.Del(idx);
				DelWork.Clean();
				listBoxDel.Items.RemoveAt(idx);
			}
		}

		/// <summary>
		/// 画面の値を TTSysInfo に書き込みます。
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			Sys.kigu = comboKigu.SelectedIndex;
			Sys.renbanDelChk = chkRenDel.Checked;
			Sys.renbanDel = (int)numUpDwRenDel.Value;
			Sys.renbanLeaveChk = chkRenLeave.Checked;
			Sys.renbanLeave = (int)numUpDwRenLeave.Value;
			Sys.randomChk = chkRandom.Checked;
			Sys.randomNum = (int)numUpDwRandom.Value;
			for (int i = 0; i < chkNumDel.Length; i++)
			{
				Sys.numDel[i] = chkNumDel[i].Checked;
				Sys.numLeave[i] = chkNumLeave[i].Checked;
			}
			Sys.delChk = chkDel.Checked;
			// The old list is disposed and the dialog's copy becomes Sys's list; the button's
			// DialogResult then closes the dialog after this handler.
			Sys.DelList.Dispose();
			Sys.DelList = DelWork;
		}
	}
}
