extern alias docxw;
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using W = docxw::Module1;
using POINT = docxw::tagPOINT;
using RECT = docxw::tagRECT;
using LOGPEN = docxw::tagLOGPEN;
using LOGBRUSH = docxw::tagLOGBRUSH;
using LOGFONTA = docxw::tagLOGFONTA;
using BITMAPHANDLE = docxw::_BITMAPHANDLE;

// `docx-write OUT.docx`: the document writer's part: it makes the empty package, opens it through the writer, sets
// the page (8.5 x 11 in at 96 dpi), draws two pages of shapes, text and an image, closes, and reads the file back.
static class DocxWriteExample
{
	public static unsafe int Run(string[] args)
	{
		if (args.Length < 1) { Console.Error.WriteLine("usage: Examples.exe docx-write OUT.docx"); return 2; }
		string path = Path.GetFullPath(args[0]);
		if (Environment.GetEnvironmentVariable("TEMP") == null)
			Environment.SetEnvironmentVariable("TEMP", Path.GetTempPath());

		int rc = Write(path, 2);
		Console.WriteLine("written: " + path + " (" + new FileInfo(path).Length + " bytes), rc " + rc);
		if (rc != 1) return 1;
		using (WordprocessingDocument doc = WordprocessingDocument.Open(path, false))
		{
			MainDocumentPart main = doc.MainDocumentPart;
			Body body = main.Document.Body;
			// The count of section properties is printed as the page count.
			Console.WriteLine("pages (section properties): " + body.Descendants<SectionProperties>().Count());
			// The writer puts each shape's w:pict in a run of a paragraph of its own; the SDK keeps the VML as unknown elements.
			foreach (var shapes in body.Descendants().Where(e => e.NamespaceUri == "urn:schemas-microsoft-com:vml" && e.LocalName != "stroke"
				&& e.LocalName != "fill").GroupBy(e => e.LocalName))
				Console.WriteLine("v:" + shapes.Key + " x" + shapes.Count() + ", first: " + string.Join(" ", shapes.First().GetAttributes()
					.Where(a => a.LocalName != "style").Select(a => a.LocalName + "=" + a.Value)));
			foreach (Paragraph p in body.Elements<Paragraph>().Where(p => p.Descendants<Text>().Any()))
				Console.WriteLine("text: " + string.Concat(p.Descendants<Text>().Select(t => t.Text)));
			foreach (ImagePart image in main.ImageParts)
				using (Stream data = image.GetStream())
					Console.WriteLine("image " + main.GetIdOfPart(image) + ": " + image.ContentType + ", " + data.Length + " bytes, JPEG marker "
						+ (data.ReadByte() == 0xFF && data.ReadByte() == 0xD8));
			Console.WriteLine("anchored drawings: " + body.Descendants<Drawing>().Count() + "; theme part: " + (main.ThemePart != null));
		}
		FilterRun.PrintTrace(Environment.GetEnvironmentVariable("TOOLKIT_TRACE"));
		return 0;
	}

	// Writes `pages` pages, each with every kind of shape, a line of text and an image; answers the first error or 1.
	internal static unsafe int Write(string path, int pages)
	{
		// The writer opens an existing package, so a file with only an empty main part is made and
		// closed first.
		using (WordprocessingDocument doc = WordprocessingDocument.Create(path, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
			doc.AddMainDocumentPart();

		void* h = null;
		IntPtr file = Marshal.StringToHGlobalAnsi(path);
		int rc = Check("DocXInteropWriterInit", W.DocXInteropWriterInit(&h, (sbyte*)file, null));
		// The ANSI copy of the path is freed as soon as the init call returns.
		Marshal.FreeHGlobal(file);
		if (rc != 1) return rc;

		// 816 x 1056 px is 8.5 x 11 in at 96 dpi. Margins of 96 px are 1 in, and the page colour
		// 0xFFFFFF is white.
		RECT page = new RECT { right = 816, bottom = 1056 }, margins = new RECT { left = 96, top = 96, right = 96, bottom = 96 };
		Check("DocXInteropSetPageProperties", W.DocXInteropSetPageProperties(h, &page, &margins, 0xFFFFFF, 96, 96));

		// The colours are GDI 0x00BBGGRR values, so 0x0000FF is red and 0x800000 dark blue. Pen
		// style 0 is solid and 1 dashed, brush style 2 is hatched, and hatch 4 is a cross.
		LOGPEN pen = new LOGPEN { lopnStyle = 0, lopnWidth = new POINT { x = 2 }, lopnColor = 0x0000FF };
		LOGPEN dashed = new LOGPEN { lopnStyle = 1, lopnWidth = new POINT { x = 1 }, lopnColor = 0x800000 };
		LOGBRUSH solid = new LOGBRUSH { lbStyle = 0, lbColor = 0x00C0FF };
		LOGBRUSH hatched = new LOGBRUSH { lbStyle = 2, lbColor = 0x008000, lbHatch = (UIntPtr)4 };
		LOGFONTA font = new LOGFONTA { lfHeight = 24, lfWeight = 700 };
		byte[] face = System.Text.Encoding.ASCII.GetBytes("Arial");
		// new zero-fills lfFaceName, so the five copied bytes are already NUL-terminated.
		for (int i = 0; i < face.Length; i++) font.lfFaceName[i] = (sbyte)face[i];
		BITMAPHANDLE bitmap = MakeBitmap(64, 48);

		// Only the image call's result goes into rc. The other calls are printed but never stop
		// the loop.
		for (int n = 0; n < pages && rc == 1; n++)
		{
			// Only the line moves between pages, by 20 px a page.
			int dy = n * 20;
			POINT a = new POINT { x = 100, y = 150 + dy }, b = new POINT { x = 700, y = 150 + dy };
			POINT c = new POINT { x = 100, y = 200 }, d = new POINT { x = 300, y = 320 }, center = new POINT { x = 500, y = 260 };
			POINT* poly = stackalloc POINT[] { new POINT { x = 100, y = 400 }, new POINT { x = 250, y = 360 }, new POINT { x = 300, y = 480 } };
			POINT* line = stackalloc POINT[] { new POINT { x = 400, y = 400 }, new POINT { x = 480, y = 460 }, new POINT { x = 560, y = 400 }, new POINT { x = 640, y = 460 } };
			POINT text = new POINT { x = 100, y = 100 };
			RECT target = new RECT { left = 500, top = 520, right = 128, bottom = 96 };
			char[] s = ("Page " + (n + 1) + " written through the entry functions").ToCharArray();

			Check("DocXInteropStartNewpage", W.DocXInteropStartNewpage(h));
			Check("DocXInteropWriterLine", W.DocXInteropWriterLine(h, &a, &b, &pen));
			Check("DocXInteropWriterRectangle", W.DocXInteropWriterRectangle(h, &c, &d, &dashed, n == 0 ? &solid : &hatched));
			Check("DocXInteropWriterEllipse", W.DocXInteropWriterEllipse(h, &center, 80, 50, &pen, &hatched));
			Check("DocXInteropWriterPolygon", W.DocXInteropWriterPolygon(h, poly, 3, &pen, &solid));
			Check("DocXInteropWriterPolyline", W.DocXInteropWriterPolyline(h, line, 4, &dashed));
			Check("DocXInteropWriterArc", W.DocXInteropWriterArc(h, &center, 120, 0, 90, &pen));
			fixed (char* ps = s)
			{
				// The writer gets a NUL-terminated copy, because a char[] carries no terminator.
				char* z = stackalloc char[s.Length + 1];
				for (int i = 0; i < s.Length; i++) z[i] = ps[i];
				z[s.Length] = '\0';
				Check("DocXInteropWriterText", W.DocXInteropWriterText(h, z, &text, &font, &pen, null));
			}
			rc = Check("DocXInteropWriterImage", W.DocXInteropWriterImage(h, &bitmap, &target, 0));
		}
		// The one bitmap serves every page and is freed after the last one.
		Marshal.FreeHGlobal((IntPtr)bitmap.Addr);
		int close = Check("DocXInteropWriterClose", W.DocXInteropWriterClose(h));
		// A failed page's code wins over the close's code.
		return rc != 1 ? rc : close;
	}

	// The host's bitmap: 24 bits per pixel, BGR, top-left, a blue-to-red gradient.
	static unsafe BITMAPHANDLE MakeBitmap(int width, int height)
	{
		BITMAPHANDLE b = new BITMAPHANDLE
		{
			uStructSize = (uint)sizeof(BITMAPHANDLE), Width = width, Height = height, BitsPerPixel = 24,
			BytesPerLine = (width * 3 + 3) & ~3, XResolution = 96, YResolution = 96, ViewPerspective = 1, Order = 1,
		};
		b.Size = (ulong)(b.BytesPerLine * height);
		b.Addr = (byte*)Marshal.AllocHGlobal(b.BytesPerLine * height);
		for (int y = 0; y < height; y++)
			for (int x = 0; x < width; x++)
			{
				byte* p = b.Addr + y * b.BytesPerLine + x * 3;
				// The bytes are in BGR order. Blue fades and red grows left to right, and green
				// grows from top to bottom.
				p[0] = (byte)(255 - x * 255 / width); p[1] = (byte)(y * 255 / height); p[2] = (byte)(x * 255 / width);
			}
		return b;
	}

	static int Check(string name, int rc)
	{
		Console.WriteLine(name + ": " + rc);
		return rc;
	}
}
