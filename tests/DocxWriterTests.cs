/*
 * Tests drive the writer module's exported functions, reached through the docxw alias, the way a
 * host would. Each test makes an empty package with the Open XML SDK, opens it through the writer,
 * sets the page, starts a page, draws, and closes. It then reopens the file with the SDK and
 * checks the XML it finds. Every call expects 1 for success, and each one after Init takes the
 * handle that Init filled in. The file is read back only after Close.
 */
extern alias docxw;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Xunit;
using W = docxw::Module1;
using POINT = docxw::tagPOINT;
using RECT = docxw::tagRECT;
using LOGPEN = docxw::tagLOGPEN;
using LOGBRUSH = docxw::tagLOGBRUSH;
using LOGFONTA = docxw::tagLOGFONTA;

public class DocxWriterTests
{
	/// <summary>
	/// Copies the path into unmanaged memory as a null-terminated ANSI string for the writer's
	/// sbyte* parameter. The finally block frees it whether Init succeeds, fails or throws, so the
	/// buffer is valid only during the call. Returns the writer's status unchanged: 1 on success,
	/// or an error code such as -1490.
	/// </summary>
	static unsafe int Init(string path, void** h)
	{
		System.IntPtr file = Marshal.StringToHGlobalAnsi(path);
		try { return W.DocXInteropWriterInit(h, (sbyte*)file, null); }
		finally { Marshal.FreeHGlobal(file); }
	}

	// The host's part: makes the empty package in %TEMP%, then opens it through the writer.
	static unsafe string Create(string name, void** h)
	{
		// The package gets only a main document part and no theme. The using block closes it, so
		// the file is on disk before the writer opens it.
		string path = Path.Combine(Path.GetTempPath(), name);
		using (WordprocessingDocument doc = WordprocessingDocument.Create(path, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
			doc.AddMainDocumentPart();
		Assert.Equal(1, Init(path, h));
		return path;
	}

	[Fact]
	public unsafe void WritesAPageThatOpensAgainWithItsContent()
	{
		void* h = null;
		string path = Create("docxwriter-test.docx", &h);
		// 816 x 1056 px is 8.5 x 11 in at the 96 dpi passed below, with 1 in margins on every
		// side.
		RECT page = new RECT { right = 816, bottom = 1056 }, margins = new RECT { left = 96, top = 96, right = 96, bottom = 96 };
		POINT a = new POINT { x = 96, y = 200 }, b = new POINT { x = 288, y = 392 }, at = new POINT { x = 96, y = 96 };
		LOGPEN pen = new LOGPEN { lopnWidth = new POINT { x = 2 }, lopnColor = 0x0000FF };
		LOGBRUSH hatched = new LOGBRUSH { lbStyle = 2, lbColor = 0x00FF00, lbHatch = (System.UIntPtr)5 };
		LOGFONTA font = new LOGFONTA { lfHeight = 32 };
		// The last three arguments are the page colour and the horizontal and vertical dpi. The
		// second test passes 100 and 50 so the two axes give different results.
		Assert.Equal(1, W.DocXInteropSetPageProperties(h, &page, &margins, 0xFFFFFF, 96, 96));
		Assert.Equal(1, W.DocXInteropStartNewpage(h));
		Assert.Equal(1, W.DocXInteropWriterRectangle(h, &a, &b, &pen, &hatched));
		// The writer takes a wide-char pointer and stops at the explicit terminator, which never
		// shows up in the Text elements. fixed pins the string while the call runs.
		fixed (char* text = "Hello\0")
			Assert.Equal(1, W.DocXInteropWriterText(h, text, &at, &font, &pen, null));
		Assert.Equal(1, W.DocXInteropWriterClose(h));

		using (WordprocessingDocument doc = WordprocessingDocument.Open(path, false))
		{
			Body body = doc.MainDocumentPart.Document.Body;
			Assert.Equal("Hello", string.Concat(body.Descendants<Text>().Select(t => t.Text)));
			// 1 inch at 96 dpi is 72 pt; the hatch style gets the first pattern id.
			var rect = body.Descendants().Single(e => e.LocalName == "rect");
			// margin-left is 96 px, which is 72 pt, even though the page margin is also 96 px. So
			// shape positions are measured from the page edge and are not shifted by the margins.
			Assert.Contains("margin-left:72pt;margin-top:150pt;width:144pt;height:144pt", rect.GetAttributes().Single(x => x.LocalName == "style").Value);
			Assert.Equal("h.1", rect.Descendants().Single(e => e.LocalName == "fill").GetAttributes().Single(x => x.LocalName == "title").Value);
			// The page width gets 10 px more than the host's rectangle: 826 px at 96 dpi is 12390 twips.
			Assert.Equal(12390, (int)body.Elements<SectionProperties>().Single().GetFirstChild<PageSize>().Width.Value);
			// Create added no theme part, so finding one here shows that the writer added it.
			Assert.NotNull(doc.MainDocumentPart.ThemePart);
		}
	}

	[Fact]
	public unsafe void ShapesSitInRunsAtTheirPlaceAndFontSizesAreWholeHalfPoints()
	{
		void* h = null;
		string path = Create("docxwriter-shapes-test.docx", &h);
		// All margins are zero, so page coordinates and shape positions coincide.
		RECT page = new RECT { right = 850, bottom = 550 }, margins = new RECT();
		POINT a = new POINT { x = 100, y = 300 }, b = new POINT { x = 200, y = 400 }, center = new POINT { x = 40, y = 40 }, at = new POINT { x = 0, y = 0 };
		LOGFONTA font = new LOGFONTA { lfHeight = -20 };
		Assert.Equal(1, W.DocXInteropSetPageProperties(h, &page, &margins, 0xFFFFFF, 100, 50));
		Assert.Equal(1, W.DocXInteropStartNewpage(h));
		// A null pen and a null brush still produce a shape. The rectangle, the arc and the line
		// below are the three pictures counted later.
		Assert.Equal(1, W.DocXInteropWriterRectangle(h, &a, &b, null, null));
		// With centre (40, 40) and 60 as the radius, the arc's box begins at -20 px on both axes.
		Assert.Equal(1, W.DocXInteropWriterArc(h, &center, 60, 0, 90, null));
		Assert.Equal(1, W.DocXInteropWriterLine(h, &a, &b, null));
		fixed (char* text = "Hi\0")
			Assert.Equal(1, W.DocXInteropWriterText(h, text, &at, &font, null, null));
		Assert.Equal(1, W.DocXInteropWriterClose(h));

		using (WordprocessingDocument doc = WordprocessingDocument.Open(path, false))
		{
			Body body = doc.MainDocumentPart.Document.Body;
			// Every shape must sit in a Picture whose parent is a Run inside a Paragraph, not
			// loose in the body.
			Assert.Equal(3, body.Descendants<Picture>().Count(p => p.Parent is Run && p.Parent.Parent is Paragraph));
			// Returns the style of the one element with that VML local name; Single fails if the
			// writer emits it more or less than once. The arc's -20 px is -14.4 pt across at 100
			// dpi and -28.8 pt down at 50 dpi, so the patterns accept truncation or rounding. The
			// font size, though, expects 29: 28.8 half-points are rounded, and the conversion uses
			// 100 dpi, not 50.
			string Style(string shape) => body.Descendants().Single(e => e.LocalName == shape).GetAttributes().Single(x => x.LocalName == "style").Value;
			// y = 300 px at 50 dpi is 432 pt; x = 100 px at 100 dpi is 72 pt.
			Assert.Contains("margin-left:72pt;margin-top:432pt;", Style("rect"));
			// The arc's box starts 20 px before the page's left and top edges.
			Assert.Matches("margin-left:-1[34]pt;margin-top:-2[89]pt;", Style("arc"));
			// -20 px at 100 dpi: 14.4 pt, 28.8 half-points.
			Assert.Equal("29", body.Descendants<FontSize>().Single().Val.Value);
		}
	}

	[Fact]
	public unsafe void OpeningAMissingFileGivesTheOpenError()
	{
		void* h = null;
		// A file in a directory that does not exist must give -1490 and leave the handle null.
		Assert.Equal(-1490, Init(Path.Combine(Path.GetTempPath(), "no-such-dir", "missing.docx"), &h));
		Assert.True(h == null);
	}
}
