// Stand-in for the Spire.Doc and Spire.Pdf libraries, which no registry here serves. It holds
// only the members that TextMagic calls: text comes from .txt (UTF-8, else GB18030), .htm/.html,
// .docx (DocumentFormat.OpenXml) and .pdf (PdfPig) files; other formats are not supported.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml.Packaging;
using UglyToad.PdfPig.DocumentLayoutAnalysis.TextExtractor;

namespace Spire.Doc
{
	public enum FileFormat { Txt, Html }

	/// <summary>
	/// A document read as a list of paragraphs.
	/// </summary>
	public class Document : IDisposable
	{
		private List<string> paragraphs = new List<string>();

		public void LoadFromFile(string fileName)
		{	string ext = Path.GetExtension(fileName).ToLower();
			if (ext == ".txt") {
				paragraphs = TextMagic.EncodingFileHelper.Load(fileName).Replace("\r", "").Split('\n').ToList();
			}
			else if (ext == ".htm" || ext == ".html") {
				string html = Regex.Replace(File.ReadAllText(fileName, Encoding.UTF8), "<(head|script|style)[^>]*>.*?</\\1>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
				html = Regex.Replace(html, "\\s*[\\r\\n]\\s*", " ");
				html = Regex.Replace(html, "<br\\s*/?>|</?(p|div|h[1-6]|li|tr|table|ul|ol|pre|blockquote|body|html)(\\s[^>]*)?>", "\n", RegexOptions.IgnoreCase);
				html = WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", ""));
				paragraphs = html.Split('\n').Select(s => s.Trim()).Where(s => s.Length > 0).ToList();
			}
			else if (ext == ".docx") {
				using (WordprocessingDocument doc = WordprocessingDocument.Open(fileName, false)) {
					paragraphs = doc.MainDocumentPart.Document.Body.Descendants<DocumentFormat.OpenXml.Wordprocessing.Paragraph>().Select(p => p.InnerText).ToList();
				}
			}
			else {
				throw new NotSupportedException("File format not supported: " + ext);
			}
		}

		/// <summary>
		/// Writes the paragraphs as UTF-8 text, one per line, whatever the format asked for.
		/// </summary>
		public void SaveToStream(Stream stream, FileFormat fileFormat)
		{	byte[] bytes = Encoding.UTF8.GetBytes(string.Join("\n", paragraphs) + "\n");
			stream.Write(bytes, 0, bytes.Length);
		}

		public void Dispose()
		{
		}
	}
}

namespace Spire.Pdf
{
	public enum FileFormat { HTML }

	/// <summary>
	/// A PDF read as lines of text in reading order.
	/// </summary>
	public class PdfDocument : IDisposable
	{
		private List<string> lines = new List<string>();

		public void LoadFromFile(string fileName)
		{	using (UglyToad.PdfPig.PdfDocument doc = UglyToad.PdfPig.PdfDocument.Open(fileName)) {
				foreach (var page in doc.GetPages()) {
					lines.AddRange(ContentOrderTextExtractor.GetText(page).Replace("\r", "").Split('\n'));
				}
			}
		}

		/// <summary>
		/// Writes an HTML page with one paragraph per line.
		/// </summary>
		public void SaveToFile(string fileName, FileFormat fileFormat)
		{	StringBuilder sb = new StringBuilder("<html><body>\n");
			foreach (string line in lines) sb.AppendLine("<p>" + WebUtility.HtmlEncode(line) + "</p>");
			sb.AppendLine("</body></html>");
			File.WriteAllText(fileName, sb.ToString(), Encoding.UTF8);
		}

		public void Dispose()
		{
		}
	}
}
