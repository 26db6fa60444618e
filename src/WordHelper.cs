/*
 * Loads the shared dictionary blocks and builds the word dictionary's HTML pages. Initialize_Items
 * fills blocks from numbered JSON files, then merges a plain-text word list into the first block,
 * rewriting the list when it had to supply missing pinyin. Initialize_Search must run after that
 * to load each block's character index. blocks is public and is also searched by ChengyuHelper;
 * FindById and FindByWord scan it in order and return the first block's match. Execute queries
 * every block, records the query in history and renders up to ten full entries through Publish_Ci.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace TextMagic
{
	public static class WordHelper
	{
		/// <summary>
		/// Builds the start page. Its entry count comes from Count, so it includes words merged
		/// from the list file.
		/// </summary>
		public static string Welcome()
		{
			var s = new StringBuilder();
			s.AppendLine("<!DOCTYPE html>");
			s.AppendLine("<html>");
			s.AppendLine("<head>");
			s.AppendLine("<meta http-equiv=\"content-type\" content=\"text/html; charset=utf-8\" />");
			s.AppendLine("<style>");
			s.AppendLine("input[type='text'] { padding:4px;font-size:16px; }");
			s.AppendLine("input[type='button'] { width:57px;height:31px;font-size:16px;text-align:center;cursor:pointer; }");
			s.AppendLine("* { font-family:微软雅黑,宋体,KaiXinSong; }");
			s.AppendLine("h1 { margin-bottom:0px; }");
			s.AppendLine(".fz { color:#000000; }");
			s.AppendLine("td { padding:5px; }");
			s.AppendLine("a { color:#0000EE;margin-bottom:5px; }");
			s.AppendLine("a:hover { color:#EE0000; }");
			s.AppendLine("</style>");
			s.AppendLine("</head>");
			s.AppendLine("<body style='padding:20px;line-height:31px;'>");
			s.AppendLine("<table width='100%'>");
			s.AppendLine("<tr>");
			s.AppendLine("<td style='font-size:35px;' width='90%'>");
			s.AppendLine("<h1>汉语词典</h1>");
			s.AppendLine("</td>");
			s.AppendLine("<td align='right' width='0%'>");
			s.AppendLine("<input type='hidden' id='search_type' name='search_type' value='ci'>");
			s.AppendLine("<input type='hidden' id='search_txt' name='search_txt' value=''>");
			s.AppendLine("<input type='text' size='20' id='search_input' name='search_input' onkeypress='pr()'> ");
			s.AppendLine("</td>");
			s.AppendLine("<td align='right' width='0%'>");
			s.AppendLine("<input type='button' id='search_btn' name='search_btn' value='查' onclick='go()'> ");
			s.AppendLine("</td>");
			// Passes 1 where ChengyuHelper passes 2; Execute pushes queries with the same 1.
			s.Append(HistoryHelper.Show(1));
			s.AppendLine("</tr>");
			s.AppendLine("</table>");
			s.AppendLine("<hr noshade>");
			s.AppendLine("汉语词典是星河科技有限公司(Galaxy Tech Co.)利用网络爬虫技术(Web Spider Tech.)、大数据技术(Big Data Tech.) 分析 <font color=red>" + Count() + "</font> 条汉语词语，并以全文检索(Text Search)为核心技术提供的汉语“词”检索工具。<br>");



			if (IntPtr.Size < 8)
			{
				s.AppendLine("<font color=blue>注意：当前系统是32位！建议使用64位系统，可立刻获得更好的使用体验（速度！速度！速度！）</font><br>");
			}


			s.AppendLine("<br>");
			s.AppendLine("<h2>一、基本功能</h2>");
			s.AppendLine("按字查词：按一个或多个字查词；<br>");
			s.AppendLine("按义查词：输入至少2个字的词或短句，查词。<br>");
			s.AppendLine("<script language='javascript'>");
			s.AppendLine("function pr() { if(event.keyCode==13) { go(); } }");
			s.AppendLine("function go() { document.getElementById('search_txt').value=document.getElementById('search_input').value; }");
			s.AppendLine("function so(obj) { document.getElementById('search_txt').value=obj.options[obj.selectedIndex].value; }");
			s.AppendLine("function yo(v) { document.getElementById('search_txt').value = v; }");
			s.AppendLine("</script>");
			s.AppendLine("<br>");
			s.AppendLine("<h2>二、版权与发行</h2>");
			s.AppendLine("<b>版权</b> 星河科技有限公司所有；<br>");
			s.AppendLine("<b>购买</b> 商业版本请访问 <a href='javascript:void(0)' onclick=\"yo('http://www.galaxy-tech.example')\">HTTP://WWW.GALAXY-TECH.EXAMPLE</a><br>");
			s.AppendLine(XBase.FOR_COPY());
			s.AppendLine("</body>");
			s.AppendLine("</html>");
			return s.ToString();
		}
		/// <summary>
		/// Prefix placed between XBase.Path() and the two-digit block number in each block file
		/// name.
		/// </summary>
		public static string FileHead = "";
		/// <summary>
		/// Number of block files to load. Files are numbered from 01, so 2 means files 01 and 02.
		/// </summary>
		public static int block_count = 2;
		/// <summary>
		/// Shared by both dictionaries' queries and filled only by Initialize_Items.
		/// </summary>
		public static List<CidianBlock> blocks = new List<CidianBlock>();
		/// <summary>
		/// Appends block_count freshly loaded blocks. blocks is never cleared here, so a second
		/// call would append a duplicate of every block.
		/// </summary>
		public static void Initialize_Items()
		{
			for (var i = 0; i < block_count; i++)
			{
				var block = new CidianBlock();
				// With an empty FileHead, block 1 reads XBase.Path() + '01.jsonx', and through the
				// filename_item setter its index file becomes '01_me.jsonx'.
				block.filename_item = XBase.Path() + FileHead + string.Format("{0:D2}", i + 1) + ".jsonx";
				block.Initialize_Items();
				blocks.Add(block);
			}


			// ok records whether any line needed its pinyin filled in; only then is the list file
			// rewritten from sb, which holds every processed line.
			var ok = false;
			var sb = new StringBuilder();
			var ciku = XBase.Path() + "/data/ciku.txt";
			if (File.Exists(ciku))
			{
				var arr = EncodingFileHelper.Load(ciku).Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
				foreach (var item in arr)
				{
					// Brackets become spaces, so a line written back as 'word 【pinyin】 gloss'
					// splits into the same tokens as a bare 'word pinyin gloss' line.
					var v = item.Replace("\r", "").Replace("【", " ").Replace("】", " ").Trim();
					// Lines shorter than two characters are written back as blank lines, and lines
					// starting with '--' are copied unchanged.
					if (v.Length < 2)
					{
						sb.AppendLine("");
						continue;
					}
					if (v.StartsWith("--"))
					{
						sb.AppendLine(v);
						continue;
					}
					var aa = v.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
					// A first token shorter than 2 or longer than 8 characters is commented out
					// with '-- ', so later loads skip that line as well.
					if (aa[0].Length < 2 || aa[0].Length > 8)
					{
						sb.AppendLine("-- " + v);
						continue;
					}


					var w = FindByWord(aa[0]);
					var wu = new WordInfo();
					wu.Ci = aa[0];
					if (aa.Length > 1)
					{
						var zi_count = 0;
						var py = "";
						var mm = "";

						// Tokens judged to be pinyin fill PinYin, one per character of the word,
						// and extra pinyin tokens beyond that count are dropped. Every other token
						// joins ShuoMing. For example, a two-character word followed by three
						// pinyin tokens keeps only the first two.
						for (var i = 1; i < aa.Length; i++)
						{
							if (PinyinHelper.IsPinyin(aa[i]))
							{
								if (zi_count < wu.Ci.Length)
								{
									py += aa[i] + " ";
									zi_count++;
								}
							}
							else
							{
								mm += aa[i] + " ";
							}
						}
						if (py.Length > 0) { wu.PinYin = py.Trim(); }
						if (mm.Length > 0) { wu.ShuoMing = mm.Trim(); }
					}
					// When the line carries no pinyin, it is copied from an already loaded entry
					// for the same word, or else assembled character by character, and the file is
					// marked for rewriting.
					if (wu.PinYin.Length < 1)
					{
						if (w != null) wu.PinYin = w.PinYin;
						else wu.PinYin = GetCiyuPinyin(wu.Ci);
						ok = true;
					}
					wu.CiPin = 2;
					// Only words absent from every block are added, to blocks[0]'s Items and
					// hash_ci. They keep Id 0 and get no hash_id or hash_me entry. A word repeated
					// later in the file is found by FindByWord as the copy added here, so
					// hash_ci.Add never meets a duplicate key.
					if (w == null)
					{
						blocks[0].Items.Add(wu);
						blocks[0].hash_ci.Add(wu.Ci, wu);
					}
					sb.AppendLine(wu.Ci + " 【" + wu.PinYin + "】 " + (wu.ShuoMing).Trim());
				}
			}
			if (ok)
			{
				// Encoding.UTF8 writes a byte-order mark at the start of the rewritten file.
				File.WriteAllText(ciku, sb.ToString(), Encoding.UTF8);
			}
		}
		/// <summary>
		/// Joins each character's DuYin with spaces. Characters that ZidianHelper.Find does not
		/// know are skipped, so the result can have fewer syllables than the word has characters.
		/// </summary>
		public static string GetCiyuPinyin(string ci)
		{
			var v = "";
			var arr = StringHelper.WideSplit(ci);
			foreach (var item in arr)
			{
				var w = ZidianHelper.Find(item.Word);
				if (w != null) v += w.DuYin + " ";
			}
			return v.Trim();
		}
		public static void Initialize_Search()
		{
			foreach (var block in blocks)
			{
				block.Initialize_Search();
			}
		}

		/// <summary>
		/// Counts loaded entries across all blocks, including those merged from the list file.
		/// </summary>
		public static int Count()
		{
			var n = 0;
			foreach (var item in blocks)
			{
				n += item.Items.Count;
			}
			return n;
		}
		/// <summary>
		/// Looks up an eight-digit id key in each block in order; the first match wins, and null
		/// means no block has it.
		/// </summary>
		public static WordInfo FindById(string qs)
		{
			foreach (var block in blocks)
			{
				if (block.hash_id[qs] != null)
				{
					return (WordInfo)block.hash_id[qs];
				}
			}
			return null;
		}
		/// <summary>
		/// Same scan by word text through hash_ci, which also holds each part of a comma-separated
		/// word.
		/// </summary>
		public static WordInfo FindByWord(string ci)
		{
			foreach (var block in blocks)
			{
				if (block.hash_ci[ci] != null)
				{
					return (WordInfo)block.hash_ci[ci];
				}
			}
			return null;
		}
		/// <summary>
		/// Works like ChengyuHelper.Execute but keeps every hit whatever its LeiXing; back is used
		/// only by HistoryHelper.Push.
		/// </summary>
		public static string Execute(string rs, bool back)
		{


			var sb = new StringBuilder();
			sb.AppendLine("<!DOCTYPE html>");
			sb.AppendLine("<html>");
			sb.AppendLine("<head>");
			sb.AppendLine("<meta http-equiv=\"content-type\" content=\"text/html; charset=utf-8\" />");
			sb.AppendLine("<style>");
			sb.AppendLine("input[type='text'] { padding:4px;font-size:16px; }");
			sb.AppendLine("input[type='button'] { width:57px;height:31px;font-size:16px;text-align:center;cursor:pointer; }");
			sb.AppendLine("* { font-family:微软雅黑,宋体,KaiXinSong; }");
			sb.AppendLine("h1 { margin-bottom:0px; }");
			sb.AppendLine(".fz { color:#000000; }");
			sb.AppendLine("td { padding:5px;line-height:25px; }");
			sb.AppendLine("a { color:#0000EE;margin-bottom:5px; }");
			sb.AppendLine("a:hover { color:#EE0000; }");
			sb.AppendLine("</style>");
			sb.AppendLine("</head>");
			sb.AppendLine("<body style='padding:20px;'>");
			sb.AppendLine("<table width='100%'>");
			sb.AppendLine("<tr>");
			sb.AppendLine("<td style='font-size:35px;' width='90%'>");
			sb.AppendLine("<h1>汉语词典</h1>");
			sb.AppendLine("</td>");
			sb.AppendLine("<td align='right' width='0%'>");
			sb.AppendLine("<input type='hidden' id='search_type' name='search_type' value='ci'>");
			sb.AppendLine("<input type='hidden' id='search_txt' name='search_txt'> ");
			sb.AppendLine("<input type='text' size='20' id='search_input' name='search_input' onkeypress='pr()'> ");
			sb.AppendLine("</td>");
			sb.AppendLine("<td align='right' width='0%'>");
			sb.AppendLine("<input type='button' id='search_btn' name='search_btn' value='查' onclick='go()'> ");
			sb.AppendLine("</td>");

			sb.Append(HistoryHelper.Show(1));

			sb.AppendLine("</tr>");
			sb.AppendLine("</table>");
			sb.AppendLine("<hr noshade>");
			sb.AppendLine("<script language='javascript'>");
			sb.AppendLine("function pr() { if(event.keyCode==13) { go(); } }");
			sb.AppendLine("function go() { document.getElementById('search_txt').value=document.getElementById('search_input').value; }");
			sb.AppendLine("function to(v) { document.getElementById('search_txt').value=v; }");
			sb.AppendLine("function so(obj) { document.getElementById('search_txt').value=obj.options[obj.selectedIndex].value; }");
			sb.AppendLine("function show(id) { var obj = document.getElementById('memo_' + id); obj.style.display = (obj.style.display=='none') ? '' : 'none'; }");
			sb.AppendLine("function yo(v) { document.getElementById('search_txt').value = v; }");
			sb.AppendLine("</script>");
			var qs = new List<QueryInfo>();
			var dt = DateTime.Now;

			foreach (var block in blocks)
			{
				qs.AddRange(block.Query(rs));
			}
			// History is pushed before the elapsed time is read, so ts includes the push as well
			// as the queries. Any hit at all triggers the push.
			if (qs.Count > 0) { HistoryHelper.Push(new HistoryInfo(1, rs, rs), back); }
			var ts = DateTime.Now - dt;

			// Sorts ascending by Weight. List.Sort is not stable, so hits with equal weights keep
			// no particular order.
			qs.Sort((a, b) => Comparer<int>.Default.Compare(a.Weight, b.Weight));
			sb.AppendLine("<table width='100%'>");
			sb.AppendLine("<tr><td style='text-align:left;'>用时：" + string.Format("{0:F2}", ts.TotalMilliseconds) + " 毫秒，查到 " + qs.Count + " 个词语。</td></tr>");

			// Above ten hits, a link row lists every distinct word, and each link passes its Zi to
			// to(). For example, fifteen hits over thirteen distinct words give thirteen links.
			if (qs.Count > 10)
			{
				var ht = new Hashtable();
				sb.AppendLine("<tr>");
				sb.AppendLine("<td>");
				for (var i = 0; i < qs.Count; i++)
				{
					var w = FindById(qs[i].Zi);
					if (ht[w.Ci] == null)
					{
						sb.AppendLine("<a href='javascript:void(0)' onclick=\"to('" + qs[i].Zi + "')\">" + (w.Ci) + "</a> ");
						ht.Add(w.Ci, 1);
					}
				}
				sb.AppendLine("</td>");
				sb.AppendLine("</tr>");
			}
			var hx = new Hashtable();
			// Renders full entries for the first ten hits, skipping repeated words, so fewer than
			// ten may be shown.
			for (var i = 0; i < qs.Count && i < 10; i++)
			{
				var w = FindById(qs[i].Zi);
				if (hx[w.Ci] == null)
				{
					sb.Append(Publish_Ci(w, qs[i].Keyword, qs[i].PinYin));
					hx.Add(w.Ci, 1);
				}
			}
			sb.AppendLine("</table>");
			sb.AppendLine("<br>");
			sb.AppendLine("<div style='border-top:solid 1px #888888;padding-top:10px;font-size:14px;text-align:center;'>");
			sb.AppendLine("若对星河科技、搜索结果、核心技术、汉语研究等具有些许价值的建议与意见，即可联系：<br>");
			sb.AppendLine("星河科技有限公司 Galaxy Tech Co.<br>");
			sb.AppendLine("<a href='javascript:void(0)' onclick=\"yo('http://www.galaxy-tech.example')\">HTTP://WWW.GALAXY-TECH.EXAMPLE</a><br>");
			sb.AppendLine("</div>");
			sb.Append(XBase.FOR_COPY());
			sb.AppendLine("</body>");
			sb.AppendLine("</html>");
			return sb.ToString();
		}

		/// <summary>
		/// When ShuoMing contains '[多音]', only the text after the last '|' is shown, so '[多音]a|b'
		/// yields 'b'; without a '|' the whole string stays. A non-empty keyword is then
		/// highlighted in red wherever it occurs.
		/// </summary>
		private static string Publish_Ci(WordInfo wu, string keyword, string py)
		{
			var mm = wu.ShuoMing;
			if (wu.ShuoMing.Contains("[多音]"))
			{
				var arr = wu.ShuoMing.Split(new char[] { '|' });
				mm = arr.Length == 0 ? "" : arr[arr.Length - 1];
			}
			if (keyword.Length > 0)
			{
				mm = mm.Replace(keyword, "<font color=red>" + keyword + "</font>");
			}



			var sb = new StringBuilder();

			sb.AppendLine("<tr><td style='font-size:25px;font-weight:bold;text-align:left;line-height:45px;padding:5px;'>" + wu.Ci + "</td></tr>");
			sb.AppendLine("<tr><td style='text-align:left;'>" + wu.PinYin + "</td></tr>");
			sb.AppendLine("<tr><td style='text-align:left;'>" + mm + "</td></tr>");
			sb.AppendLine("<tr style='height:20px;'><td>&nbsp;</td><td></td></tr>");
			return sb.ToString();
		}
	}
}
