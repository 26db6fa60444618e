using System;

namespace TextMagic
{
	/// <summary>
	/// One character of a text, a surrogate pair counting as one, with its column X and line Y.
	/// </summary>
	public class XChar
	{
		public int X = 0;
		public int Y = 0;
		public string Word = "";

		public XChar(int x, int y, string word)
		{	X = x;
			Y = y;
			Word = word;
		}

		/// <summary>
		/// True for a letter or digit, Chinese characters included; false for punctuation, spaces
		/// and control characters.
		/// </summary>
		public bool IsAlpha()
		{	return Word.Length > 0 && char.IsLetterOrDigit(Word, 0);
		}
	}
}
