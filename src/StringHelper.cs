using System;
using System.Collections.Generic;

namespace TextMagic
{
	public static class StringHelper
	{
		/// <summary>
		/// Splits a text into one XChar per character, keeping a surrogate pair together, with X the
		/// item's index. Joining the Words gives the text back.
		/// </summary>
		public static List<XChar> WideSplit(string buf)
		{	List<XChar> list = new List<XChar>();
			for (int i = 0; i < buf.Length; i++) {
				int n = (char.IsHighSurrogate(buf[i]) && i + 1 < buf.Length && char.IsLowSurrogate(buf[i + 1])) ? 2 : 1;
				list.Add(new XChar(list.Count, 0, buf.Substring(i, n)));
				i += n - 1;
			}
			return list;
		}

		/// <summary>
		/// True when the text is a run of CJK ideographs: the basic block, extension A, the
		/// compatibility block and the supplementary extensions from U+20000 to U+323AF.
		/// </summary>
		public static bool IsChineseZi(string zi)
		{	if (zi.Length < 1) return false;
			for (int i = 0; i < zi.Length; i += char.IsSurrogatePair(zi, i) ? 2 : 1) {
				int c = char.ConvertToUtf32(zi, i);
				if (!((c >= 0x4E00 && c <= 0x9FFF) || (c >= 0x3400 && c <= 0x4DBF) || (c >= 0xF900 && c <= 0xFAFF) || (c >= 0x20000 && c <= 0x323AF))) return false;
			}
			return true;
		}

		/// <summary>
		/// The Unicode code point of the first character, e.g. 178208 for U+2B820.
		/// </summary>
		public static int Chinese2Integer(string zi)
		{	return char.ConvertToUtf32(zi, 0);
		}
	}
}
