/*
 * Writes a WordprocessingML package with the Open XML SDK: it sets core properties, then adds
 * styles, numbering, a header and a PNG image part before building the body, because the body's
 * paragraphs and section properties refer to those by style id, numbering id and relationship id.
 * Small helpers build styled paragraphs, list items and the table, and the picture is drawn with
 * System.Drawing. Leaving the using block saves and closes the package.
 */
using System.IO;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;

// The sample document of the `docx` example (and the .docx filter's tests): two Letter pages with a header
// (text and PAGE field), headings, a numbered list that goes on over the page break, a bordered table with a
// bold first row and an inline picture.
static class DocxSample
{
	public static void Write(string path)
	{
		using (WordprocessingDocument doc = WordprocessingDocument.Create(path, WordprocessingDocumentType.Document))
		{
			doc.PackageProperties.Title = "Quarterly report";
			doc.PackageProperties.Creator = "Sample writer";
			MainDocumentPart main = doc.AddMainDocumentPart();
			main.AddNewPart<StyleDefinitionsPart>().Styles = new Styles(
				new DocDefaults(
					new RunPropertiesDefault(new RunPropertiesBaseStyle(new RunFonts { Ascii = "Arial", HighAnsi = "Arial" }, new FontSize { Val = "22" })),
					new ParagraphPropertiesDefault(new ParagraphPropertiesBaseStyle(new SpacingBetweenLines { After = "120", Line = "240", LineRule = LineSpacingRuleValues.Auto }))),
				Heading("Heading1", "heading 1", "32", "240"),
				Heading("Heading2", "heading 2", "26", "200"));
			// One abstract numbering with a decimal level 0 shown as "%1.", indented 720 twips
			// with a 360-twip hanging indent; every Item paragraph points to instance 1 at level
			// 0, so the count goes on across the page break.
			main.AddNewPart<NumberingDefinitionsPart>().Numbering = new Numbering(
				new AbstractNum(
					new MultiLevelType { Val = MultiLevelValues.HybridMultilevel },
					new Level(new StartNumberingValue { Val = 1 }, new NumberingFormat { Val = NumberFormatValues.Decimal }, new LevelText { Val = "%1." },
						new PreviousParagraphProperties(new Indentation { Left = "720", Hanging = "360" })) { LevelIndex = 0 }) { AbstractNumberId = 1 },
				new NumberingInstance(new AbstractNumId { Val = 1 }) { NumberID = 1 });
			HeaderPart header = main.AddNewPart<HeaderPart>();
			// The PAGE simple field holds "1" in its run as its cached result.
			header.Header = new Header(new Paragraph(
				new ParagraphProperties(new Justification { Val = JustificationValues.Right }),
				new Run(new Text("Sample header, page ") { Space = SpaceProcessingModeValues.Preserve }),
				new SimpleField(new Run(new Text("1"))) { Instruction = " PAGE " }));
			// The image part is added before the body so its relationship id can go into the
			// blip's Embed.
			ImagePart image = main.AddImagePart(ImagePartType.Png);
			byte[] png = Png();
			using (Stream stream = image.GetStream(FileMode.Create))
				stream.Write(png, 0, png.Length);

			// Extents are in EMUs, 914400 per inch, so 1828800 x 1371600 is 2 x 1.5 inches in both
			// the inline extent and the shape transform. The section properties come last: 12240 x
			// 15840 twips is 8.5 x 11 inches, with 1-inch margins and a half-inch header and
			// footer distance.
			Body body = new Body(
				Para("Heading1", "Quarterly report"),
				Para(null, "This document was written by the sample program of the docx example. Its text is long enough to run over several lines, so the layout has to break it at the right margin and the drawing has to follow the lines it made."),
				Para("Heading2", "Tasks"),
				Item("Collect the figures"),
				Item("Check the totals"),
				Item("Send the report"),
				BorderedTable(),
				new Paragraph(new Run(new Drawing(new DW.Inline(
					new DW.Extent { Cx = 1828800L, Cy = 1371600L },
					new DW.DocProperties { Id = 1U, Name = "Chart" },
					new A.Graphic(new A.GraphicData(new PIC.Picture(
						new PIC.NonVisualPictureProperties(new PIC.NonVisualDrawingProperties { Id = 0U, Name = "chart.png" }, new PIC.NonVisualPictureDrawingProperties()),
						new PIC.BlipFill(new A.Blip { Embed = main.GetIdOfPart(image) }, new A.Stretch(new A.FillRectangle())),
						new PIC.ShapeProperties(new A.Transform2D(new A.Offset { X = 0L, Y = 0L }, new A.Extents { Cx = 1828800L, Cy = 1371600L }),
							new A.PresetGeometry { Preset = A.ShapeTypeValues.Rectangle }))) { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" }))))),
				new Paragraph(new Run(new Break { Type = BreakValues.Page })),
				Para("Heading1", "Second page"),
				Para(null, "The list goes on after the page break."),
				Item("Archive the report"),
				new SectionProperties(
					new HeaderReference { Type = HeaderFooterValues.Default, Id = main.GetIdOfPart(header) },
					new PageSize { Width = 12240U, Height = 15840U },
					new PageMargin { Top = 1440, Bottom = 1440, Left = 1440U, Right = 1440U, Header = 720U, Footer = 720U }));
			// The finished body is attached to the main part last.
			main.Document = new Document(body);
		}
	}

	/// <summary>
	/// Keep with next, space before in twentieths of a point and bold at the given half-point size
	/// (32 is 16 pt, 26 is 13 pt).
	/// </summary>
	static Style Heading(string id, string name, string size, string before)
	{
		return new Style(new StyleName { Val = name }, new BasedOn { Val = "Normal" },
			new StyleParagraphProperties(new KeepNext(), new SpacingBetweenLines { Before = before, After = "120" }),
			new StyleRunProperties(new Bold(), new FontSize { Val = size })) { Type = StyleValues.Paragraph, StyleId = id };
	}

	/// <summary>
	/// A null style leaves the default paragraph properties; otherwise the properties are prepended
	/// because they must come before the run.
	/// </summary>
	static Paragraph Para(string style, string text)
	{
		Paragraph p = new Paragraph(new Run(new Text(text)));
		if (style != null)
			p.PrependChild(new ParagraphProperties(new ParagraphStyleId { Val = style }));
		return p;
	}

	/// <summary>
	/// A list item: level 0 of numbering instance 1.
	/// </summary>
	static Paragraph Item(string text)
	{
		return new Paragraph(new ParagraphProperties(new NumberingProperties(new NumberingLevelReference { Val = 0 }, new NumberingId { Val = 1 })),
			new Run(new Text(text)));
	}

	/// <summary>
	/// A width of 5000 in pct units is fiftieths of a percent, so 100%; border Size is in eighths
	/// of a point (8 is 1 pt outside, 4 is half a point inside). Three 3120-twip columns fill the
	/// 9360 twips left by 12240 minus two 1440 margins.
	/// </summary>
	static Table BorderedTable()
	{
		Table table = new Table(new TableProperties(
			new TableWidth { Width = "5000", Type = TableWidthUnitValues.Pct },
			new TableBorders(
				new TopBorder { Val = BorderValues.Single, Size = 8U, Color = "000000" },
				new LeftBorder { Val = BorderValues.Single, Size = 8U, Color = "000000" },
				new BottomBorder { Val = BorderValues.Single, Size = 8U, Color = "000000" },
				new RightBorder { Val = BorderValues.Single, Size = 8U, Color = "000000" },
				new InsideHorizontalBorder { Val = BorderValues.Single, Size = 4U, Color = "808080" },
				new InsideVerticalBorder { Val = BorderValues.Single, Size = 4U, Color = "808080" })),
			new TableGrid(new GridColumn { Width = "3120" }, new GridColumn { Width = "3120" }, new GridColumn { Width = "3120" }));
		string[][] rows = { new[] { "Quarter", "Sales", "Costs" }, new[] { "Q1", "120", "80" }, new[] { "Q2", "150", "95" } };
		for (int r = 0; r < rows.Length; r++)
		{
			TableRow row = new TableRow();
			foreach (string text in rows[r])
			{
				Run run = new Run(new Text(text));
				// Only the first row's runs are bold, making it the heading row; the run
				// properties are prepended so they come before the text.
				if (r == 0)
					run.PrependChild(new RunProperties(new Bold()));
				row.Append(new TableCell(new TableCellProperties(new TableCellWidth { Width = "3120", Type = TableWidthUnitValues.Dxa }), new Paragraph(run)));
			}
			table.Append(row);
		}
		return table;
	}

	// A 64 x 48 picture: blue with a yellow bar.
	static byte[] Png()
	{
		using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(64, 48))
		using (MemoryStream memory = new MemoryStream())
		{
			// Rows 21 through 27 form the 7-pixel yellow bar; every other pixel is steel blue.
			for (int y = 0; y < 48; y++)
				for (int x = 0; x < 64; x++)
					bitmap.SetPixel(x, y, y > 20 && y < 28 ? System.Drawing.Color.Yellow : System.Drawing.Color.SteelBlue);
			// Saved as PNG to match the image part's Png type.
			bitmap.Save(memory, System.Drawing.Imaging.ImageFormat.Png);
			return memory.ToArray();
		}
	}
}
