/*
 * Lets the user enter a license key: OK passes the trimmed key to TTRegist.Regist and closes with
 * DialogResult.OK only when that succeeds; otherwise it shows an error and the dialog stays open.
 */
using System;
using System.Windows.Forms;

namespace TTLot2
{
	/// <summary>
	/// ライセンス登録
	/// </summary>
	public class FormRegist : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labKey;
		private System.Windows.Forms.TextBox textKey;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public FormRegist()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.labKey = new System.Windows.Forms.Label();
			this.textKey = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labKey
			// 
			this.labKey.AutoSize = true;
			this.labKey.Location = new System.Drawing.Point(12, 15);
			this.labKey.Name = "labKey";
			this.labKey.Text = "ライセンスキー";
			// 
			// textKey
			// 
			this.textKey.Location = new System.Drawing.Point(12, 35);
			this.textKey.Name = "textKey";
			this.textKey.Size = new System.Drawing.Size(300, 19);
			this.textKey.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(156, 68);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "登録";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(237, 68);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// FormRegist
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(324, 103);
			this.Controls.Add(this.labKey);
			this.Controls.Add(this.textKey);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormRegist";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ライセンス登録";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// 入力したキーを検証し、認められた時だけ保存して閉じます。
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			TTRegist regist = new TTRegist();
			if (regist.Regist(textKey.Text.Trim()))
			{
				MessageBox.Show("ライセンスを登録しました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				// btnOK has no DialogResult of its own, so only this assignment closes the form.
				this.DialogResult = DialogResult.OK;
			}
			else
			{
				MessageBox.Show("ライセンスキーが正しくありません。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
	}
}
