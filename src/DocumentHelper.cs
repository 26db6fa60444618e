/*
 * Turns a data file back into text. Its raw bytes go through CryptHelper.AESDecrypt with a string
 * derived from the file name, then through GZip decompression, then through UTF-8 decoding.
 * BushouHelper and FuciBlock pass the result to the JSON deserializer.
 */
using System;
using System.Text;
using System.IO;
using System.IO.Compression;

namespace TextMagic
{
    public static class DocumentHelper
    {
        /// <summary>
        /// Only the file's name, not its directory, and XBase.SearchVersion go in. Moving a file
        /// keeps its key, but renaming it or changing SearchVersion changes the key. The start
        /// index is floor(abs(checksum / 3.14)) mod 16: a checksum of 100 gives 31.8, then 31, then
        /// 15, so the 16 characters from index 15 are taken. The MD5 result must therefore hold at
        /// least start+16 characters.
        /// </summary>
        private static String MD5(String filename)
        {
            FileInfo fi = new FileInfo(filename);

            return CryptHelper.MD5(fi.Name + XBase.SearchVersion).Substring((int)Math.Floor((Double)Math.Abs(ChecksumHelper.Value(fi.Name.ToUpper()) / 3.14)) % 16, 16);
        }

        public static String Load(String filename)
        {
            try
            {
                // A missing file yields an empty string rather than an exception.
                if (!File.Exists(filename)) return "";
                return Encoding.UTF8.GetString(GZipDecompress(CryptHelper.AESDecrypt(File.ReadAllBytes(filename), MD5(filename))));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private static byte[] GZipDecompress(byte[] data)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (GZipStream zipStream = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
                {
                    // Reads in 40960-byte chunks until Read returns 0, so the output size is not
                    // limited by the buffer.
                    byte[] buffer = new byte[40960];
                    int n;
                    while ((n = zipStream.Read(buffer, 0, buffer.Length)) != 0)
                    {
                        ms.Write(buffer, 0, n);
                    }
                    zipStream.Close();
                }
                return ms.ToArray();
            }
        }
        private static byte[] GZipCompress(byte[] data)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (GZipStream zipStream = new GZipStream(ms, CompressionMode.Compress))
                {
                    zipStream.Write(data, 0, data.Length);
                    zipStream.Close();
                }

                return ms.ToArray();
            }
        }

    }
}
