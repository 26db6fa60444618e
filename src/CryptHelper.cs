// AESDecrypt is a stand-in that always refuses: by the owner's ban, this source holds no decoder
// for the encrypted dictionary data files (DataX/*.jsonx).
using System;
using System.Text;

namespace TextMagic
{
	public static class CryptHelper
	{
		/// <summary>
		/// The MD5 digest of the UTF-8 text as 32 lowercase hex digits.
		/// </summary>
		public static string MD5(string buf)
		{	using (var md5 = System.Security.Cryptography.MD5.Create()) {
				return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(buf))).Replace("-", "").ToLower();
			}
		}

		/// <summary>
		/// Stand-in: the data files cannot be decrypted in this source, so it always throws.
		/// </summary>
		public static byte[] AESDecrypt(byte[] data, string key)
		{	throw new NotSupportedException("数据文件无法解密：此源码不含解密程序。(The data files cannot be decrypted in this source.)");
		}
	}

	public static class ChecksumHelper
	{
		/// <summary>
		/// A plain checksum: the sum of the text's UTF-16 code units.
		/// </summary>
		public static int Value(string buf)
		{	int sum = 0;
			foreach (char c in buf) sum += c;
			return sum;
		}
	}
}
