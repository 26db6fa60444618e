/*
 * Drives each tab's code on small inputs and checks the HTML or report text it produces. Form1
 * members, HistoryHelper state and ZidianHelper's blocks are private, so they are reached by
 * reflection with the Private flags. Dictionary data is put in by hand: WithZidian and the Words
 * block are added to the static block lists and removed again in finally blocks. The LENGTH_LIMIT
 * fields are set before each capped run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace TextMagic.Tests
{
	/// <summary>
	/// One test a tab, through the code that the tab runs.
	/// </summary>
	public class JobTests
	{
		private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

		/// <summary>
		/// xUnit builds a new instance for each test, so every test starts with XBase.Path on the
		/// shared root.
		/// </summary>
		public JobTests()
		{	XBase.Path(TestFolder.Root);
		}

		/// <summary>
		/// Encoding.UTF8 here writes a BOM at the start of each file.
		/// </summary>
		private static string Write(string name, string text)
		{	string path = TestFolder.File(name);
			File.WriteAllText(path, text, Encoding.UTF8);
			return path;
		}

		private static int Count(string page, string pattern)
		{	return Regex.Matches(page, pattern).Count;
		}

		/// <summary>
		/// Picks file ① and file ② in Form1 and runs its CompareExecute; returns txtReport.
		/// </summary>
		private static string CompareReport(string a, string b)
		{	using (var form = new Form1()) {
				// Sets the two picked files straight into Form1's private fields, then runs the
				// compare that the tab's button would run.
				typeof(Form1).GetField("SourceFile", Private).SetValue(form, Write("cmp-a.txt", a));
				typeof(Form1).GetField("CompareToFile", Private).SetValue(form, Write("cmp-b.txt", b));
				typeof(Form1).GetMethod("CompareExecute", Private).Invoke(form, null);
				return ((Label)typeof(Form1).GetField("txtReport", Private).GetValue(form)).Text;
			}
		}

		/// <summary>
		/// A file's characters with their columns and lines, as CompareExecute lays them out.
		/// </summary>
		private static List<XChar> CompareChars(string name, string text)
		{	var list = new List<XChar>();
			// Empty lines are dropped. Each kept line gets a newline, so X restarts at 0 on every
			// line and Y is the line's index.
			string[] lines = FileDrawer.Execute(Write(name, text)).Replace("\r", "").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < lines.Length; i++) {
				var xc = StringHelper.WideSplit(lines[i] + "\n");
				for (int j = 0; j < xc.Count; j++) list.Add(new XChar(j, i, xc[j].Word));
			}
			return list;
		}

		[Fact]
		public void Compare_ReportsIdenticalFilesAsEqualAndMarksAChangedCharacter()
		{	string text = "第一行文字内容。\n第二行文字内容。\n第三行文字内容。\n";
			string changed = text.Replace("二", "三");
			// 27 is three lines of 8 characters plus the newline CompareChars adds to each.
			// Changing 二 to 三 alters one of them.
			Assert.Equal("对比结果：①27字，差距0字；②27字，差距0字。", CompareReport(text, text));
			Assert.Equal("对比结果：①27字，差距1字；②27字，差距1字。", CompareReport(text, changed));
			// 甲乙 plus its newline gives 3 characters, and only 乙 against 丙 differs.
			Assert.Equal("对比结果：①3字，差距1字；②3字，差距1字。", CompareReport("甲乙\n", "甲丙\n"));

			string report;
			// LENGTH_LIMIT is static and stays set for the rest of the run.
			RollingHash.LENGTH_LIMIT = 2048;
			string page = RollingHash.ExecuteArray(CompareChars("a.txt", text), CompareChars("b.txt", changed), false, out report);
			// The character from file ① is expected in red, its replacement from file ② in blue.
			Assert.Contains("<font color=red>二</font>", page);
			Assert.Contains("<font color=blue>三</font>", page);
			Assert.DoesNotContain("非商业版本", page);
			// WideSplit gives every item Y 0, so this compares a single line.
			page = RollingHash.ExecuteArray(StringHelper.WideSplit("甲乙"), StringHelper.WideSplit("甲丙"), false, out report);
			Assert.Contains("<font color=red>乙</font>", page);

			string lines = "";
			for (int i = 0; i < 150; i++) lines += "第" + i + "行是用来对比的文字。\n";
			page = RollingHash.ExecuteArray(CompareChars("a.txt", lines), CompareChars("b.txt", lines), false, out report);
			Assert.Contains("注：您使用的是非商业版本，仅对比了2048个字", page);
		}

		[Fact]
		public void Verify_GivesOneCellPerCharacterAndATablePerLine()
		{	VerifyHelper.LENGTH_LIMIT = 2101;
			string page = VerifyHelper.Execute("甲乙\n丙\n");
			// The newlines add no cells: three characters give three cells, and two lines give two
			// tables.
			Assert.Equal(3, Count(page, "<td"));
			Assert.Equal(2, Count(page, "<table"));
			Assert.DoesNotContain("非商业版本", page);
			// 2200 characters exceed the 2101 limit set above.
			Assert.Contains("注：您使用的是非商业版本，仅进行了2101个字的校正", VerifyHelper.Execute(new string('甲', 2200)));
		}

		/// <summary>
		/// Puts one character into the character dictionary for the call, as a loaded block would.
		/// </summary>
		private static T WithZidian<T>(ZidianBlock block, Func<T> call)
		{	var blocks = (List<ZidianBlock>)typeof(ZidianHelper).GetField("blocks", Private).GetValue(null);
			blocks.Add(block);
			try {
				return call();
			}
			finally {
				blocks.Remove(block);
			}
		}

		private static ZidianBlock Zhong()
		{	var zi = new ZiInfo { Zi = "中", WuBi = "KHK", BiHua = 4, DuYin = "zhōng", PinYin = "zhōng zhòng" };
			zi.ShiYi.Add(new YinInfo { Zi = "中", PinYin = "zhōng", ShuoMing = "和四方、上下距离同等的地位。" });
			var block = new ZidianBlock();
			block.Items.Add(zi);
			// hash_zi is keyed by the character; hash_wb maps a Wubi code to a comma-terminated
			// list of characters.
			block.hash_zi.Add("中", zi);
			block.hash_wb.Add("KHK", "中,");
			return block;
		}

		[Fact]
		public void Pinyin_PutsTheReadingRowAboveTheCharacterRow()
		{	PinyinHelper.LENGTH_LIMIT = 1021;
			string page = WithZidian(Zhong(), () => PinyinHelper.Execute("中文\n"));
			// Both cells must be found, with the reading cell before the character cell.
			int reading = page.IndexOf(">zhōng</td>"), character = page.IndexOf(">中</td>");
			Assert.True(reading > 0 && reading < character);
			Assert.Equal(1, Count(page, "<table"));
			Assert.DoesNotContain("非商业版本", page);
			Assert.Contains("注：您使用的是非商业版本，仅标注1021个字的拼音", PinyinHelper.Execute(new string('中', 1100)));

			// Zhong has no 文, so its reading wén is expected to come from the word 中文 in the Words
			// block.
			WordHelper.blocks.Add(Words());
			try {
				page = WithZidian(Zhong(), () => PinyinHelper.Execute("中文"));
				Assert.Contains(">wén</td>", page);
				Assert.Contains(">文</td>", page);
			}
			finally {
				WordHelper.blocks.RemoveAt(WordHelper.blocks.Count - 1);
			}
		}

		private static string Segments(string text)
		{	var infos = SentenceAnalyzer.Execute(text);
			// Only the segments of the last sentence are compared.
			return string.Join("|", infos[infos.Count - 1].segments.ConvertAll(s => s.Buffer));
		}

		[Fact]
		public void Pinyin_SplitsAnUnknownRunOnceAndOnlyOnATokenSeenTenTimes()
		{	WordHelper.blocks.Add(Words());
			try {
				// In the last clause, the unknown run 丙丁戊己 is expected whole, the known word 中文
				// next, and 甲 left alone.
				Assert.Equal("丙丁戊己|中文|甲", Segments("丙丁戊己，丙丁戊中文乙，丙丁戊己中文甲"));
				string often = "";
				// 甲乙 and 一心 each appear ten times before the final clause is split.
				for (int i = 0; i < 10; i++) often += "甲乙，一心，";
				Assert.Equal("一心|甲乙|一心一意", Segments(often + "一心甲乙一心一意"));
			}
			finally {
				WordHelper.blocks.RemoveAt(WordHelper.blocks.Count - 1);
			}
		}

		[Fact]
		public void Zidian_FindsACharacterExactlyAndByWubi()
		{	var block = Zhong();
			Assert.Equal("中", Assert.Single(block.Query("中")).Zi);
			Assert.Empty(block.Query("文"));
			// Lower-case Wubi input matches the KHK key, while KHKK has no entry.
			Assert.Equal(0, Assert.Single(block.Query("khk")).Weight);
			Assert.Empty(block.Query("khkk"));
			// Of 仲 and 中, only 中 has an entry in hash_zi, and a single result is expected.
			block.hash_wb.Add("KHKW", "仲,中,");
			Assert.Equal("中", Assert.Single(block.Query("khkw")).Zi);
			// hash_me maps a character to comma-terminated "item:weight:position" entries, so 甲中文
			// finds 中 through it.
			block.hash_me.Add("中", "中:7:000000,");
			block.hash_me.Add("文", "中:7:000001,");
			Assert.Equal("中", Assert.Single(WithZidian(block, () => block.Query("甲中文"))).Zi);
			string page = WithZidian(block, () => ZidianHelper.Execute("中", false));
			Assert.Contains("查到 1 个字", page);
			Assert.Contains("和四方、上下距离同等的地位。", page);
			// Outside WithZidian no block is loaded, so nothing is found.
			Assert.Contains("查到 0 个字", ZidianHelper.Execute("文", false));
		}

		private static CidianBlock Words()
		{	var block = new CidianBlock();
			var items = new[] {
				new WordInfo { Id = 1, Ci = "中文", LeiXing = "【名】", PinYin = "zhōng wén", ShuoMing = "汉族的语言文字。" },
				new WordInfo { Id = 2, Ci = "一心一意", LeiXing = "【成】", PinYin = "yī xīn yī yì", ShuoMing = "心思专一。" },
				new WordInfo { Id = 3, Ci = "心中", LeiXing = "【名】", PinYin = "xīn zhōng", ShuoMing = "心里。" } };
			var index = new Dictionary<string, string>();
			foreach (WordInfo w in items) {
				// Ids are eight digits, so Id 1 becomes 00000001, the key used for id queries.
				string id = string.Format("{0:D8}", w.Id);
				block.Items.Add(w);
				block.hash_id.Add(id, w);
				block.hash_ci.Add(w.Ci, w);
				var chars = StringHelper.WideSplit(w.Ci);
				for (int i = 0; i < chars.Count; i++) {
					string k = chars[i].Word, v;
					index.TryGetValue(k, out v);
					// Each character collects id:position entries. For example, 心 gets
					// 00000002:000001, from 一心一意 and 00000003:000000, from 心中.
					index[k] = v + id + ":" + string.Format("{0:D6}", i) + ",";
				}
			}
			foreach (var kv in index) block.hash_me.Add(kv.Key, kv.Value);
			// 4 is the length of the longest word here, 一心一意.
			XBase.MAX_WORD_LENGTH = 4;
			return block;
		}

		[Fact]
		public void WordsAndIdioms_AreFoundByCharactersInSequenceAndKeptInHistory()
		{	var block = Words();
			WordHelper.blocks.Add(block);
			try {
				Assert.Contains("查到 1 个词语", WordHelper.Execute("中文", false));
				// The characters must appear in order: 文中 matches no word.
				Assert.Contains("查到 0 个词语", WordHelper.Execute("文中", false));
				Assert.Equal("00000001", Assert.Single(block.Query("甲中文")).Zi);
				string page = WordHelper.Execute("00000003", false);
				Assert.Contains("查到 1 个词语", page);
				Assert.Contains("心里。", page);
				Assert.Contains("查到 1 个成语", ChengyuHelper.Execute("一心", false));
				// 中文 and 心中 contain 中 but are marked 【名】, so only 【成】 entries count as idioms.
				Assert.Contains("查到 0 个成语", ChengyuHelper.Execute("中", false));

				Assert.True(File.Exists(TestFolder.File("data/history.json")));
				Assert.Contains("<option value='中文'>中文</option>", System.Net.WebUtility.HtmlDecode(WordHelper.Welcome()));
				Assert.Contains("<option value='00000003'>心中</option>", System.Net.WebUtility.HtmlDecode(HistoryHelper.Show(1)));
				Assert.Contains("<option value='一心'>一心</option>", System.Net.WebUtility.HtmlDecode(ChengyuHelper.Welcome()));
				// The earlier queries must have reached data/history.json and the history lists;
				// LastOf(1) is expected to be 中文.
				Assert.Equal("中文", HistoryHelper.LastOf(1));
			}
			finally {
				WordHelper.blocks.Remove(block);
			}
		}

		[Fact]
		public void History_GoesBackToTheNewestQueryAfterARestart()
		{	File.WriteAllText(TestFolder.File("data/history.json"), "[{\"Style\":1,\"Word\":\"旧\",\"Title\":\"旧\",\"QueryTime\":\"2020-01-01 08:00:00\"},"
				+ "{\"Style\":1,\"Word\":\"新\",\"Title\":\"新\",\"QueryTime\":\"2021-01-01 08:00:00\"}]", Encoding.UTF8);
			// The private statics are cleared so that Initialize reads the file again, as on a
			// fresh start.
			typeof(HistoryHelper).GetField("file_history", Private).SetValue(null, "");
			typeof(HistoryHelper).GetField("Stacks", Private).SetValue(null, new[] { new Stack<HistoryInfo>(), new Stack<HistoryInfo>(), new Stack<HistoryInfo>() });
			typeof(HistoryHelper).GetField("last_query", Private).SetValue(null, new[] { "", "", "" });
			HistoryHelper.Initialize();
			Assert.Equal("新", HistoryHelper.LastOf(1));
		}

		[Fact]
		public void Copy_RemovingBlankTextLeavesTheTextAsItIs()
		{	Assert.Equal("甲\n", CopyHelper.RemoveWords("甲\n", "  "));
		}

		[Fact]
		public void WelcomePages_CarryTheFieldsThatTheTimerReads()
		{	string home;
			using (var form = new Form1()) home = (string)typeof(Form1).GetMethod("Welcome", Private).Invoke(form, null);
			foreach (string page in new[] { home, TextComparer.Welcome(), VerifyHelper.Welcome(), PinyinHelper.Welcome() })
				Assert.Contains("id='search_txt'", page);
			// Each dictionary page's search_type value tells which kind of query it carries.
			Assert.Contains("id='search_type' name='search_type' value='zi'", ZidianHelper.Welcome());
			Assert.Contains("id='search_type' name='search_type' value='ci'", WordHelper.Welcome());
			Assert.Contains("id='search_type' name='search_type' value='chengyu'", ChengyuHelper.Welcome());
			foreach (string page in new[] { ZidianHelper.Welcome(), WordHelper.Welcome(), ChengyuHelper.Welcome() })
				Assert.Contains("id='search_txt'", page);
		}
	}
}
