/*
 * Adjusts print mark positions through seven spinners, one for each markInfo entry in order, which
 * edit a clone of the caller's TTPrintInfo. Test print applies the spinner values to the clone and
 * prints one page from it. Reset restores the clone's defaults and redisplays them. Only OK writes
 * the spinner values into the caller's object.
 */
using System;
using System.Windows.Forms;

namespace TTLot2
{
	/// <summary>
	/// 印刷調整
	/// </summary>
	public class FormPrnSetting : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label[] labAdjs;
		private System.Windows.Forms.NumericUpDown[] numUpDwAdjs;
		private System.Windows.Forms.Button btnTestPrn;
		private System.Windows.Forms.Button btnIni;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.PrintDialog printDlg;
		private System.Drawing.Printing.PrintDocument printDoc;
		/// <summary>PrnInfo-呼び出し元の印刷情報、PrnWork-調整用の複製</summary>
		private TTPrintInfo PrnInfo, PrnWork;

		public FormPrnSetting(TTPrintInfo prnInfo)
		{
			InitializeComponent();
			PrnInfo = prnInfo;
			// Test prints and resets act on this clone, so the caller's settings change only in
			// btnOK_Click.
			PrnWork = prnInfo.Clone();
			ShowAdjs();
		}

		private void InitializeComponent()
		{
			// markInfo の順番
			string[] names = new string[7] { "横位置(mm)", "縦位置(mm)", "列間隔(mm)", "行間隔(mm)", "マーク幅(mm)", "マーク高さ(mm)", "ブロック間隔(mm)" };
			this.labAdjs = new System.Windows.Forms.Label[names.Length];
			this.numUpDwAdjs = new System.Windows.Forms.NumericUpDown[names.Length];
			this.btnTestPrn = new System.Windows.Forms.Button();
			this.btnIni = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.printDlg = new System.Windows.Forms.PrintDialog();
			this.printDoc = new System.Drawing.Printing.PrintDocument();
			this.SuspendLayout();
			// 
			// labAdjs, numUpDwAdjs
			// 
			for (int i = 0; i < names.Length; i++)
			{
				this.labAdjs[i] = new System.Windows.Forms.Label();
				this.labAdjs[i].AutoSize = true;
				this.labAdjs[i].Location = new System.Drawing.Point(12, 17 + i * 27);
				this.labAdjs[i].Text = names[i];
				this.numUpDwAdjs[i] = new System.Windows.Forms.NumericUpDown();
				this.numUpDwAdjs[i].DecimalPlaces = 2;
				this.numUpDwAdjs[i].Increment = new decimal(new int[] {1, 0, 0, 65536});
				this.numUpDwAdjs[i].Location = new System.Drawing.Point(120, 15 + i * 27);
				this.numUpDwAdjs[i].Maximum = new decimal(new int[] {200, 0, 0, 0});
				this.numUpDwAdjs[i].Minimum = new decimal(new int[] {200, 0, 0, -2147483648});
				this.numUpDwAdjs[i].Size = new System.Drawing.Size(70, 19);
				this.numUpDwAdjs[i].TabIndex = i;
				this.Controls.Add(this.labAdjs[i]);
				this.Controls.Add(this.numUpDwAdjs[i]);
			}
			// 
			// btnTestPrn
			// 
			this.btnTestPrn.Location = new System.Drawing.Point(210, 13);
			this.btnTestPrn.Name = "btnTestPrn";
			this.btnTestPrn.Size = new System.Drawing.Size(90, 23);
			this.btnTestPrn.TabIndex = 7;
			this.btnTestPrn.Text = "テスト印刷";
			this.btnTestPrn.UseVisualStyleBackColor = true;
			this.btnTestPrn.Click += new System.EventHandler(this.btnTestPrn_Click);
			// 
			// btnIni
			// 
			this.btnIni.Location = new System.Drawing.Point(210, 42);
			this.btnIni.Name = "btnIni";
			this.btnIni.Size = new System.Drawing.Size(90, 23);
			this.btnIni.TabIndex = 8;
			this.btnIni.Text = "初期値";
			this.btnIni.UseVisualStyleBackColor = true;
			this.btnIni.Click += new System.EventHandler(this.btnIni_Click);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(129, 205);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 9;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(225, 205);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 10;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// printDlg
			// 
			this.printDlg.Document = this.printDoc;
			this.printDlg.UseEXDialog = true;
			// 
			// printDoc
			// 
			this.printDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDoc_PrintPage);
			// 
			// FormPrnSetting
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(312, 240);
			this.Controls.Add(this.btnTestPrn);
			this.Controls.Add(this.btnIni);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormPrnSetting";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "印刷調整";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void ShowAdjs()
		{
			for (int i = 0; i < numUpDwAdjs.Length; i++)
			{
				// Spinners accept -200..200 with two decimals, and values outside that range make
				// the Value setter throw.
				numUpDwAdjs[i].Value = (decimal)PrnWork.markInfo[i];
			}
		}

		private float[] GetAdjs()
		{
			float[] adjs = new float[numUpDwAdjs.Length];
			for (int i = 0; i < adjs.Length; i++)
			{
				adjs[i] = (float)numUpDwAdjs[i].Value;
			}
			return adjs;
		}

		/// <summary>
		/// 入力中の値で全マーク位置のページを１枚印刷します。
		/// </summary>
		private void btnTestPrn_Click(object sender, System.EventArgs e)
		{
			// The clone is updated before the test layout is prepared, so the page uses the values
			// currently typed.
			PrnWork.SetAdjs(GetAdjs());
			PrnWork.PrintAdjTest();
			if (printDlg.ShowDialog() == DialogResult.OK)
			{
				printDoc.Print();
			}
		}

		private void printDoc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			PrnWork.DrawPage(e.Graphics);
			// The test output is always exactly one page.
			e.HasMorePages = false;
		}

		private void btnIni_Click(object sender, System.EventArgs e)
		{
			PrnWork.AdjsIni();
			ShowAdjs();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			PrnInfo.SetAdjs(GetAdjs());
		}
	}
}
