/*
 * Builds an HTML welcome page and provides string tools for clipboard text: writing to the Windows
 * clipboard, cutting words or whole lines by a marker syntax, dropping blank lines and stripping
 * spaces. Each cleanup takes a string and returns a new one without shared state, so they can be
 * chained in any order.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace TextMagic
{
	public static class CopyHelper
	{
		/// <summary>
		/// Returns a whole HTML document; its script functions only fill the hidden search_txt
		/// input, go from an element with id search_input and yo from its argument, and
		/// XBase.FOR_COPY output is appended before the body closes.
		/// </summary>
		public static string Welcome()
		{

			var s = new StringBuilder();
			s.AppendLine("<!DOCTYPE html>");
			s.AppendLine("<html>");
			s.AppendLine("<head>");
			s.AppendLine("<meta http-equiv=\"content-type\" content=\"text/html; charset=utf-8\" />");
			s.AppendLine("<style>");
			s.AppendLine("input[type='button'] { width:51px;height:29px;font-size:16px; }");
			s.AppendLine("a { color:#0000EE;margin-bottom:5px; }");
			s.AppendLine("a:hover { color:#EE0000; }");
			s.AppendLine("font { color:#0000EE; }");
			s.AppendLine("</style>");
			s.AppendLine("</head>");
			s.AppendLine("<body style='padding:20px;line-height:31px;'>");
			s.AppendLine("<h1>文本拷贝助手</h1>");
			s.AppendLine("需要从网页、OFFICE文档中拷贝粘贴、摘录一些文字，用于组织新的文稿。");
			s.AppendLine("如果遇到分页型的网页，或者夹杂一些其他信息的文本，普通的拷贝粘贴文本不甚理想，往往需要再次编辑修改，花费不少时间。");
			s.AppendLine("星河科技有限公司推出的“文本拷贝助手”，可自动组合多页内容，并可支持替换、去空行、去空格等。“文本复制助手”是您摘取信息的最佳利器。<br>");
			s.AppendLine("<br>");
			s.AppendLine("<h2>一、独门绝技</h2>");
			s.AppendLine("<b>合并</b> 自动合并获取的多段文本；<br>");
			s.AppendLine("<b>去除</b> 批量去除文字（行）；<br>");
			s.AppendLine("<b>字符</b> 支持超大字符集；<br>");
			s.AppendLine("<br>");
			s.AppendLine("<h2>二、使用方法</h2>");
			s.AppendLine("<b>开始</b> 点击 【启动】 进入抓取模式；<br>");
			s.AppendLine("<b>停止</b> 点击 【停止】 退出抓取模式；<br>");
			s.AppendLine("<b>去除</b> 点击 【去空行】 去除空行；【去空格】 去除半角、全角空格；<br>");
			s.AppendLine("<b>特定</b> 输入汉字或符号可 “定点去除”；<br>");
			s.AppendLine("<b>扩展</b> <font>加号 + 在前、后，可分别去除以输入文字结束、开头的行；</font><br>");
			s.AppendLine("<br>");
			s.AppendLine("<h2>三、版权与发行</h2>");
			s.AppendLine("<b>版权</b> 归星河科技有限公司所有；<br>");
			s.AppendLine("<b>购买</b> 商业版本请访问 <a href='javascript:void(0)' onclick=\"yo('http://www.galaxy-tech.example')\">HTTP://WWW.GALAXY-TECH.EXAMPLE</a><br>");
			s.AppendLine("<input type='hidden' id='search_txt' name='search_txt'> ");
			s.AppendLine("<script language='javascript'>");
			s.AppendLine("function pr() { if(event.keyCode==13) { go(); } }");
			s.AppendLine("function go() { document.getElementById('search_txt').value = document.getElementById('search_input').value; }");
			s.AppendLine("function yo(v) { document.getElementById('search_txt').value = v; }");
			s.AppendLine("</script>");

			s.AppendLine(XBase.FOR_COPY());
			s.AppendLine("</body>");
			s.AppendLine("</html>");
			return s.ToString();

		}
		/// <summary>
		/// Holds the message of the latest failed clipboard write; the shown code only assigns it.
		/// </summary>
		static string _err = "";
		public static void CopyTo(string buf)
		{
			// An empty string returns here and leaves the clipboard unchanged.
			if (buf.Length < 1) return;
			try
			{
				Clipboard.SetData(DataFormats.UnicodeText, buf);
			}
			catch (Exception e)
			{
				_err = e.Message;
			}
		}
		/// <summary>
		/// A leading "+" removes lines ending with the text, a trailing "+" removes lines starting
		/// with it, a trailing "*" removes lines containing it, and plain text is cut out of every
		/// line. Example: "+。" drops every line ending with "。". Blank text or markers alone
		/// remove nothing.
		/// </summary>
		public static string RemoveWords(string buf, string remove)
		{
			// Runs before trimming, so whitespace-only input passes here and is stopped by the
			// check on m.
			if (remove.Length < 1) return buf;
			else
			{
				var s = remove.Trim();
				// Half-width and full-width plus signs and all asterisks are stripped wherever
				// they appear, so "a+b" matches "ab".
				var m = s.Replace("+", "").Replace("＋", "").Replace("*", "");
				if (m.Length < 1) return buf;
				var sb = new StringBuilder();
				// Carriage returns are dropped and lines rejoined with AppendLine, so a trailing
				// newline in buf yields one extra empty line.
				var arr = buf.Replace("\r", "").Split(new char[] { '\n' });
				foreach (var item in arr)
				{
					// Matching uses this normalized copy, but kept lines are written unchanged.
					var txt = item.Replace("　", "").Replace("\r", "").Replace("\t", "").Trim();
					// A leading plus is tested first, so "+a+" removes lines ending with "a".
					if (s.StartsWith("+") || s.StartsWith("＋"))
					{
						if (txt.EndsWith(m))
						{
							continue;
						}
					}
					else if (s.EndsWith("+") || s.EndsWith("＋"))
					{
						if (txt.StartsWith(m))
						{
							continue;
						}
					}
					else if (s.EndsWith("*"))
					{
						if (txt.Contains(m))
						{
							continue;
						}
					}
					else
					{
						// Removes s, not m, so a middle asterisk stays in the text to cut; "第"
						// turns "第一章" into "一章".
						sb.AppendLine(item.Replace(s, ""));
						continue;
					}

					sb.AppendLine(item);
				}
				return sb.ToString();
			}
		}
		public static string RemoveSpaceline(string buf)
		{
			var sb = new StringBuilder();
			// The split drops empty lines and the trim test whitespace-only ones; kept lines come
			// out trimmed.
			var arr = buf.Replace("\r", "").Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
			foreach (var item in arr)
			{
				var txt = item.Trim();
				if (txt.Length < 1)
				{
					continue;
				}
				sb.AppendLine(txt);
			}
			return sb.ToString();
		}
		public static string RemoveSpace(string buf)
		{
			// Spaces and tabs between words go too; inner line breaks survive.
			return buf.Replace(" ", "").Replace("　", "").Replace("\t", "").Trim();
		}
	}
}
