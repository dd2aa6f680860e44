/*
 * Main window of a number-combination tool with two kinds, tied to the Loto6 and MiniLoto radio
 * buttons, each kept in its own TTSysInfo (SysSix, SysMin) with a buy list, a delete list and
 * filter settings, while SysNow points at the one on screen. On load it checks registration
 * through TTRegist, restores both TTSysInfo objects and the print adjustments with LoadSys, and
 * shows them with SetUI; on closing it can write everything back with SaveSys in the same line
 * order. Filtering runs on backGW: the click handler disables input, DoWork builds every
 * combination into FilterWork and applies each enabled filter, and RunWorkerCompleted swaps the
 * result into SysNow.BuyList. Printing goes page by page through PrnInfo, and listBoxBuy mirrors
 * SysNow.BuyList item for item.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using TTLot;

namespace TTLot2
{
	/// <summary>
	/// Form1 の概要
	///
	/// 警告 : このクラスの名前を変更する場合、このクラスが依存するすべての .resx ファイルに関連付けられた
	///          マネージ リソースコンパイラ ツールに対して 'Resource File Name' プロパティを
	///          変更する必要があります。この変更を行わないと、
	///          デザイナと、このフォームに関連付けられたローカライズ済みリソースとが、
	///          正しく相互に利用できなくなります。
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form
	{
		public Form1()
		{
			InitializeComponent();

			// These objects are created only after InitializeComponent. The designer sets
			// radKindSix.Checked before attaching its CheckedChanged handler, so no handler that
			// reads SysSix or SysMin runs before they exist.
			SysSix = new TTSysInfo(0);
			SysMin = new TTSysInfo(1);
			PrnInfo = new TTPrintInfo();
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.Windows.Forms.ListBox listBoxBuy;
		private System.Windows.Forms.TextBox textBuyAdd;

		private System.Windows.Forms.Button btnBuyAdd;

		private System.Windows.Forms.Button btnBuyDel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnFilterExe;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label labStsRandom;
		private System.Windows.Forms.Label labStsRenLeave;
		private System.Windows.Forms.Label labStsRenDel;
		private System.Windows.Forms.Label labStsKigu;
		private System.Windows.Forms.Label labNumDel;
		private System.Windows.Forms.Label labNumLeave;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton radKindMin;
		private System.Windows.Forms.RadioButton radKindSix;
		private System.Windows.Forms.Label labDelDeme;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.Button btnBuyAllDel;
		private System.Windows.Forms.NumericUpDown numUpDwKuti;
		private System.Windows.Forms.NumericUpDown numUpDwKeizoku;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnBuyLoad;
		private System.Windows.Forms.Button btnBuySave;
		private System.Windows.Forms.Button btnSetting;
		private System.ComponentModel.BackgroundWorker backGW;
		/// <summary>
		/// SysNow is not a third object; it always refers to SysSix or SysMin and is set by SetUI
		/// and the radio handlers.
		/// </summary>
		public TTSysInfo SysSix, SysMin, SysNow;
		public TTPrintInfo PrnInfo;
		/// <summary>
		/// Demes being filled on the worker thread; RunWorkerCompleted reads it back from this
		/// field.
		/// </summary>
		public Demes FilterWork;
		private System.Windows.Forms.ToolStripProgressBar toolStripPBar;
		private System.Windows.Forms.ToolStripLabel toolStripLabPB;
		private System.Windows.Forms.ToolStripLabel toolStripLabTime;
		private System.Windows.Forms.PrintDialog printDlg;

		private System.Windows.Forms.ToolStripButton toolStripBtnTestPrn;
		private System.Windows.Forms.OpenFileDialog openFDlg;
		private System.Windows.Forms.SaveFileDialog saveFDlg;
		private System.Windows.Forms.ToolStripButton toolStripBtnHit;
		private System.Windows.Forms.ToolStripButton toolStripBtnPrn;
		private System.Drawing.Printing.PrintDocument printDoc;
		private System.Windows.Forms.PrintPreviewDialog printPrDlg;
		private System.Windows.Forms.Label labAdd;
		private System.Windows.Forms.Label labDel;
		private System.Windows.Forms.Label labLdSv;
		private System.Windows.Forms.ToolStripButton toolStripBtnRegist;
		private System.Windows.Forms.ToolStripButton toolStripBtnHelp;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components;

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。この呼び出しメソッドの
		/// 内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TTLot2.Form1));
			this.listBoxBuy = new System.Windows.Forms.ListBox();
			this.textBuyAdd = new System.Windows.Forms.TextBox();
			this.btnBuyAdd = new System.Windows.Forms.Button();
			this.btnBuyDel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.btnFilterExe = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnSetting = new System.Windows.Forms.Button();
			this.labDelDeme = new System.Windows.Forms.Label();
			this.labNumLeave = new System.Windows.Forms.Label();
			this.labNumDel = new System.Windows.Forms.Label();
			this.labStsRenLeave = new System.Windows.Forms.Label();
			this.labStsRenDel = new System.Windows.Forms.Label();
			this.labStsKigu = new System.Windows.Forms.Label();
			this.labStsRandom = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.labAdd = new System.Windows.Forms.Label();
			this.labDel = new System.Windows.Forms.Label();
			this.labLdSv = new System.Windows.Forms.Label();
			this.numUpDwKeizoku = new System.Windows.Forms.NumericUpDown();
			this.btnBuyAllDel = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.btnBuyLoad = new System.Windows.Forms.Button();
			this.numUpDwKuti = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.btnBuySave = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.radKindMin = new System.Windows.Forms.RadioButton();
			this.radKindSix = new System.Windows.Forms.RadioButton();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripBtnPrn = new System.Windows.Forms.ToolStripButton();
			this.toolStripBtnHit = new System.Windows.Forms.ToolStripButton();
			this.toolStripBtnTestPrn = new System.Windows.Forms.ToolStripButton();
			this.toolStripBtnHelp = new System.Windows.Forms.ToolStripButton();
			this.toolStripBtnRegist = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabTime = new System.Windows.Forms.ToolStripLabel();
			this.toolStripLabPB = new System.Windows.Forms.ToolStripLabel();
			this.toolStripPBar = new System.Windows.Forms.ToolStripProgressBar();
			this.backGW = new System.ComponentModel.BackgroundWorker();
			this.printDlg = new System.Windows.Forms.PrintDialog();
			this.openFDlg = new System.Windows.Forms.OpenFileDialog();
			this.saveFDlg = new System.Windows.Forms.SaveFileDialog();
			this.printDoc = new System.Drawing.Printing.PrintDocument();
			this.printPrDlg = new System.Windows.Forms.PrintPreviewDialog();
			this.groupBox1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numUpDwKeizoku)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDwKuti)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// listBoxBuy
			// 
			this.listBoxBuy.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.listBoxBuy.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.listBoxBuy.FormattingEnabled = true;
			this.listBoxBuy.ItemHeight = 16;
			this.listBoxBuy.Items.AddRange(new object[] {
				" 01,02,03,04,05,06   ", " 10,11,12,13,14,15   ", " 21,22,23,24,25,26   ", " 37,38,39,40,41,42   "});
			this.listBoxBuy.Location = new System.Drawing.Point(17, 80);
			this.listBoxBuy.Name = "listBoxBuy";
			this.listBoxBuy.ScrollAlwaysVisible = true;
			this.listBoxBuy.Size = new System.Drawing.Size(136, 228);
			this.listBoxBuy.TabIndex = 0;
			this.listBoxBuy.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBoxBuy_DrawItem);
			// 
			// textBuyAdd
			// 
			this.textBuyAdd.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.textBuyAdd.Location = new System.Drawing.Point(17, 334);
			this.textBuyAdd.Name = "textBuyAdd";
			this.textBuyAdd.Size = new System.Drawing.Size(136, 19);
			this.textBuyAdd.TabIndex = 1;
			this.textBuyAdd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBuyAdd_KeyDown);
			this.textBuyAdd.Enter += new System.EventHandler(this.textBuyAdd_Enter);
			// 
			// btnBuyAdd
			// 
			this.btnBuyAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnBuyAdd.Image")));
			this.btnBuyAdd.Location = new System.Drawing.Point(17, 309);
			this.btnBuyAdd.Name = "btnBuyAdd";
			this.btnBuyAdd.Size = new System.Drawing.Size(24, 24);
			this.btnBuyAdd.TabIndex = 2;
			this.btnBuyAdd.UseVisualStyleBackColor = true;
			this.btnBuyAdd.Click += new System.EventHandler(this.btnBuyAdd_Click);
			this.btnBuyAdd.MouseEnter += new System.EventHandler(this.btnBuyAdd_MouseEnter);
			this.btnBuyAdd.MouseLeave += new System.EventHandler(this.btnBuyAdd_MouseLeave);
			// 
			// btnBuyDel
			// 
			this.btnBuyDel.Image = ((System.Drawing.Image)(resources.GetObject("btnBuyDel.Image")));
			this.btnBuyDel.Location = new System.Drawing.Point(167, 284);
			this.btnBuyDel.Name = "btnBuyDel";
			this.btnBuyDel.Size = new System.Drawing.Size(24, 24);
			this.btnBuyDel.TabIndex = 3;
			this.btnBuyDel.UseVisualStyleBackColor = true;
			this.btnBuyDel.Click += new System.EventHandler(this.btnBuyDel_Click);
			this.btnBuyDel.MouseEnter += new System.EventHandler(this.btnBuyDel_MouseEnter);
			this.btnBuyDel.MouseLeave += new System.EventHandler(this.btnBuyDel_MouseLeave);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(15, 62);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(73, 12);
			this.label1.TabIndex = 4;
			this.label1.Text = "出目リスト ： 0";
			// 
			// btnFilterExe
			// 
			this.btnFilterExe.Image = ((System.Drawing.Image)(resources.GetObject("btnFilterExe.Image")));
			this.btnFilterExe.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.btnFilterExe.Location = new System.Drawing.Point(274, 41);
			this.btnFilterExe.Name = "btnFilterExe";
			this.btnFilterExe.Size = new System.Drawing.Size(266, 111);
			this.btnFilterExe.TabIndex = 7;
			this.btnFilterExe.Text = "フィルタリング実行";
			this.btnFilterExe.UseVisualStyleBackColor = true;
			this.btnFilterExe.Click += new System.EventHandler(this.btnFilterExe_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btnSetting);
			this.groupBox1.Controls.Add(this.labDelDeme);
			this.groupBox1.Controls.Add(this.labNumLeave);
			this.groupBox1.Controls.Add(this.labNumDel);
			this.groupBox1.Controls.Add(this.labStsRenLeave);
			this.groupBox1.Controls.Add(this.labStsRenDel);
			this.groupBox1.Controls.Add(this.labStsKigu);
			this.groupBox1.Controls.Add(this.labStsRandom);
			this.groupBox1.Location = new System.Drawing.Point(274, 178);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(266, 277);
			this.groupBox1.TabIndex = 8;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "フィルタリング設定状態";
			// 
			// btnSetting
			// 
			this.btnSetting.Location = new System.Drawing.Point(159, 246);
			this.btnSetting.Name = "btnSetting";
			this.btnSetting.Size = new System.Drawing.Size(101, 23);
			this.btnSetting.TabIndex = 7;
			this.btnSetting.Text = "設定";
			this.btnSetting.UseVisualStyleBackColor = true;
			this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
			// 
			// labDelDeme
			// 
			this.labDelDeme.AutoSize = true;
			this.labDelDeme.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labDelDeme.Location = new System.Drawing.Point(14, 199);
			this.labDelDeme.Name = "labDelDeme";
			this.labDelDeme.Size = new System.Drawing.Size(113, 12);
			this.labDelDeme.TabIndex = 6;
			this.labDelDeme.Text = "指定出目削除[無効]";
			// 
			// labNumLeave
			// 
			this.labNumLeave.AutoSize = true;
			this.labNumLeave.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labNumLeave.Location = new System.Drawing.Point(14, 175);
			this.labNumLeave.Name = "labNumLeave";
			this.labNumLeave.Size = new System.Drawing.Size(137, 12);
			this.labNumLeave.TabIndex = 5;
			this.labNumLeave.Text = "指定数字含み残し[無効]";
			// 
			// labNumDel
			// 
			this.labNumDel.AutoSize = true;
			this.labNumDel.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labNumDel.Location = new System.Drawing.Point(14, 147);
			this.labNumDel.Name = "labNumDel";
			this.labNumDel.Size = new System.Drawing.Size(137, 12);
			this.labNumDel.TabIndex = 4;
			this.labNumDel.Text = "指定数字含み削除[無効]";
			// 
			// labStsRenLeave
			// 
			this.labStsRenLeave.AutoSize = true;
			this.labStsRenLeave.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labStsRenLeave.Location = new System.Drawing.Point(14, 119);
			this.labStsRenLeave.Name = "labStsRenLeave";
			this.labStsRenLeave.Size = new System.Drawing.Size(89, 12);
			this.labStsRenLeave.TabIndex = 3;
			this.labStsRenLeave.Text = "連番残し[無効]";
			// 
			// labStsRenDel
			// 
			this.labStsRenDel.AutoSize = true;
			this.labStsRenDel.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labStsRenDel.Location = new System.Drawing.Point(14, 90);
			this.labStsRenDel.Name = "labStsRenDel";
			this.labStsRenDel.Size = new System.Drawing.Size(149, 12);
			this.labStsRenDel.TabIndex = 2;
			this.labStsRenDel.Text = "連番削除[有効]： 3連以上";
			// 
			// labStsKigu
			// 
			this.labStsKigu.AutoSize = true;
			this.labStsKigu.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labStsKigu.Location = new System.Drawing.Point(14, 61);
			this.labStsKigu.Name = "labStsKigu";
			this.labStsKigu.Size = new System.Drawing.Size(173, 12);
			this.labStsKigu.TabIndex = 1;
			this.labStsKigu.Text = "奇数または偶数のみ削除[無効]";
			// 
			// labStsRandom
			// 
			this.labStsRandom.AutoSize = true;
			this.labStsRandom.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labStsRandom.Location = new System.Drawing.Point(14, 34);
			this.labStsRandom.Name = "labStsRandom";
			this.labStsRandom.Size = new System.Drawing.Size(179, 12);
			this.labStsRandom.TabIndex = 0;
			this.labStsRandom.Text = "最手段ランダム選択[有効]： 20";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.labAdd);
			this.groupBox3.Controls.Add(this.labDel);
			this.groupBox3.Controls.Add(this.labLdSv);
			this.groupBox3.Controls.Add(this.numUpDwKeizoku);
			this.groupBox3.Controls.Add(this.btnBuyAllDel);
			this.groupBox3.Controls.Add(this.label3);
			this.groupBox3.Controls.Add(this.btnBuyLoad);
			this.groupBox3.Controls.Add(this.numUpDwKuti);
			this.groupBox3.Controls.Add(this.label2);
			this.groupBox3.Controls.Add(this.btnBuySave);
			this.groupBox3.Controls.Add(this.listBoxBuy);
			this.groupBox3.Controls.Add(this.btnBuyAdd);
			this.groupBox3.Controls.Add(this.btnBuyDel);
			this.groupBox3.Controls.Add(this.textBuyAdd);
			this.groupBox3.Controls.Add(this.label1);
			this.groupBox3.Location = new System.Drawing.Point(13, 92);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(243, 365);
			this.groupBox3.TabIndex = 9;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "購入情報";
			// 
			// labAdd
			// 
			this.labAdd.AutoSize = true;
			this.labAdd.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.labAdd.Location = new System.Drawing.Point(45, 315);
			this.labAdd.Name = "labAdd";
			this.labAdd.Size = new System.Drawing.Size(35, 12);
			this.labAdd.TabIndex = 18;
			this.labAdd.Text = "label4";
			this.labAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labAdd.Visible = false;
			// 
			// labDel
			// 
			this.labDel.AutoSize = true;
			this.labDel.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.labDel.Location = new System.Drawing.Point(176, 259);
			this.labDel.Name = "labDel";
			this.labDel.Size = new System.Drawing.Size(35, 12);
			this.labDel.TabIndex = 17;
			this.labDel.Text = "label4";
			this.labDel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labDel.Visible = false;
			// 
			// labLdSv
			// 
			this.labLdSv.AutoSize = true;
			this.labLdSv.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.labLdSv.Location = new System.Drawing.Point(176, 71);
			this.labLdSv.Name = "labLdSv";
			this.labLdSv.Size = new System.Drawing.Size(35, 12);
			this.labLdSv.TabIndex = 16;
			this.labLdSv.Text = "label4";
			this.labLdSv.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labLdSv.Visible = false;
			// 
			// numUpDwKeizoku
			// 
			this.numUpDwKeizoku.Location = new System.Drawing.Point(178, 25);
			this.numUpDwKeizoku.Maximum = new decimal(new int[] {5, 0, 0, 0});
			this.numUpDwKeizoku.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.numUpDwKeizoku.Name = "numUpDwKeizoku";
			this.numUpDwKeizoku.Size = new System.Drawing.Size(33, 19);
			this.numUpDwKeizoku.TabIndex = 15;
			this.numUpDwKeizoku.Value = new decimal(new int[] {1, 0, 0, 0});
			this.numUpDwKeizoku.ValueChanged += new System.EventHandler(this.numUpDwKeizoku_ValueChanged);
			this.numUpDwKeizoku.Click += new System.EventHandler(this.numUpDwKeizoku_Click);
			// 
			// btnBuyAllDel
			// 
			this.btnBuyAllDel.Image = ((System.Drawing.Image)(resources.GetObject("btnBuyAllDel.Image")));
			this.btnBuyAllDel.Location = new System.Drawing.Point(197, 284);
			this.btnBuyAllDel.Name = "btnBuyAllDel";
			this.btnBuyAllDel.Size = new System.Drawing.Size(24, 24);
			this.btnBuyAllDel.TabIndex = 7;
			this.btnBuyAllDel.UseVisualStyleBackColor = true;
			this.btnBuyAllDel.Click += new System.EventHandler(this.btnBuyAllDel_Click);
			this.btnBuyAllDel.MouseEnter += new System.EventHandler(this.btnBuyAllDel_MouseEnter);
			this.btnBuyAllDel.MouseLeave += new System.EventHandler(this.btnBuyAllDel_MouseLeave);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(119, 32);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(53, 12);
			this.label3.TabIndex = 14;
			this.label3.Text = "継続回数";
			// 
			// btnBuyLoad
			// 
			this.btnBuyLoad.Image = ((System.Drawing.Image)(resources.GetObject("btnBuyLoad.Image")));
			this.btnBuyLoad.Location = new System.Drawing.Point(167, 80);
			this.btnBuyLoad.Name = "btnBuyLoad";
			this.btnBuyLoad.Size = new System.Drawing.Size(24, 24);
			this.btnBuyLoad.TabIndex = 6;
			this.btnBuyLoad.UseVisualStyleBackColor = true;
			this.btnBuyLoad.Click += new System.EventHandler(this.btnBuyLoad_Click);
			this.btnBuyLoad.MouseEnter += new System.EventHandler(this.btnBuyLoad_MouseEnter);
			this.btnBuyLoad.MouseLeave += new System.EventHandler(this.btnBuyLoad_MouseLeave);
			// 
			// numUpDwKuti
			// 
			this.numUpDwKuti.Location = new System.Drawing.Point(47, 25);
			this.numUpDwKuti.Maximum = new decimal(new int[] {10, 0, 0, 0});
			this.numUpDwKuti.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.numUpDwKuti.Name = "numUpDwKuti";
			this.numUpDwKuti.Size = new System.Drawing.Size(41, 19);
			this.numUpDwKuti.TabIndex = 12;
			this.numUpDwKuti.Value = new decimal(new int[] {1, 0, 0, 0});
			this.numUpDwKuti.ValueChanged += new System.EventHandler(this.numUpDwKuti_ValueChanged);
			this.numUpDwKuti.Click += new System.EventHandler(this.numUpDwKuti_Click);
			this.numUpDwKuti.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numUpDwKuti_KeyPress);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(15, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(29, 12);
			this.label2.TabIndex = 13;
			this.label2.Text = "口数";
			// 
			// btnBuySave
			// 
			this.btnBuySave.Image = ((System.Drawing.Image)(resources.GetObject("btnBuySave.Image")));
			this.btnBuySave.Location = new System.Drawing.Point(197, 80);
			this.btnBuySave.Name = "btnBuySave";
			this.btnBuySave.Size = new System.Drawing.Size(24, 24);
			this.btnBuySave.TabIndex = 5;
			this.btnBuySave.UseVisualStyleBackColor = true;
			this.btnBuySave.Click += new System.EventHandler(this.btnBuySave_Click);
			this.btnBuySave.MouseEnter += new System.EventHandler(this.btnBuySave_MouseEnter);
			this.btnBuySave.MouseLeave += new System.EventHandler(this.btnBuySave_MouseLeave);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.radKindMin);
			this.groupBox2.Controls.Add(this.radKindSix);
			this.groupBox2.Location = new System.Drawing.Point(13, 35);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(243, 42);
			this.groupBox2.TabIndex = 10;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Lot種別";
			// 
			// radKindMin
			// 
			this.radKindMin.AutoSize = true;
			this.radKindMin.Location = new System.Drawing.Point(151, 20);
			this.radKindMin.Name = "radKindMin";
			this.radKindMin.Size = new System.Drawing.Size(66, 16);
			this.radKindMin.TabIndex = 1;
			this.radKindMin.Text = "MiniLoto";
			this.radKindMin.UseVisualStyleBackColor = true;
			this.radKindMin.CheckedChanged += new System.EventHandler(this.radKindMin_CheckedChanged);
			// 
			// radKindSix
			// 
			this.radKindSix.AutoSize = true;
			this.radKindSix.Checked = true;
			this.radKindSix.Location = new System.Drawing.Point(35, 20);
			this.radKindSix.Name = "radKindSix";
			this.radKindSix.Size = new System.Drawing.Size(51, 16);
			this.radKindSix.TabIndex = 0;
			this.radKindSix.TabStop = true;
			this.radKindSix.Text = "Loto6";
			this.radKindSix.UseVisualStyleBackColor = true;
			this.radKindSix.CheckedChanged += new System.EventHandler(this.radKindSix_CheckedChanged);
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripBtnPrn,
				this.toolStripBtnHit,
				this.toolStripBtnTestPrn,
				this.toolStripBtnHelp,
				this.toolStripBtnRegist,
				this.toolStripLabTime,
				this.toolStripLabPB,
				this.toolStripPBar});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(588, 25);
			this.toolStrip1.TabIndex = 11;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// toolStripBtnPrn
			// 
			this.toolStripBtnPrn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripBtnPrn.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnPrn.Image")));
			this.toolStripBtnPrn.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripBtnPrn.Name = "toolStripBtnPrn";
			this.toolStripBtnPrn.Size = new System.Drawing.Size(23, 22);
			this.toolStripBtnPrn.Text = "印刷";
			this.toolStripBtnPrn.Click += new System.EventHandler(this.toolStripBtnPrn_Click);
			// 
			// toolStripBtnHit
			// 
			this.toolStripBtnHit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripBtnHit.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnHit.Image")));
			this.toolStripBtnHit.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripBtnHit.Name = "toolStripBtnHit";
			this.toolStripBtnHit.Size = new System.Drawing.Size(23, 22);
			this.toolStripBtnHit.Text = "当選チェック";
			this.toolStripBtnHit.Click += new System.EventHandler(this.toolStripBtnHit_Click);
			// 
			// toolStripBtnTestPrn
			// 
			this.toolStripBtnTestPrn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripBtnTestPrn.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnTestPrn.Image")));
			this.toolStripBtnTestPrn.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripBtnTestPrn.Name = "toolStripBtnTestPrn";
			this.toolStripBtnTestPrn.Size = new System.Drawing.Size(23, 22);
			this.toolStripBtnTestPrn.Text = "印刷調整";
			this.toolStripBtnTestPrn.Click += new System.EventHandler(this.toolStripBtnTestPrn_Click);
			// 
			// toolStripBtnHelp
			// 
			this.toolStripBtnHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripBtnHelp.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnHelp.Image")));
			this.toolStripBtnHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripBtnHelp.Name = "toolStripBtnHelp";
			this.toolStripBtnHelp.Size = new System.Drawing.Size(23, 22);
			this.toolStripBtnHelp.Text = "ヘルプ";
			this.toolStripBtnHelp.Click += new System.EventHandler(this.toolStripBtnHelp_Click);
			// 
			// toolStripBtnRegist
			// 
			this.toolStripBtnRegist.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripBtnRegist.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnRegist.Image")));
			this.toolStripBtnRegist.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripBtnRegist.Name = "toolStripBtnRegist";
			this.toolStripBtnRegist.Size = new System.Drawing.Size(23, 22);
			this.toolStripBtnRegist.Text = "ライセンス登録";
			this.toolStripBtnRegist.Click += new System.EventHandler(this.toolStripBtnRegist_Click);
			// 
			// toolStripLabTime
			// 
			this.toolStripLabTime.AutoSize = false;
			this.toolStripLabTime.Name = "toolStripLabTime";
			this.toolStripLabTime.Size = new System.Drawing.Size(250, 22);
			this.toolStripLabTime.Text = "                                  ";
			// 
			// toolStripLabPB
			// 
			this.toolStripLabPB.Name = "toolStripLabPB";
			this.toolStripLabPB.Size = new System.Drawing.Size(111, 22);
			this.toolStripLabPB.Text = "フィルタリング実行状態";
			this.toolStripLabPB.Visible = false;
			// 
			// toolStripPBar
			// 
			this.toolStripPBar.Name = "toolStripPBar";
			this.toolStripPBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.toolStripPBar.Size = new System.Drawing.Size(100, 22);
			this.toolStripPBar.Step = 1;
			this.toolStripPBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.toolStripPBar.Visible = false;
			// 
			// backGW
			// 
			this.backGW.WorkerReportsProgress = true;
			this.backGW.WorkerSupportsCancellation = true;
			this.backGW.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backGW_DoWork);
			this.backGW.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backGW_RunWorkerCompleted);
			this.backGW.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backGW_ProgressChanged);
			// 
			// printDlg
			// 
			this.printDlg.UseEXDialog = true;
			// 
			// printDoc
			// 
			this.printDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDoc_PrintPage);
			// 
			// printPrDlg
			// 
			this.printPrDlg.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.printPrDlg.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.printPrDlg.ClientSize = new System.Drawing.Size(400, 300);
			this.printPrDlg.Enabled = true;
			this.printPrDlg.Icon = ((System.Drawing.Icon)(resources.GetObject("printPrDlg.Icon")));
			this.printPrDlg.Name = "printPrDlg";
			this.printPrDlg.Visible = false;
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(588, 467);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnFilterExe);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "Form1";
			this.Text = "TTLoto";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numUpDwKeizoku)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDwKuti)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Returns true at once with only SysSix.enable set when SysSix.first is true, so no file
		/// is read. Otherwise it reads seven files in a fixed order, opening and closing each in
		/// turn, and returns false at the first failure; lists loaded before that point stay
		/// filled, and Form1_Load then replaces both objects.
		/// </summary>
		private bool LoadSys()
		{
			System.IO.FileStream fp;
			bool ok;

			if (SysSix.first)
			{
				SysSix.enable = true;
				return true;
			}

			// Buy and delete lists use their base name plus ".csv", while the settings and print
			// files use their names as they are.
			fp = TTFile.OpenOrNew(SysSix.strFileNameBuyDeme + ".csv");
			ok = LoadDeme(fp, SysSix.BuyList);
			TTFile.Close(fp);
			if (!ok) return false;

			fp = TTFile.OpenOrNew(SysMin.strFileNameBuyDeme + ".csv");
			ok = LoadDeme(fp, SysMin.BuyList);
			TTFile.Close(fp);
			if (!ok) return false;

			fp = TTFile.OpenOrNew(SysSix.strFileNameDelDeme + ".csv");
			ok = LoadDeme(fp, SysSix.DelList);
			TTFile.Close(fp);
			if (!ok) return false;

			fp = TTFile.OpenOrNew(SysMin.strFileNameDelDeme + ".csv");
			ok = LoadDeme(fp, SysMin.DelList);
			TTFile.Close(fp);
			if (!ok) return false;

			fp = TTFile.OpenOrNew(SysSix.strFileNameSys);
			ok = LoadSysInfo(fp, SysSix);
			TTFile.Close(fp);
			if (!ok) return false;

			fp = TTFile.OpenOrNew(SysMin.strFileNameSys);
			ok = LoadSysInfo(fp, SysMin);
			TTFile.Close(fp);
			if (!ok) return false;

			fp = TTFile.OpenOrNew(PrnInfo.strFileName);
			ok = LoadPrnInfo(fp, PrnInfo);
			TTFile.Close(fp);
			return ok;
		}

		/// <summary>
		/// Adds each line through demes.Add until GetLine returns an empty string; a null stream or
		/// any line that Add answers with "NG" makes the whole load fail.
		/// </summary>
		private bool LoadDeme(System.IO.FileStream fp, Demes demes)
		{
			if (fp == null) return false;

			while (true)
			{
				string line = TTFile.GetLine(fp);
				if (string.Compare(line, "") == 0) break;
				if (string.Compare(demes.Add(line), "NG") == 0) return false;
			}
			return true;
		}

		/// <summary>
		/// 有効な種類（どちらも無効ならロト６）を現在の種類にして、購入リスト・口数・継続回数・
		/// フィルタリング設定状態を表示します。
		/// </summary>
		private void SetUI()
		{
			SysNow = (SysMin.enable && !SysSix.enable) ? SysMin : SysSix;
			RadioButton radKind = (SysNow == SysSix) ? radKindSix : radKindMin;
			if (!radKind.Checked)
			{
				// チェックの変更で呼ばれる SetUI が表示する
				radKind.Checked = true;
				return;
			}
			// Each row gets one leading space and three trailing spaces, the same padding the add
			// handlers use, so rows added either way look alike.
			object[] items = new object[SysNow.BuyList.count];
			for (int i = 0; i < items.Length; i++)
			{
				items[i] = " " + SysNow.BuyList.GetString(i) + "   ";
			}
			listBoxBuy.Items.Clear();
			listBoxBuy.Items.AddRange(items);
			label1.Text = "出目リスト ： " + string.Format("{0:d}", SysNow.BuyList.count);
			// Assigning Value raises ValueChanged, which writes the same value back through
			// SysNow.SetKuti. A kuti outside the control's 1 to 10 range would make the setter
			// throw; keizoku must likewise be in 1 to 5.
			numUpDwKuti.Value = SysNow.kuti;
			numUpDwKeizoku.Value = SysNow.keizoku;
			RenewFilterSts();
		}

		/// <summary>
		/// 両方の種類の購入リスト・削除リスト・設定と印刷調整値を、ファイルを置き換えて保存します。
		/// 書き込めないファイルがあれば false を返します。
		/// </summary>
		private bool SaveSys()
		{
			CultureInfo inv = CultureInfo.InvariantCulture;
			bool ok = true;

			// Both kinds are always saved, whichever one is shown. "ok &=" keeps going after a
			// failed write, so every file is still attempted.
			foreach (TTSysInfo sys in new TTSysInfo[] { SysSix, SysMin })
			{
				ok &= TTFile.SaveLines(sys.strFileNameBuyDeme + ".csv", DemeLines(sys.BuyList));
				ok &= TTFile.SaveLines(sys.strFileNameDelDeme + ".csv", DemeLines(sys.DelList));
				// LoadSysInfo と同じ順番
				ok &= TTFile.SaveLines(sys.strFileNameSys, new string[] {
					sys.enable.ToString(), sys.kuti.ToString(inv), sys.keizoku.ToString(inv),
					NumChkToStr(sys.numDel), NumChkToStr(sys.numLeave),
					sys.renbanDelChk.ToString(), sys.renbanDel.ToString(inv),
					sys.renbanLeaveChk.ToString(), sys.renbanLeave.ToString(inv),
					sys.kigu.ToString(inv), sys.delChk.ToString(),
					sys.randomChk.ToString(), sys.randomNum.ToString(inv)});
			}
			string[] lines = new string[PrnInfo.markInfo.Length];
			for (int i = 0; i < lines.Length; i++)
			{
				// The "R" format writes each float so that float.Parse in LoadPrnInfo gets back
				// the same value.
				lines[i] = PrnInfo.markInfo[i].ToString("R", inv);
			}
			// SaveLines comes before "&& ok", so the print file is written even when an earlier
			// file failed.
			return TTFile.SaveLines(PrnInfo.strFileName, lines) && ok;
		}

		/// <summary>
		/// SaveSys が書いた設定を読み込みます。空または壊れたファイルは false を返します。
		/// </summary>
		private bool LoadSysInfo(System.IO.FileStream fp, TTSysInfo sys)
		{
			CultureInfo inv = CultureInfo.InvariantCulture;

			if (fp == null) return false;
			try
			{
				// The lines are read in exactly the order SaveSys writes them. bool.Parse accepts
				// the "True"/"False" that bool.ToString produced.
				sys.enable = bool.Parse(TTFile.GetLine(fp));
				// kuti and keizoku go through the setters, while every later field is assigned
				// directly.
				sys.SetKuti(int.Parse(TTFile.GetLine(fp), inv));
				sys.SetKeizoku(int.Parse(TTFile.GetLine(fp), inv));
				LoadNumChk(TTFile.GetLine(fp), sys.numDel);
				LoadNumChk(TTFile.GetLine(fp), sys.numLeave);
				sys.renbanDelChk = bool.Parse(TTFile.GetLine(fp));
				sys.renbanDel = int.Parse(TTFile.GetLine(fp), inv);
				sys.renbanLeaveChk = bool.Parse(TTFile.GetLine(fp));
				sys.renbanLeave = int.Parse(TTFile.GetLine(fp), inv);
				sys.kigu = int.Parse(TTFile.GetLine(fp), inv);
				sys.delChk = bool.Parse(TTFile.GetLine(fp));
				sys.randomChk = bool.Parse(TTFile.GetLine(fp));
				sys.randomNum = int.Parse(TTFile.GetLine(fp), inv);
			}
			catch (SystemException)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// SaveSys が書いた印刷調整値（７つ）を読み込みます。空または壊れたファイルは false を返します。
		/// </summary>
		private bool LoadPrnInfo(System.IO.FileStream fp, TTPrintInfo prnInfo)
		{
			// Reads exactly markInfo.Length lines and ignores any extra ones. The values reach
			// prnInfo only through SetAdjs, whose result becomes the return value.
			float[] adjs = new float[prnInfo.markInfo.Length];

			if (fp == null) return false;
			try
			{
				for (int i = 0; i < adjs.Length; i++)
				{
					adjs[i] = float.Parse(TTFile.GetLine(fp), NumberStyles.Float, CultureInfo.InvariantCulture);
				}
			}
			catch (SystemException)
			{
				return false;
			}
			return prnInfo.SetAdjs(adjs);
		}

		/// <summary>
		/// 出目リストを１行１出目の文字列にします（LoadDeme が読む形）。
		/// </summary>
		internal static string[] DemeLines(Demes demes)
		{
			// Lines carry no list-box padding. The result is used both by SaveSys and by
			// btnBuySave_Click.
			string[] lines = new string[demes.count];
			for (int i = 0; i < lines.Length; i++)
			{
				lines[i] = demes.GetString(i);
			}
			return lines;
		}

		/// <summary>
		/// 番号ごとのチェックを 1:指定あり 0:なし の並びにします。
		/// </summary>
		private string NumChkToStr(bool[] nums)
		{
			// Example: { true, false, true } becomes "101"; LoadNumChk turns "101" back into the
			// same array.
			string str = "";
			foreach (bool chk in nums)
			{
				str += chk ? "1" : "0";
			}
			return str;
		}

		private void LoadNumChk(string str, bool[] nums)
		{
			// 番号の数と合わなければ壊れたファイル
			if (str.Length != nums.Length) throw new FormatException();
			for (int i = 0; i < nums.Length; i++)
			{
				// Any character other than '1' reads as false.
				nums[i] = (str[i] == '1');
			}
		}

		/// <summary>
		/// Rebuilds all seven status labels from SysNow. It runs from SetUI and again after the
		/// filter dialog closes, because FormFilter edits SysNow in place. Padding in the captions
		/// lines up the values in the fixed-width font.
		/// </summary>
		private void RenewFilterSts()
		{
			string str;

			str = "指定出目削除  ：  ";
			if (SysNow.delChk)
			{
				str += "有効";
				str += "[出目数 = " + string.Format("{0:d}", SysNow.DelList.count) + "]";
			}
			else
			{
				str += "無効";
			}
			labDelDeme.Text = str;

			str = "指定数字削除  ：  ";
			str += SysNow.IsEnableNumDel() ? "有効" : "無効";
			labNumDel.Text = str;

			str = "指定数字残し  ：  ";
			str += SysNow.IsEnableNumLeave() ? "有効" : "無効";
			labNumLeave.Text = str;

			str = "連番削除      ：  ";
			if (SysNow.renbanDelChk)
			{
				str += "有効";
				str += "[" + string.Format("{0:d}連以上", SysNow.renbanDel) + "]";
			}
			else
			{
				str += "無効";
			}
			labStsRenDel.Text = str;

			str = "連番残し      ：  ";
			if (SysNow.renbanLeaveChk)
			{
				str += "有効";
				str += "[" + string.Format("{0:d}連以上", SysNow.renbanLeave) + "]";
			}
			else
			{
				str += "無効";
			}
			labStsRenLeave.Text = str;

			str = "奇偶数のみ削除：  ";
			// Only zero counts as off; what each nonzero kigu value removes is left to DelKigu.
			str += (SysNow.kigu != 0) ? "有効" : "無効";
			labStsKigu.Text = str;

			str = "ランダム選択  ：  ";
			if (SysNow.randomChk)
			{
				str += "有効";
				str += "[絞込 = " + string.Format("{0:d}", SysNow.randomNum) + "]";
			}
			else
			{
				str += "無効";
			}
			labStsRandom.Text = str;
		}

		/// <summary>
		/// Recursive generator for every ascending combination: slot dmIdx takes num from no to
		/// maxNo, the last slot adds a copy via demes.Add, the others recurse with num + 1 so
		/// numbers stay strictly increasing.
		/// </summary>
		private void SetAllPaternDemes(Demes demes, Deme dm, int dmIdx, int no)
		{
			// Example: with two slots and maxNo 3, starting at no 1, it adds (1,2), (1,3) and
			// (2,3); the pass with 3 in the first slot starts the inner loop at 4 and adds
			// nothing.
			for (int num = no; num <= dm.maxNo; num++)
			{
				dm.data[dmIdx] = (sbyte)num;
				if (dmIdx >= dm.data.Length - 1)
				{
					demes.Add(dm);
				}
				else
				{
					SetAllPaternDemes(demes, dm, dmIdx + 1, num + 1);
				}
			}
		}

		private void SetAllDemes(Demes demes, Deme dm, System.ComponentModel.BackgroundWorker worker)
		{
			int len = dm.data.Length;
			// 169911 is C(31,5) and 6096454 is C(43,6), so the counts assume maxNo is 31 and 43; a
			// different maxNo overruns or under-fills the buffer.
			int total = (len == 5) ? 169911 : 6096454;
			// Demes stores combinations flat: combination idx starts at idx * demes.size. count is
			// set up front because the nested loops fill every slot.
			demes.list = new sbyte[total * demes.size];
			demes.count = total;

			int idx = 0;
			// Each bound maxNo - len + k leaves room for the higher numbers still to come. For len
			// 6 and maxNo 43, n1 runs 1 to 38 and n6 reaches 43.
			for (int n1 = 1; n1 <= dm.maxNo - len + 1; n1++)
			{
				// Progress is n1 itself, at most 38 for the six-number kind, so generation uses roughly
				// the first 40 percent before the filter steps report 50.
				worker.ReportProgress(n1);
				for (int n2 = n1 + 1; n2 <= dm.maxNo - len + 2; n2++)
				{
					for (int n3 = n2 + 1; n3 <= dm.maxNo - len + 3; n3++)
					{
						for (int n4 = n3 + 1; n4 <= dm.maxNo - len + 4; n4++)
						{
							for (int n5 = n4 + 1; n5 <= dm.maxNo - len + 5; n5++)
							{
								// The five-number kind writes at n5 and skips the n6 loop
								// entirely.
								if (len == 5)
								{
									int pos = idx * demes.size;
									demes.list[pos] = (sbyte)n1;
									demes.list[pos + 1] = (sbyte)n2;
									demes.list[pos + 2] = (sbyte)n3;
									demes.list[pos + 3] = (sbyte)n4;
									demes.list[pos + 4] = (sbyte)n5;
									idx++;
								}
								else
								{
									for (int n6 = n5 + 1; n6 <= dm.maxNo - len + 6; n6++)
									{
										int pos = idx * demes.size;
										demes.list[pos] = (sbyte)n1;
										demes.list[pos + 1] = (sbyte)n2;
										demes.list[pos + 2] = (sbyte)n3;
										demes.list[pos + 3] = (sbyte)n4;
										demes.list[pos + 4] = (sbyte)n5;
										demes.list[pos + 5] = (sbyte)n6;
										idx++;
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Switches every input control together while filtering or printing. The help button and
		/// the list box are not in the set, so they stay usable.
		/// </summary>
		private void ctlOnoff(bool ctl)
		{
			toolStripBtnHit.Enabled = ctl;
			toolStripBtnPrn.Enabled = ctl;
			toolStripBtnTestPrn.Enabled = ctl;
			toolStripBtnRegist.Enabled = ctl;
			textBuyAdd.Enabled = ctl;
			numUpDwKeizoku.Enabled = ctl;
			numUpDwKuti.Enabled = ctl;
			btnBuyAdd.Enabled = ctl;
			btnBuyAllDel.Enabled = ctl;
			btnBuyDel.Enabled = ctl;
			btnBuyLoad.Enabled = ctl;
			btnFilterExe.Enabled = ctl;
			btnBuySave.Enabled = ctl;
			btnSetting.Enabled = ctl;
			radKindMin.Enabled = ctl;
			radKindSix.Enabled = ctl;
		}

		private bool chkRegi()
		{
			TTRegist regist = new TTRegist();
			return regist.IsRegist(true);
		}

		private void Form1_Load(object sender, System.EventArgs e)
		{
			string msg;
			TTRegist regist = new TTRegist();

			// When not registered, a negative restDay disables everything except the register
			// button, and any other value only shows the days left. A registered copy hides the
			// register button instead.
			if (!regist.IsRegist(true))
			{
				int restDay = regist.IsRestDay();
				if (restDay < 0)
				{
					msg = "TTLotoをご利用頂きありがとうございます。\n\n";
					msg += "使用期限が切れました。継続使用する場合はライセンスキーを取得して\n";
					msg += "ライセンス登録が必要となります。";
					ctlOnoff(false);
					toolStripBtnRegist.Enabled = true;
				}
				else
				{
					msg = "TTLotoをご利用頂きありがとうございます。\n\n";
					msg += "本ソフトウェアはシェアウェアです。使用期限が切れると使用出来なくなります。\n";
					msg += "使用期限以降も使用する場合はライセンスキーを取得して、登録する必要があります。\n";
					msg += "ライセンスキーを取得する場合は、十分な動作確認を実施して問題無いことを確認\n";
					msg += "してからにして下さい。ライセンスキーの取得に関わらず本ソフトウェアを使用した\n";
					msg += "ことによる如何なる問題に対しても作者は一切の責任を負いません。\n\n";
					msg += string.Format("使用期限は残り{0:D}日です。", restDay);
				}
				MessageBox.Show(msg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			else
			{
				toolStripBtnRegist.Visible = false;
			}

			// On a failed load, both objects are disposed where they support it and rebuilt fresh,
			// with SysSix as the enabled kind.
			if (!LoadSys())
			{
				IDisposable oldSix = SysSix as IDisposable;
				if (oldSix != null) oldSix.Dispose();
				IDisposable oldMin = SysMin as IDisposable;
				if (oldMin != null) oldMin.Dispose();

				SysSix = new TTSysInfo(0);
				SysMin = new TTSysInfo(1);
				SysSix.enable = true;
				MessageBox.Show("保存データが破損または見つからない為、初期状態で起動します。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			// SetUI must come after the load, since it picks SysNow from the enable flags that
			// were just read.
			SetUI();
			GC.Collect();
		}

		private void btnBuyAdd_Click(object sender, System.EventArgs e)
		{
			// Add returns the normalised combination text on success and "NG" on rejection; only
			// success touches the list box, so the list and BuyList stay in step.
			// textBuyAdd_KeyDown repeats this logic for the Return key.
			string deme = SysNow.BuyList.Add(textBuyAdd.Text);
			if (string.Compare(deme, "NG") != 0)
			{
				listBoxBuy.Items.Add(" " + deme + "   ");
				textBuyAdd.Text = "";
			}
			else
			{
				MessageBox.Show("無効なデータです。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			textBuyAdd.Focus();
		}

		private void btnBuyDel_Click(object sender, System.EventArgs e)
		{
			// List-box indices match BuyList indices one to one, so the selected row also names
			// the element to delete.
			int idx = listBoxBuy.SelectedIndex;
			if (idx >= 0)
			{
				SysNow.BuyList.Del(idx);
				SysNow.BuyList.Clean();
				listBoxBuy.Items.RemoveAt(idx);
				if (listBoxBuy.Items.Count > 0)
				{
					// After removing the last row the selection moves back one; for example,
					// deleting row 3 of 4 leaves 3 rows, 3 - 1 < 3, so row 2 is selected.
					if (listBoxBuy.Items.Count - 1 < idx)
					{
						idx--;
					}
					listBoxBuy.SelectedIndex = idx;
				}
			}
		}

		private void btnBuyAllDel_Click(object sender, System.EventArgs e)
		{
			DialogResult result = MessageBox.Show("本当に削除してよろしいですか？", this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
			if (DialogResult.OK == result)
			{
				// The list is replaced by an empty Demes of the same kind, and the old one is
				// disposed first.
				Demes newList = new Demes(SysNow.kind);
				IDisposable oldList = SysNow.BuyList;
				if (oldList != null) oldList.Dispose();
				SysNow.BuyList = newList;
				listBoxBuy.Items.Clear();
			}
		}

		private void textBuyAdd_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				string deme = SysNow.BuyList.Add(textBuyAdd.Text);
				if (string.Compare(deme, "NG") != 0)
				{
					listBoxBuy.Items.Add(" " + deme + "   ");
					textBuyAdd.Text = "";
				}
				else
				{
					MessageBox.Show("無効なデータです。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				textBuyAdd.Focus();
			}
		}

		private void numUpDwKuti_Click(object sender, System.EventArgs e)
		{
			// SetKuti returns the value it actually keeps, and that value is shown back in the
			// control.
			int kuti = SysNow.SetKuti((int)numUpDwKuti.Value);
			numUpDwKuti.Value = kuti;
		}

		private void numUpDwKeizoku_Click(object sender, System.EventArgs e)
		{
			int keizoku = SysNow.SetKeizoku((int)numUpDwKeizoku.Value);
			numUpDwKeizoku.Value = keizoku;
		}

		private void numUpDwKuti_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
		}

		private void radKindMin_CheckedChanged(object sender, System.EventArgs e)
		{
			// CheckedChanged fires for both the button losing and the button gaining the check, so
			// only the checked one acts. The enable flags record the chosen kind so SaveSys stores
			// it and SetUI picks it on the next start.
			if (radKindMin.Checked)
			{
				SysSix.enable = false;
				SysMin.enable = true;
				SysNow = SysMin;
				SetUI();
			}
		}

		private void radKindSix_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radKindSix.Checked)
			{
				SysSix.enable = true;
				SysMin.enable = false;
				SysNow = SysSix;
				SetUI();
			}
		}

		private void btnSetting_Click(object sender, System.EventArgs e)
		{
			// The dialog is modal and edits SysNow itself, so the status labels are refreshed once
			// it closes.
			FormFilter form = new FormFilter(SysNow);
			form.ShowDialog();
			RenewFilterSts();
		}

		private void Form1_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Closing is never cancelled; "No" simply exits without writing.
			DialogResult result = MessageBox.Show("現在の状態を保存しますか？", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (DialogResult.Yes == result && !SaveSys())
			{
				MessageBox.Show("保存に失敗しました！", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void btnFilterExe_Click(object sender, System.EventArgs e)
		{
			// The same Demes is passed to the worker and kept in FilterWork for
			// RunWorkerCompleted. ctlOnoff(false) disables this button, so RunWorkerAsync is not
			// called again while the worker is busy.
			FilterWork = new Demes(SysNow.kind);
			ctlOnoff(false);
			toolStripLabPB.Visible = true;
			toolStripPBar.Visible = true;
			backGW.RunWorkerAsync(FilterWork);
		}

		/// <summary>
		/// Runs on the worker thread and reads the SysNow settings directly; ctlOnoff keeps them
		/// from being changed meanwhile. Each filter returns how many it removed, and Clean is
		/// called only when that count is above zero.
		/// </summary>
		private void backGW_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			BackgroundWorker worker = (BackgroundWorker)sender;
			Demes demes = (Demes)e.Argument;
			int delCount = 0;
			Deme dm = new Deme(demes.kind);

			SetAllDemes(demes, dm, worker);

			if (SysNow.delChk && demes.DelDemeList(SysNow.DelList) > 0)
			{
				demes.Clean();
			}
			worker.ReportProgress(50);

			// DelKigu, DelIncludeNum and LeaveIncludeNum run every time; whether they remove
			// anything depends on kigu and the check arrays. The delete-list and random steps run
			// only when their checks are on.
			if (demes.DelKigu(SysNow.kigu) > 0)
			{
				demes.Clean();
			}
			worker.ReportProgress(55);

			if (SysNow.renbanDelChk)
			{
				// Both consecutive-run filters add to delCount, so a single Clean covers them
				// both.
				delCount = demes.DelRenban(SysNow.renbanDel);
			}
			if (SysNow.renbanLeaveChk)
			{
				delCount += demes.LeaveRenban(SysNow.renbanLeave);
			}
			if (delCount > 0)
			{
				demes.Clean();
			}
			worker.ReportProgress(60);

			if (demes.DelIncludeNum(SysNow.numDel) > 0)
			{
				demes.Clean();
			}
			worker.ReportProgress(65);

			if (demes.LeaveIncludeNum(SysNow.numLeave) > 0)
			{
				demes.Clean();
			}
			worker.ReportProgress(70);

			if (SysNow.randomChk && demes.SelectRandom(SysNow.randomNum) > 0)
			{
				demes.Clean();
			}
			worker.ReportProgress(100);
			// Pauses 100 ms after the final report before RunWorkerCompleted hides the bar.
			System.Threading.Thread.Sleep(100);
		}

		private void backGW_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
		{
			// Runs on the UI thread. Reported values are 1 to 38 from generation and then 50 to
			// 100, all within the bar's range.
			toolStripPBar.Value = e.ProgressPercentage;
		}

		private void backGW_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			// Runs on the UI thread once DoWork returns. The old buy list is disposed, FilterWork
			// takes its place, and SetUI refills the list box and counter.
			IDisposable oldList = SysNow.BuyList;
			if (oldList != null) oldList.Dispose();
			SysNow.BuyList = FilterWork;
			ctlOnoff(true);
			toolStripLabPB.Visible = false;
			toolStripPBar.Visible = false;
			SetUI();
		}

		private void toolStripBtnTestPrn_Click(object sender, System.EventArgs e)
		{
			// Modal dialog that adjusts PrnInfo in place; the adjustments persist only through
			// SaveSys on closing.
			FormPrnSetting form = new FormPrnSetting(PrnInfo);
			form.ShowDialog();
		}

		private void toolStripBtnHit_Click(object sender, System.EventArgs e)
		{
			if (SysNow.BuyList.count > 0)
			{
				FormHit form = new FormHit(SysNow.BuyList);
				form.ShowDialog();
			}
			else
			{
				MessageBox.Show("購入リストが空です！", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		private void toolStripBtnPrn_Click(object sender, System.EventArgs e)
		{
			if (SysNow.BuyList.count > 0)
			{
				// Controls stay disabled until printDoc_PrintPage handles the last page, or are
				// re-enabled here at once if the print dialog is cancelled.
				ctlOnoff(false);
				PrnInfo.keizoku = (int)numUpDwKeizoku.Value;
				PrnInfo.kuti = (int)numUpDwKuti.Value;
				PrnInfo.PrintNew(SysNow.BuyList, SysNow.kuti, SysNow.keizoku);
				printDlg.Document = printDoc;
				if (printDlg.ShowDialog() == DialogResult.OK)
				{
					printDlg.Document.Print();
				}
				else
				{
					ctlOnoff(true);
				}
			}
			else
			{
				MessageBox.Show("購入リストが空です！", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		private void printDoc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			// HasMorePages comes from flgNextPrn before PrintNext is called; when no page follows,
			// the controls are turned back on.
			PrnInfo.DrawPage(e.Graphics);
			e.HasMorePages = PrnInfo.flgNextPrn;
			if (!e.HasMorePages)
			{
				ctlOnoff(true);
			}
			PrnInfo.PrintNext();
		}

		/// <summary>
		/// 選んだファイルの出目で現在の種類の購入リストを置き換えます。無効な行があれば置き換えません。
		/// </summary>
		private void btnBuyLoad_Click(object sender, System.EventArgs e)
		{
			if (openFDlg.ShowDialog() != DialogResult.OK) return;
			System.IO.FileStream fp = TTFile.OpenOrNew(openFDlg.FileName);
			Demes newList = new Demes(SysNow.kind);
			// A failed Load leaves the current list untouched, and the stream is closed in both
			// cases.
			if (newList.Load(fp))
			{
				SysNow.BuyList.Dispose();
				SysNow.BuyList = newList;
				SetUI();
			}
			else
			{
				MessageBox.Show("無効なデータです。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			if (fp != null) TTFile.Close(fp);
		}

		private void btnBuySave_Click(object sender, System.EventArgs e)
		{
			// SaveLines runs only after the user confirms, and the error box appears only if the
			// write fails.
			if (saveFDlg.ShowDialog() == DialogResult.OK && !TTFile.SaveLines(saveFDlg.FileName, DemeLines(SysNow.BuyList)))
			{
				MessageBox.Show("保存に失敗しました！", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void toolStripBtnHelp_Click(object sender, System.EventArgs e)
		{
			string msg;

			msg = "使い方\n\n";
			msg += "・Lot種別：ロト６かミニロトを選択します。購入リストと設定は種別ごとです。\n";
			msg += "・出目は「1,5,12,20,33,43」の様にカンマ区切りで入力し、\n";
			msg += "  追加ボタンかEnterキーで購入リストに追加します。\n";
			msg += "・削除：選択した出目を削除します。全削除：全ての出目を削除します。\n";
			msg += "・開く／保存：購入リストをファイルから読み込み、ファイルに保存します。\n";
			msg += "・口数と継続回数はマークシートに印刷されます。\n";
			msg += "・設定：フィルタリングの条件を変更します。\n";
			msg += "・フィルタリング実行：全組み合わせから絞り込み、購入リストと置き換えます。\n";
			msg += "・印刷：購入リストを１枚に５出目ずつマークシートへ印刷します。\n";
			msg += "・当選チェック：当選番号とボーナス数字で購入リストの当選を調べます。\n";
			msg += "・印刷調整：マークの印刷位置を調整してテスト印刷します。\n";
			msg += "・ライセンス登録：ライセンスキーを登録します。";
			MessageBox.Show(msg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void btnBuyLoad_MouseEnter(object sender, System.EventArgs e)
		{
			// labLdSv is shared by the load and save buttons, and labDel by the two delete
			// buttons, so each MouseEnter sets the text before showing the label.
			labLdSv.Text = "開く";
			labLdSv.Visible = true;
		}

		private void btnBuyLoad_MouseLeave(object sender, System.EventArgs e)
		{
			labLdSv.Visible = false;
		}

		private void btnBuySave_MouseEnter(object sender, System.EventArgs e)
		{
			labLdSv.Text = "保存";
			labLdSv.Visible = true;
		}

		private void btnBuySave_MouseLeave(object sender, System.EventArgs e)
		{
			labLdSv.Visible = false;
		}

		private void btnBuyDel_MouseEnter(object sender, System.EventArgs e)
		{
			labDel.Text = "削除";
			labDel.Visible = true;
		}

		private void btnBuyDel_MouseLeave(object sender, System.EventArgs e)
		{
			labDel.Visible = false;
		}

		private void btnBuyAllDel_MouseEnter(object sender, System.EventArgs e)
		{
			labDel.Text = "全削除";
			labDel.Visible = true;
		}

		private void btnBuyAllDel_MouseLeave(object sender, System.EventArgs e)
		{
			labDel.Visible = false;
		}

		private void btnBuyAdd_MouseEnter(object sender, System.EventArgs e)
		{
			labAdd.Text = "追加";
			labAdd.Visible = true;
		}

		private void btnBuyAdd_MouseLeave(object sender, System.EventArgs e)
		{
			labAdd.Visible = false;
		}

		private void numUpDwKuti_ValueChanged(object sender, System.EventArgs e)
		{
			if (numUpDwKuti.Value < numUpDwKuti.Minimum)
			{
				numUpDwKuti.Value = numUpDwKuti.Minimum;
			}
			else if (numUpDwKuti.Value > numUpDwKuti.Maximum)
			{
				numUpDwKuti.Value = numUpDwKuti.Maximum;
			}
			// Every change is handed to SysNow, so each kind keeps its own value. This also fires
			// when SetUI loads the value into the control.
			SysNow.SetKuti((int)numUpDwKuti.Value);
		}

		private void numUpDwKeizoku_ValueChanged(object sender, System.EventArgs e)
		{
			if (numUpDwKeizoku.Value < numUpDwKeizoku.Minimum)
			{
				numUpDwKeizoku.Value = numUpDwKeizoku.Minimum;
			}
			else if (numUpDwKeizoku.Value > numUpDwKeizoku.Maximum)
			{
				numUpDwKeizoku.Value = numUpDwKeizoku.Maximum;
			}
			SysNow.SetKeizoku((int)numUpDwKeizoku.Value);
		}

		private void toolStripBtnRegist_Click(object sender, System.EventArgs e)
		{
			FormRegist form = new FormRegist();
			form.ShowDialog();
			TTRegist regist = new TTRegist();
			// IsRegist(false) checks again after the dialog closes, and the register button
			// disappears once registration succeeds.
			if (regist.IsRegist(false))
			{
				toolStripBtnRegist.Visible = false;
			}
		}

		private void listBoxBuy_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			SolidBrush brush;
			e.DrawBackground();
			// Unselected rows are drawn in black; selected rows use e.ForeColor so the text shows
			// against the highlight.
			if ((e.State & DrawItemState.Selected) != DrawItemState.Selected)
			{
				brush = new SolidBrush(Color.Black);
			}
			else
			{
				brush = new SolidBrush(e.ForeColor);
			}
			// DrawItem can arrive with an index outside the items, such as -1 for an empty list,
			// so text is drawn only for a valid row.
			if (0 <= e.Index && e.Index < listBoxBuy.Items.Count)
			{
				e.Graphics.DrawString(listBoxBuy.Items[e.Index].ToString(), e.Font, brush, e.Bounds, StringFormat.GenericDefault);
			}
			Pen pen = new Pen(Color.Black);
			int y = e.Bounds.Bottom - 3;
			e.Graphics.DrawLine(pen, 0, y, e.Bounds.Width, y);
			e.DrawFocusRectangle();
			brush.Dispose();
			pen.Dispose();
		}

		private void textBuyAdd_Enter(object sender, System.EventArgs e)
		{
		}
	}
}
