// TTLot2.cs : TTLot2 の基本プロジェクト ファイル

using System;

namespace TTLot2
{
	static class Program
	{
		[System.STAThread]
		static int Main(string[] args)
		{
			// ビジュアル エフェクトをコントロールに適用できるように、
			// Windows XP タスク バーが有効になる前にアプリケーションを作成します
			System.Windows.Forms.Application.EnableVisualStyles();
			System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

			// メイン ウィンドウを作成して実行します
			System.Windows.Forms.Application.Run(new Form1());
			return 0;
		}
	}
}
