using System;
using System.IO;
using TextMagic;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TextMagic.Tests
{
	/// <summary>
	/// One temporary program folder for the whole run, holding a copy of the images/, data/ and
	/// Fonts/ folders that the build lays beside the exe, set as XBase.Path() with the file heads
	/// that Form1_Load sets; the history is opened there first, as the loader does.
	/// </summary>
	public static class TestFolder
	{
		public static readonly string Root = Create();

		private static string Create()
		{	string root = Path.Combine(Path.GetTempPath(), "textmagic-" + Guid.NewGuid().ToString("N"));
			foreach (string dir in new[] { "images", "data", "Fonts" }) {
				Directory.CreateDirectory(Path.Combine(root, dir));
				foreach (string f in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dir)))
					System.IO.File.Copy(f, Path.Combine(root, dir, Path.GetFileName(f)));
			}
			XBase.Path(root);
			BushouHelper.FileHead = "/DataX/bushou_02";
			XingHelper.FileHead = "/DataX/xing_02";
			PinyinHelper.FileHead = "/DataX/pinyin_04";
			ZidianHelper.FileHead = "/DataX/xhzd_38";
			WordHelper.FileHead = "/DataX/cidian_20";
			FuciHelper.FileHead = "/DataX/fuci_01";
			HistoryHelper.Initialize();
			return root;
		}

		public static string File(string name)
		{	return Path.Combine(Root, name);
		}
	}
}
