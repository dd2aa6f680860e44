// ライセンスキー検証の代替（スタブ）。
// キーは作者が発行し、その検証規則はこのプログラムに含まれず入手できないため、
// このスタブはどのキーも拒否する。

namespace TTLot2
{
	/// <summary>
	/// ライセンスキー検証（代替：常に拒否）
	/// </summary>
	static class TTKeyCheck
	{
		public static bool Check(string key)
		{
			return false;
		}
	}
}
