/*
 * Gives each test an empty temporary folder as the current directory and reaches instance members
 * of any visibility by reflection, which lets Start run Form1's LoadSys and then SetUI directly.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

// プログラムはカレントフォルダにデータを置くので、テストは順番に実行する
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TTLot2.Tests
{
	static class Helper
	{
		/// <summary>
		/// Without BindingFlags.Static, only instance members are found by Call and Get.
		/// </summary>
		const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

		/// <summary>空の作業フォルダに移動する</summary>
		public static string NewDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "ttlot-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			// The current directory is shared by the whole process, so tests must not run in
			// parallel.
			Directory.SetCurrentDirectory(dir);
			return dir;
		}

		public static object Call(object obj, string name, params object[] args)
		{
			return obj.GetType().GetMethod(name, All).Invoke(obj, args);
		}

		public static T Get<T>(object obj, string name)
		{
			return (T)obj.GetType().GetField(name, All).GetValue(obj);
		}

		/// <summary>Form1_Load から試用期間の表示を除いた起動：保存データを読み込んで画面に反映する</summary>
		public static Form1 Start()
		{
			Form1 form = new Form1();
			Assert.True((bool)Call(form, "LoadSys"));
			Call(form, "SetUI");
			return form;
		}
	}
}
