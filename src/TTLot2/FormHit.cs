/*
 * Checks a purchased list of draws against a winning set plus a bonus number and lists the hits.
 * btnChk_Click validates both inputs through the Demes given to the constructor, builds an int
 * array of the winning numbers followed by the bonus, and shows whatever ChkHit returns, or a
 * no-win line.
 */
using System;
using System.Windows.Forms;
using TTLot;

namespace TTLot2
{
	/// <summary>
	/// 当選チェック
	/// </summary>
	public class FormHit : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labHit;
		private System.Windows.Forms.TextBox textHit;
		private System.Windows.Forms.Label labBonus;
		private System.Windows.Forms.TextBox textBonus;
		private System.Windows.Forms.Button btnChk;
		private System.Windows.Forms.ListBox listBoxHit;
		private System.Windows.Forms.Button btnClose;
		private Demes buyList;

		public FormHit(Demes buyList)
		{
			InitializeComponent();
			this.buyList = buyList;
		}

		private void InitializeComponent()
		{
			this.labHit = new System.Windows.Forms.Label();
			this.textHit = new System.Windows.Forms.TextBox();
			this.labBonus = new System.Windows.Forms.Label();
			this.textBonus = new System.Windows.Forms.TextBox();
			this.btnChk = new System.Windows.Forms.Button();
			this.listBoxHit = new System.Windows.Forms.ListBox();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labHit
			// 
			this.labHit.AutoSize = true;
			this.labHit.Location = new System.Drawing.Point(12, 15);
			this.labHit.Name = "labHit";
			this.labHit.Text = "当選番号";
			// 
			// textHit
			// 
			this.textHit.Location = new System.Drawing.Point(12, 32);
			this.textHit.Name = "textHit";
			this.textHit.Size = new System.Drawing.Size(150, 19);
			this.textHit.TabIndex = 0;
			// 
			// labBonus
			// 
			this.labBonus.AutoSize = true;
			this.labBonus.Location = new System.Drawing.Point(175, 15);
			this.labBonus.Name = "labBonus";
			this.labBonus.Text = "ボーナス数字";
			// 
			// textBonus
			// 
			this.textBonus.Location = new System.Drawing.Point(175, 32);
			this.textBonus.Name = "textBonus";
			this.textBonus.Size = new System.Drawing.Size(40, 19);
			this.textBonus.TabIndex = 1;
			// 
			// btnChk
			// 
			this.btnChk.Location = new System.Drawing.Point(230, 30);
			this.btnChk.Name = "btnChk";
			this.btnChk.Size = new System.Drawing.Size(75, 23);
			this.btnChk.TabIndex = 2;
			this.btnChk.Text = "チェック";
			this.btnChk.UseVisualStyleBackColor = true;
			this.btnChk.Click += new System.EventHandler(this.btnChk_Click);
			// 
			// listBoxHit
			// 
			this.listBoxHit.Location = new System.Drawing.Point(12, 65);
			this.listBoxHit.Name = "listBoxHit";
			this.listBoxHit.Size = new System.Drawing.Size(293, 184);
			this.listBoxHit.TabIndex = 3;
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(230, 258);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 4;
			this.btnClose.Text = "閉じる";
			this.btnClose.UseVisualStyleBackColor = true;
			// 
			// FormHit
			// 
			this.AcceptButton = this.btnChk;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(317, 293);
			this.Controls.Add(this.labHit);
			this.Controls.Add(this.textHit);
			this.Controls.Add(this.labBonus);
			this.Controls.Add(this.textBonus);
			this.Controls.Add(this.btnChk);
			this.Controls.Add(this.listBoxHit);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormHit";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "当選チェック";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// 当選番号とボーナス数字で購入リストを調べ、当選した出目と等級を表示します。
		/// </summary>
		private void btnChk_Click(object sender, System.EventArgs e)
		{
			int bonus;
			string deme = buyList.ChkStrDeme(textHit.Text);
			// The input is rejected when ChkStrDeme answers "NG", when the bonus is not an
			// integer, or when ChkNum refuses the bonus.
			if (string.Compare(deme, "NG") == 0 || !int.TryParse(textBonus.Text.Trim(), out bonus) || !buyList.ChkNum(bonus))
			{
				MessageBox.Show("無効なデータです。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			// 当選番号の後ろにボーナス数字
			string[] strs = deme.Split(',');
			// One extra slot holds the bonus; six winning numbers with bonus 7 give a
			// seven-element array ending in 7.
			int[] arg = new int[strs.Length + 1];
			for (int i = 0; i < strs.Length; i++)
			{
				arg[i] = int.Parse(strs[i]);
			}
			arg[strs.Length] = bonus;
			string[] hits = buyList.ChkHit(arg);
			// The list box is cleared on each check so results from earlier inputs do not pile up.
			listBoxHit.Items.Clear();
			if (hits.Length > 0)
			{
				listBoxHit.Items.AddRange(hits);
			}
			else
			{
				listBoxHit.Items.Add("当選はありません。");
			}
		}
	}
}
