/*
 * Calls Module1 of the pptx-aliased assembly directly, passing pointers to its option, bitmap and
 * brush structs. The sample deck is written once, on first use, and every test reads it.
 * Loader-level tests use the exported entry points. The colour, placeholder and fill tests first
 * build a Pptx with Open and then call the internal parsers. Results are checked through returned
 * codes, struct fields, or pixels read back from the bitmap.
 */
extern alias pptx;
using System;
using System.IO;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Packaging;
using Xunit;
using M = pptx::Module1;
using BITMAPHANDLE = pptx::_BITMAPHANDLE;
using Shape = DocumentFormat.OpenXml.Presentation.Shape;
using ShapeProperties = DocumentFormat.OpenXml.Presentation.ShapeProperties;

// The .pptx filter on the sample deck (examples/PptxSample.cs): the loader's four calls, then colours,
// placeholder sizes and fills. The native stand-in's DCs and trace are process-wide: the shared collection.
[Collection("TOOLKIT_TRACE")]
public unsafe class PptxTests
{
	/// <summary>
	/// Lazy writes the deck once per process on first access; the GUID in the name keeps concurrent
	/// runs from sharing a file.
	/// </summary>
	static readonly Lazy<string> Sample = new Lazy<string>(() =>
	{
		string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "pptx-tests-" + Guid.NewGuid().ToString("N") + ".pptx");
		PptxSample.Write(path);
		return path;
	});

	/// <summary>
	/// Page numbers start at 1, so Options(2) asks for a page the one-slide deck lacks.
	/// </summary>
	static pptx::_PPTXOPTIONS Options(int page) => new pptx::_PPTXOPTIONS { nPageNumber = page, nXResolution = 96, nYResolution = 96 };

	// A Pptx on the sample's first slide, as GetPptxImage sets it up, with its placeholders collected.
	static pptx::Pptx Open()
	{
		// The package is opened read-only; each test that calls Open closes it at the end.
		pptx::Pptx p = new pptx::Pptx { PptxDoc = PresentationDocument.Open(Sample.Value, false) };
		p.Options.uXResolution = p.Options.uYResolution = 96;
		PresentationPart pres = p.PptxDoc.PresentationPart;
		// The casts fix which relationship ids the sample must give the first slide and the
		// master.
		p.MyPptxSlide.PptxSlidePart = (SlidePart) pres.GetPartById("rId2");
		p.MyPptxSlide.PptxSlideMasterPart = (SlideMasterPart) pres.GetPartById("rId1");
		// 960 x 720 is the slide at 96 dpi: GetFileInfo reports 1920 wide at 192 dpi and 720 tall
		// at 96, which is 10 x 7.5 inches.
		p.MyPptxSlide.nWidth = 960;
		p.MyPptxSlide.nHeight = 720;
		M.FillSlidePlaceholders(p, p.MyPptxSlide);
		return p;
	}

	[Fact]
	public void IsPptxFile_AcceptsADeckAndRejectsOtherFiles()
	{
		string text = System.IO.Path.GetTempFileName();
		File.WriteAllText(text, "not a package");
		// fixed pins both strings so their char pointers stay valid for the calls.
		fixed (char* deck = Sample.Value, other = text)
		{
			Assert.Equal(1, M.IsPptxFile(deck));
			Assert.Equal(0, M.IsPptxFile(other));
		}
		File.Delete(text);
	}

	[Fact]
	public void GetFileInfo_ReportsPagesAndPixelSize()
	{
		pptx::_PPTXOPTIONS options = Options(1);
		// Only the horizontal resolution is doubled, so the width doubles to 1920 while the height
		// stays 720.
		options.nXResolution = 192;
		int width, height, pages, bits;
		fixed (char* deck = Sample.Value)
			Assert.Equal(1, M.GetFileInfo(null, deck, &options, &width, &height, &pages, &bits));
		Assert.Equal(new[] { 1920, 720, 1, 24 }, new[] { width, height, pages, bits });
	}

	[Fact]
	public void GetPptxImage_DrawsTheSlideAndRejectsAMissingPage()
	{
		pptx::_PPTXOPTIONS options = Options(1), missing = Options(2);
		BITMAPHANDLE bitmap = default(BITMAPHANDLE);
		// The caller creates the 960 x 720, 24-bit bitmap, and GetPptxImage draws into it.
		Assert.Equal(1, M.L_CreateBitmap(&bitmap, (uint) sizeof(BITMAPHANDLE), 0U, 960U, 720U, 24U, 1U, null, 1U, null, 0U));
		fixed (char* deck = Sample.Value)
		{
			Assert.Equal(1, M.GetPptxImage(null, deck, &options, &bitmap, 0));
			// Page 2 does not exist in the deck, and the call returns -9 rather than 1.
			Assert.Equal(-9, M.GetPptxImage(null, deck, &missing, &bitmap, 0));
		}
		// B, G, R bytes: background, the accent2 rectangle, the 4-pixel line, the picture's left (green) half.
		byte* bits = bitmap.Addr;
		int stride = bitmap.BytesPerLine;
		// The pixel at (x, y) starts at y * stride + x * 3, with blue in the low byte, so results
		// read as 0xRRGGBB. Rows are indexed by BytesPerLine rather than width * 3 in case rows
		// are padded.
		Func<int, int, int> pixel = (x, y) => bits[y * stride + x * 3] | bits[y * stride + x * 3 + 1] << 8 | bits[y * stride + x * 3 + 2] << 16;
		Assert.Equal(0xFFFFFF, pixel(20, 700));
		Assert.Equal(0xC0504D, pixel(720, 300));
		Assert.Equal(0x0070C0, pixel(300, 480));
		Assert.Equal(0x008000, pixel(600, 500));
		M.L_FreeBitmap(&bitmap);
	}

	[Fact]
	public void FreePptxResources_DeletesOnlyTemporaryFiles()
	{
		string path = System.IO.Path.GetTempFileName();
		pptx::_MYFLTDATA data = default(pptx::_MYFLTDATA);
		// The default struct has a zeroed name buffer, so copying the characters leaves the name
		// terminated.
		for (int i = 0; i < path.Length; i++) data.szFileName[i] = path[i];
		// With bTempFile zero the call succeeds and keeps the file; with it set the file is
		// deleted; a null pointer also returns 1.
		Assert.Equal(1, M.FreePptxResources(&data));
		Assert.True(File.Exists(path));
		data.bTempFile = 1;
		Assert.Equal(1, M.FreePptxResources(&data));
		Assert.False(File.Exists(path));
		Assert.Equal(1, M.FreePptxResources(null));
	}

	[Fact]
	public void Colors_HexIsSwappedToBgrAndSchemeNamesGoThroughTheMasterAndTheme()
	{
		pptx::Pptx p = Open();
		pptx::_MYPPTXBRUSH brush = default(pptx::_MYPPTXBRUSH);
		// Hex FF8000 comes back as 0x0080FF: the red and blue bytes trade places in clColor.
		M.ParseSolidFill(p, new SolidFill(new RgbColorModelHex { Val = "FF8000" }), &brush);
		Assert.Equal(0x0080FFU, brush.clColor);
		// tx1 -> dk1 (system window text, last colour 000000); accent1 4F81BD; lumMod 50% halves the lightness.
		M.ParseSolidFill(p, new SolidFill(new SchemeColor { Val = SchemeColorValues.Text1 }), &brush);
		Assert.Equal(0U, brush.clColor);
		M.ParseSolidFill(p, new SolidFill(new SchemeColor { Val = SchemeColorValues.Accent1 }), &brush);
		Assert.Equal(0xBD814FU, brush.clColor);
		M.ParseSolidFill(p, new SolidFill(new SchemeColor(new LuminanceModulation { Val = 50000 }) { Val = SchemeColorValues.Background1 }), &brush);
		Assert.Equal(0x7F7F7FU, brush.clColor);
		// Hue 0 at full saturation and half lightness is pure red, which in this byte order is
		// 0x0000FF.
		Assert.Equal(0x0000FFU, M.FromHSLA(0, 255, 127.5, 1));
		p.PptxDoc.Close();
	}

	[Fact]
	public void PlaceholderSizes_ComeFromTheMasterOrFallBackToSlideFractions()
	{
		pptx::Pptx p = Open();
		pptx::_MYSHAPE shape = default(pptx::_MYSHAPE);
		// GetPlaceholderDefaultSize reads the placeholder type from p.CurrentPlaceholder, so
		// setting the type is all the input it needs.
		p.CurrentPlaceholder = new DocumentFormat.OpenXml.Presentation.PlaceholderShape { Type = DocumentFormat.OpenXml.Presentation.PlaceholderValues.Title };
		M.GetPlaceholderDefaultSize(p, &shape);
		// As fractions of the 960 x 720 slide, the title is 5% from the left, 4% from the top, 90%
		// wide and one sixth tall; Top is rounded because it is not a whole number.
		Assert.Equal(new[] { 48.0, 28.8, 864.0, 120.0 }, new[] { shape.rc.Left, Math.Round(shape.rc.Top, 1), shape.rc.Width, shape.rc.Height });
		p.CurrentPlaceholder.Type = DocumentFormat.OpenXml.Presentation.PlaceholderValues.SubTitle;
		M.GetPlaceholderDefaultSize(p, &shape);
		// As fractions of the slide, the subtitle is 15% from the left, 56% from the top, 70% wide
		// and 26% tall.
		Assert.Equal(new[] { 144.0, 403.2, 672.0, 187.2 }, new[] { shape.rc.Left, Math.Round(shape.rc.Top, 1), shape.rc.Width, Math.Round(shape.rc.Height, 1) });
		p.PptxDoc.Close();
	}

	[Fact]
	public void Fills_NoFillPatternAndStyleReference()
	{
		pptx::Pptx p = Open();
		// Each call starts from a zeroed brush and a new Shape holding the given properties, plus
		// the style when one is given.
		Func<ShapeProperties, DocumentFormat.OpenXml.Presentation.ShapeStyle, pptx::_MYPPTXBRUSH> fill = (spPr, style) =>
		{
			pptx::_MYPPTXBRUSH brush = default(pptx::_MYPPTXBRUSH);
			Shape shape = new Shape(spPr);
			if (style != null) shape.Append(style);
			M.ShapeFillToBrush(p, shape, &brush, null);
			return brush;
		};
		Assert.Equal(1U, fill(new ShapeProperties(new NoFill()), null).nStyle);
		pptx::_MYPPTXBRUSH pattern = fill(new ShapeProperties(new PatternFill(new ForegroundColor(new RgbColorModelHex { Val = "0000FF" }),
			new BackgroundColor(new RgbColorModelHex { Val = "FFFFFF" })) { Preset = PresetPatternValues.DarkVertical }), null);
		// Foreground 0000FF is byte-swapped to 0xFF0000, the white background passes through
		// unchanged, and DarkVertical gives nHatch 1.
		Assert.Equal(new[] { 2U, 0xFF0000U, 1U, 0xFFFFFFU }, new[] { pattern.nStyle, pattern.clColor, (uint) pattern.nHatch, pattern.clBackColor });
		DocumentFormat.OpenXml.Presentation.ShapeStyle style = new DocumentFormat.OpenXml.Presentation.ShapeStyle(new LineReference { Index = 0 },
			new FillReference(new SchemeColor { Val = SchemeColorValues.Accent2 }) { Index = 1 }, new EffectReference { Index = 0 }, new FontReference { Index = FontCollectionIndexValues.Minor });
		// With no fill in the shape properties, the colour comes from the style's FillReference.
		// Accent2 gives 0x4D50C0, the byte-swapped form of the 0xC0504D rectangle read back from
		// the bitmap, and bFromStyle is set.
		pptx::_MYPPTXBRUSH styled = fill(new ShapeProperties(), style);
		Assert.Equal(new[] { 0U, 0x4D50C0U, 1U }, new[] { styled.nStyle, styled.clColor, (uint) styled.bFromStyle });
		p.PptxDoc.Close();
	}
}
