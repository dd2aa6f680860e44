/*
 * Keeps the first-start date and the license key in a two-line file in the current directory. Load
 * returns both lines, or two empty strings when the file cannot be opened. IsRegist records today
 * as the first start when asked, then checks the stored key. IsRestDay counts trial days from that
 * date. Regist stores a key only after TTKeyCheck accepts it, keeping the date line.
 */
using System;
using System.Globalization;
using TTLot;

namespace TTLot2
{
	/// <summary>
	/// 試用期間とライセンス登録の管理
	/// </summary>
	public class TTRegist
	{
		/// <summary>試用日数</summary>
		const int trialDays = 30;

		/// <summary>strFileName-登録情報ファイル（1行目：初回起動日、2行目：ライセンスキー）</summary>
		string strFileName;

		public TTRegist()
		{
			strFileName = TTFile.GetCurrentDir() + "\\" + "RegSys";
		}

		/// <summary>
		/// 登録済みか？ start が true（起動時）なら、初回起動日が未記録の時に今日を記録します。
		/// </summary>
		public bool IsRegist(bool start)
		{
			string[] info = Load();
			if (start && info[0] == "")
			{
				// Fixed format and invariant culture, so IsRestDay's TryParseExact reads the date
				// back whatever the system locale is.
				info[0] = DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
				TTFile.SaveLines(strFileName, info);
			}
			return TTKeyCheck.Check(info[1]);
		}

		/// <summary>
		/// 試用期間の残り日数（最終日は 0、期限切れは負）。初回起動日が無い・読めない・未来の時は期限切れ。
		/// </summary>
		public int IsRestDay()
		{
			DateTime first;
			string[] info = Load();
			// A date later than today returns -1, so moving the stored date forward cannot
			// lengthen the trial.
			if (!DateTime.TryParseExact(info[0], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out first) || first > DateTime.Today)
			{
				return -1;
			}
			// For example, a first start 10 days ago gives 30 - 10 = 20, today gives 30, and 31
			// days ago gives -1.
			return trialDays - (DateTime.Today - first).Days;
		}

		/// <summary>
		/// ライセンスキーを検証し、認められたキーだけを保存します。
		/// </summary>
		public bool Regist(string key)
		{
			// A rejected key leaves the file untouched.
			if (!TTKeyCheck.Check(key)) return false;
			string[] info = Load();
			info[1] = key;
			return TTFile.SaveLines(strFileName, info);
		}

		private string[] Load()
		{
			string[] info = new string[2] { "", "" };
			System.IO.FileStream fp = TTFile.OpenOrNew(strFileName);
			if (fp != null)
			{
				info[0] = TTFile.GetLine(fp);
				info[1] = TTFile.GetLine(fp);
				TTFile.Close(fp);
			}
			return info;
		}
	}
}
