/*
 * Checks how text is split into characters and how files of each kind become plain lines. Each
 * case writes its input into the shared test folder, reads it back through FileDrawer.Execute, and
 * compares the lines with Lines, so line endings and blank lines never matter.
 */
using System;
using System.IO;
using System.Text;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;
using Xunit;

namespace TextMagic.Tests
{
	public class FileDrawerTests
	{
		/// <summary>
		/// Removes CR and drops empty entries, so a trailing newline or a CRLF file gives the same
		/// array as a bare LF one.
		/// </summary>
		private static string[] Lines(string text)
		{	return text.Replace("\r", "").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
		}

		[Fact]
		public void WideSplit_KeepsSurrogatePairsAndJoinsBack()
		{	string text = "中𠀀a，";
			var chars = StringHelper.WideSplit(text);
			Assert.Equal(new[] { "中", "𠀀", "a", "，" }, chars.ConvertAll(c => c.Word));
			Assert.Equal(new[] { 0, 1, 2, 3 }, chars.ConvertAll(c => c.X));
			Assert.Equal(text, string.Concat(chars.ConvertAll(c => c.Word)));
			// U+20000 is the first code point of the supplementary range that IsChineseZi accepts.
			Assert.Equal(0x20000, StringHelper.Chinese2Integer("𠀀"));
		}

		[Fact]
		public void IsChineseZi_TellsCharactersFromLatinAndPunctuation()
		{	Assert.True(StringHelper.IsChineseZi("中"));
			Assert.True(StringHelper.IsChineseZi("𠀀"));
			Assert.False(StringHelper.IsChineseZi("a"));
			// The fullwidth comma lies outside every range IsChineseZi checks, while IsAlpha below
			// counts 中 as a letter.
			Assert.False(StringHelper.IsChineseZi("，"));
			Assert.True(new XChar(0, 0, "中").IsAlpha());
			Assert.True(new XChar(0, 0, "7").IsAlpha());
			Assert.False(new XChar(0, 0, "，").IsAlpha());
			Assert.False(new XChar(0, 0, " ").IsAlpha());
		}

		[Fact]
		public void Txt_IsReadAsUtf8OrGb18030()
		{	string utf8 = TestFolder.File("utf8.txt"), gb = TestFolder.File("gb.txt");
			// The first file has a BOM and CRLF endings; the second is GB18030 bytes with no final
			// newline. Both must come back as the same kind of two lines.
			File.WriteAllText(utf8, "第一行\r\n第二行\r\n", new UTF8Encoding(true));
			File.WriteAllBytes(gb, Encoding.GetEncoding("GB18030").GetBytes("中文测试\r\n第二行"));
			Assert.Equal(new[] { "第一行", "第二行" }, Lines(FileDrawer.Execute(utf8)));
			Assert.Equal(new[] { "中文测试", "第二行" }, Lines(FileDrawer.Execute(gb)));
		}

		[Fact]
		public void Docx_GivesOneLinePerParagraph()
		{	string path = TestFolder.File("a.docx");
			// Document, Body and Paragraph here are the OpenXml types from the using directives,
			// not Spire.Doc.
			using (var doc = WordprocessingDocument.Create(path, DocumentFormat.OpenXml.WordprocessingDocumentType.Document)) {
				doc.AddMainDocumentPart().Document = new Document(new Body(
					new Paragraph(new Run(new Text("第一段"))),
					new Paragraph(new Run(new Text("第二段")))));
			}
			Assert.Equal(new[] { "第一段", "第二段" }, Lines(FileDrawer.Execute(path)));
		}

		[Fact]
		public void Pdf_GivesItsLinesInOrderAndLeavesNoTemporaryFile()
		{	string path = TestFolder.File("a.pdf");
			var builder = new PdfDocumentBuilder();
			var font = builder.AddStandard14Font(Standard14Font.Helvetica);
			var page = builder.AddPage(UglyToad.PdfPig.Content.PageSize.A4);
			// The ampersand must come back as itself, not as an HTML entity. PDF y grows upward,
			// so the line at 700 sits above the one at 680 and must come first.
			page.AddText("First line & more", 12, new PdfPoint(50, 700), font);
			page.AddText("Second line", 12, new PdfPoint(50, 680), font);
			File.WriteAllBytes(path, builder.Build());
			Assert.Equal(new[] { "First line & more", "Second line" }, Lines(FileDrawer.Execute(path)));
			// No intermediate HTML page may be left behind in the images folder.
			Assert.False(File.Exists(TestFolder.File("images/00000000.html")));
		}

		[Fact]
		public void MissingAndUnsupportedFiles_AreReportedAsText()
		{	string missing = TestFolder.File("none.txt"), doc = TestFolder.File("old.doc");
			File.WriteAllText(doc, "x");
			// A missing file and an old .doc file are both answered with text rather than an
			// exception.
			Assert.Equal("NOT FOUND " + missing, FileDrawer.Execute(missing));
			Assert.Contains("not supported", FileDrawer.Execute(doc));
		}
	}
}
