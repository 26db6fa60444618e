/*
 * Aligns two XChar sequences character by character and reports differing spans as TextDiff
 * entries, besides building an HTML welcome page. compare sets the static lengths, builds a match
 * grid indexed [compareTo, source], a suffix common-subsequence length table and a table counting
 * compareTo steps, then scores greedy walks from candidate matches to pick a start. calcDiffs
 * walks from that start with getNext, turning jumps over unmatched characters into inserted spans
 * (compareTo positions) and deleted spans (source positions). Every helper reads source_length and
 * compare_length, so they work only after compare has set them.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace TextMagic
{
	public static class TextComparer
	{
		private static int source_length = 0;
		private static int compare_length = 0;
		public static int max_compare_length = 1024;

		public static string Welcome()
		{
			var s = new StringBuilder();
			s.AppendLine("<!DOCTYPE html>");
			s.AppendLine("<html>");
			s.AppendLine("<head>");
			s.AppendLine("<meta http-equiv=\"content-type\" content=\"text/html; charset=utf-8\" />");
			s.AppendLine("<style>");
			s.AppendLine("* { font-family:微软雅黑,宋体,KaiXinSong; }");
			s.AppendLine("input[type='button'] { width:51px;height:29px; }");
			s.AppendLine("a { color:#0000EE;margin-bottom:5px; }");
			s.AppendLine("a:hover { color:#EE0000; }");
			s.AppendLine("</style>");
			s.AppendLine("</head>");
			s.AppendLine("<body style='padding:20px;line-height:35px;'>");
			s.AppendLine("<h1>精准文本对比</h1>");
			s.AppendLine("实际工作中经常需要对两个文件进行逐字逐句的对比，比如《合同》《律师函》《书稿》《发言稿》等等，以免出现纰漏，然而市面上的多数“文本对比软件”是为了提高编程效率而编写的，并不适合纯文字的情形。");
			s.AppendLine("另外，多数软件并不能对比超长文本、特殊文本等。对于汉字，有时候这些软件的对比结果让人哭笑不得。");
			s.AppendLine("星河科技有限公司推出的新版“精准文本对比软件”很有针对性，特别适合各类《公文》的对比。<br>");
			s.AppendLine("<h2>一、独门绝技</h2>");
			s.AppendLine("<b>精确</b> 先进的文本对比算法：逐字精细对比，智能选择对比精度；<br>");
			s.AppendLine("<b>超长</b> 独特的智能分段拼接技术，可对比超长文本[限商业版本]；<br>");
			s.AppendLine("<b>全球</b> 适用于中文，繁体中文，韩文，日文，英语，法语及其他所有横版语言的文本对比；<br>");
			s.AppendLine("<b>重点</b> 特别适于合同对比、文稿对比、论文对比、书稿对比等；<br>");
			s.AppendLine("<b>全才</b> 能对比Text，Word，PDF...等各类文件；<br>");
			s.AppendLine("<br>");
			s.AppendLine("<h2>二、基本功能</h2>");
			s.AppendLine("<b>对比</b> 适用于高价值、很重要的文件（合同、书稿、文稿、论文）等的精细对比；<br>");
			s.AppendLine("<b>清晰</b> 标识“多”或“缺”的每一个细节；实用性超乎想象；<br>");
			s.AppendLine("<br>");
			s.AppendLine("<h2>三、版权与发行</h2>");
			s.AppendLine("<b>版权</b> 星河科技有限公司所有；<br>");
			s.AppendLine("<b>字体</b> 如果文字中含有超偏僻之“汉字”，请安装文件夹 /Fonts/ 下的字体；<br>");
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

		public static List<TextDiff> compare(List<XChar> source, List<XChar> compareTo)
		{
			source_length = source.Count;
			compare_length = compareTo.Count;
			var booleanArr = getCompareBooleanArray(source, compareTo);
			var stepPathArr = getStepPathArr(booleanArr);
			var minStepArr = getMinStepArr(stepPathArr, booleanArr);

			var anchors = new List<Anchor>();
			var lastY = -1;

			// The first row with a match adds all its matches; later rows scan only up to lastY,
			// the first matching column of the previous matching row. Example: row 0 matching at
			// columns 3 and 7 gives two anchors, and later rows scan columns 0 to 3.
			for (var x = 0; x < compare_length; x++)
			{
				var tmpY = -1;
				for (var y = 0; y < source_length; y++)
				{
					if (y > lastY && lastY != -1)
					{
						break;
					}
					if (booleanArr[x, y])
					{
						if (tmpY == -1)
						{
							tmpY = y;
						}
						anchors.Add(new Anchor(x, y));
					}
				}
				if (tmpY != -1)
				{
					lastY = tmpY;
				}
			}
			var roads = new List<Road>();
			if (anchors.Count > 0)
			{
				for (var i = 0; i < anchors.Count; i++)
				{
					var path = pathBuild(anchors[i], booleanArr);
					roads.Add(new Road(i, pathScore(path)));
				}
				if (roads.Count > 1)
				{
					// The best walk comes first; List.Sort is unstable, so tied scores have no
					// fixed order.
					roads.Sort((a, b) => Comparer<double>.Default.Compare(b.Score, a.Score));
				}
			}

			// With no match anywhere, including empty input, null is passed and the result is an
			// empty list.
			return calcDiffs(anchors.Count > 0 ? anchors[roads[0].Index] : null, booleanArr, stepPathArr, minStepArr);

		}
		/// <summary>
		/// On a match it steps diagonally, otherwise one step along source, else one along
		/// compareTo; with neither it steps diagonally and records the position offset by 1000000
		/// so pathScore can tell it apart. It stops when either index reaches its last position.
		/// </summary>
		private static List<Anchor> pathBuild(Anchor p, bool[,] barr)
		{
			List<Anchor> path = new List<Anchor>();
			path.Add(p);
			int x = p.X;
			int y = p.Y;

			while (x < compare_length - 1 && y < source_length - 1)
			{
				if (barr[x, y])
				{
					path.Add(new Anchor(x + 1, y + 1));
					x++;
					y++;
				}
				else if (barr[x, y + 1])
				{
					path.Add(new Anchor(x, y + 1));
					y++;
				}
				else if (barr[x + 1, y])
				{
					path.Add(new Anchor(x + 1, y));
					x++;
				}
				else
				{
					path.Add(new Anchor((1000000 + x + 1), (1000000 + y + 1)));
					x++;
					y++;
				}
			}
			return path;
		}
		private static double pathScore(List<Anchor> path)
		{
			var score = 0.0;
			var runLength = 0.0;

			for (var i = 0; i < path.Count - 1; i++)
			{
				var pre = path[i];
				var cur = path[i + 1];

				if (!(pre.X < 1000000
						&& pre.Y < 1000000
						&& cur.X < 1000000
						&& cur.Y < 1000000))
				{
					// A pair touching an offset position closes the run, adding its length,
					// without penalty.
					score += runLength;
					runLength = 0;
				}
				else if (cur.X == pre.X + 1 && cur.Y == pre.Y + 1)
				{
					runLength++;
					// Four diagonal steps add 0, 0.414, 0.732 and 1, and the final run of 4 is
					// added at the end, about 6.15.
					score += Math.Min((Math.Sqrt(runLength) - 1), 10);
				}
				else
				{
					var disX = Math.Abs(cur.X - pre.X);
					var disY = Math.Abs(cur.Y - pre.Y);
					// pathBuild's single-axis steps have distance 1, so each costs 1.
					score -= Math.Min(Math.Sqrt(Math.Max(disX, disY)), 10);
					runLength = 0;
				}
			}
			score += runLength;
			return score;
		}
		/// <summary>
		/// miarr receives the suffix length table and diarr the step table. Jumps from a matched
		/// position are diagonal and add nothing; whatever remains after the walk stops is reported
		/// up to each sequence's end.
		/// </summary>
		private static List<TextDiff> calcDiffs(Anchor startAnchor, bool[,] barr, int[,] miarr, int[,] diarr)
		{
			if (startAnchor == null)
			{
				return new List<TextDiff>();
			}
			var diffs = new List<TextDiff>();
			if (startAnchor.X != 0)
			{
				diffs.Add(new TextDiff(TextDiff.TYPE_INSERTED, 0, startAnchor.X));
			}
			if (startAnchor.Y != 0)
			{
				diffs.Add(new TextDiff(TextDiff.TYPE_DELETED, 0, startAnchor.Y));
			}
			var next = getNext(startAnchor, miarr, diarr, barr);
			while (next != null)
			{
				if (!barr[startAnchor.X, startAnchor.Y])
				{
					if (startAnchor.X != next.X)
					{
						diffs.Add(new TextDiff(TextDiff.TYPE_INSERTED, startAnchor.X, next.X - startAnchor.X));
					}
					if (startAnchor.Y != next.Y)
					{
						diffs.Add(new TextDiff(TextDiff.TYPE_DELETED, startAnchor.Y, next.Y - startAnchor.Y));
					}
				}
				startAnchor = next;
				next = getNext(startAnchor, miarr, diarr, barr);
			}
			if (startAnchor.X != compare_length)
			{
				diffs.Add(new TextDiff(TextDiff.TYPE_INSERTED, startAnchor.X, compare_length - startAnchor.X));
			}
			if (startAnchor.Y != source_length)
			{
				diffs.Add(new TextDiff(TextDiff.TYPE_DELETED, startAnchor.Y, source_length - startAnchor.Y));
			}
			return diffs;

		}
		/// <summary>
		/// From an unmatched p it scans below-right of p row by row; suffix lengths never grow
		/// rightward or downward, so each row stops at the first value differing from p's. Among
		/// matches with p's value it keeps the smallest step count and returns the first found,
		/// lowest compareTo then source index.
		/// </summary>
		private static Anchor getNext(Anchor p, int[,] miarr, int[,] diarr, bool[,] barr)
		{
			if (p.X >= compare_length || p.Y >= source_length)
			{
				return null;
			}
			if (barr[p.X, p.Y])
			{
				return new Anchor(p.X + 1, p.Y + 1);
			}
			var tmpList = new List<Anchor>();
			var minDiff = -1;
			for (var x = p.X; x < compare_length; x++)
			{
				for (var y = p.Y; y < source_length; y++)
				{
					if (miarr[x, y] != miarr[p.X, p.Y])
					{
						break;
					}
					if (barr[x, y] && miarr[x, y] == miarr[p.X, p.Y])
					{
						if (minDiff == -1)
						{
							minDiff = diarr[x, y];
						}
						else if (diarr[x, y] < minDiff)
						{
							minDiff = diarr[x, y];
						}
						tmpList.Add(new Anchor(x, y));
					}
				}

			}
			if (tmpList.Count > 0)
			{
				for (var i = tmpList.Count - 1; i >= 0; i--)
				{
					var a = tmpList[i];
					if (diarr[a.X, a.Y] > minDiff)
					{
						tmpList.Remove(a);
					}
				}
				if (tmpList.Count > 0)
				{
					return tmpList[0];
				}
			}
			return null;
		}
		private static bool[,] getCompareBooleanArray(List<XChar> source, List<XChar> compareTo)
		{
			var jl = new bool[compareTo.Count, source.Count];
			for (var i = 0; i < compare_length; i++)
			{
				for (var j = 0; j < source_length; j++)
				{
					// string.Compare uses the current culture, so equality follows culture rules,
					// not ordinal comparison.
					jl[i, j] = (string.Compare(compareTo[i].Word, source[j].Word) == 0 ? true : false);
				}
			}
			return jl;
		}
		private static int[,] getStepPathArr(bool[,] barr)
		{
			var sparr = new int[compare_length, source_length];
			for (var i = compare_length - 1; i >= 0; i--)
			{
				for (var j = source_length - 1; j >= 0; j--)
				{
					var v = barr[i, j] ? 1 : 0;
					var v1 = (i + 1 < compare_length && j + 1 < source_length) ? sparr[i + 1, j + 1] : 0;
					var v2 = (i + 1 < compare_length) ? sparr[i + 1, j] : 0;
					var v3 = (j + 1 < source_length) ? sparr[i, j + 1] : 0;
					var step = v + v1;
					// Takes the largest of match plus diagonal, below and right, giving the common
					// subsequence length from [i,j]. Example: compareTo "ab" against source "b"
					// gives 1 at [1,0] and [0,0].
					sparr[i, j] = step > v2 ? (step > v3 ? step : v3) : (v2 > v3 ? v2 : v3);
				}
			}
			return sparr;
		}
		private static int[,] getMinStepArr(int[,] miarr, bool[,] barr)
		{
			var diarr = new int[compare_length, source_length];
			for (var i = compare_length - 1; i >= 0; i--)
			{
				for (var j = source_length - 1; j >= 0; j--)
				{
					if (barr[i, j])
					{
						// Counts compareTo advances along a walk that matches diagonally and
						// otherwise moves along source, adding nothing, when that keeps at least
						// as long a subsequence. Example: compareTo "a", source "ba" gives 1 at
						// [0,1], copied to [0,0].
						diarr[i, j] = getV(diarr, i + 1, j + 1) + 1;
					}
					else
					{
						if (getV(miarr, i, j + 1) >= getV(miarr, i + 1, j))
						{
							diarr[i, j] = getV(diarr, i, j + 1);
						}
						else
						{
							diarr[i, j] = getV(diarr, i + 1, j) + 1;
						}
					}
				}
			}
			return diarr;
		}
		private static int getV(int[,] arr, int i, int j)
		{
			// Positions past either end read as 0, the border for both tables.
			if (i >= compare_length || j >= source_length)
			{
				return 0;
			}
			return arr[i, j];
		}
	}
}
