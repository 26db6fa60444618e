using System;
using System.IO;
using TextMagic;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TextMagic.Tests
{
	/// <summary>
	/// One temporary program folder for the whole run, holding images/ and data/ as the build
	/// lays them beside the exe, and set as XBase.Path() with the file heads that Form1_Load sets.
	/// </summary>
	public static class TestFolder
	{
		public static readonly string Root = Create();

		private static string Create()
		{	string root = Path.Combine(Path.GetTempPath(), "textmagic-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(root, "images"));
			Directory.CreateDirectory(Path.Combine(root, "data"));
			XBase.Path(root);
			BushouHelper.FileHead = "/DataX/bushou_02";
			XingHelper.FileHead = "/DataX/xing_02";
			PinyinHelper.FileHead = "/DataX/pinyin_04";
			ZidianHelper.FileHead = "/DataX/xhzd_38";
			WordHelper.FileHead = "/DataX/cidian_20";
			FuciHelper.FileHead = "/DataX/fuci_01";
			return root;
		}

		public static string File(string name)
		{	return Path.Combine(Root, name);
		}
	}
}
