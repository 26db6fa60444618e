using System;
using System.IO;
using System.Text;

namespace TextMagic
{
	public static class EncodingFileHelper
	{
		/// <summary>
		/// Reads a text file as UTF-8, with or without a BOM; a file that is not valid UTF-8 is read
		/// as GB18030.
		/// </summary>
		public static string Load(string path)
		{	byte[] bytes = File.ReadAllBytes(path);
			try {
				return new UTF8Encoding(false, true).GetString(bytes).TrimStart('\uFEFF');
			}
			catch (DecoderFallbackException) {
				return Encoding.GetEncoding("GB18030").GetString(bytes);
			}
		}
	}
}
