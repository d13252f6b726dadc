extern alias xlsx;
using System;
using System.IO;
using System.Runtime.InteropServices;
using M = xlsx::Module1;
using XLSXOPTIONS = xlsx::_XLSXOPTIONS;
using METADATA = xlsx::_METADATA;
using BITMAPHANDLE = xlsx::_BITMAPHANDLE;

// `xlsx FILE PAGE [WxH]`: the file loader's part for a .xlsx: IsXlsxFile (not a workbook: exit 1), GetMetadata, the
// options block (page, 96 dpi; with WxH, multi-page mode: uFlags 2 and pages W x H inches), GetFileInfo, a 24-bit
// bitmap of the size it reports, GetXlsxImage; prints the return codes, metadata, page count and size, and the drawing
// trace (TOOLKIT_TRACE, default FILE.trace.txt).
// `xlsx sample FILE` writes the sample workbook (XlsxSample.cs).
static class XlsxExample
{
	public static unsafe int Run(string[] args)
	{
		if (FilterRun.WroteSample(args, XlsxSample.Write))
			return 0;
		if (args.Length < 2) { Console.Error.WriteLine("usage: Examples.exe xlsx FILE PAGE [WxH] | xlsx sample FILE"); return 2; }
		string file = Path.GetFullPath(args[0]);
		string trace = FilterRun.StartTrace(file);

		METADATA metadata = default(METADATA);
		XLSXOPTIONS options = new XLSXOPTIONS { uStructSize = sizeof(XLSXOPTIONS), uPageNumber = int.Parse(args[1]), uXResolution = 96, uYResolution = 96 };
		if (args.Length > 2)
		{
			string[] size = args[2].Split('x');
			options.uFlags = 2;
			options.dPageWidth = double.Parse(size[0], System.Globalization.CultureInfo.InvariantCulture);
			options.dPageHeight = double.Parse(size[1], System.Globalization.CultureInfo.InvariantCulture);
		}
		int width, height, pages, rc;
		fixed (char* name = file)
		{
			int isXlsx = M.IsXlsxFile(name);
			Console.WriteLine("IsXlsxFile: " + isXlsx);
			if (isXlsx != 1) return 1;
			Console.WriteLine("GetMetadata: " + M.GetMetadata(&metadata, file));
			Console.WriteLine("  title \"" + new string(metadata.szTitle) + "\", subject \"" + new string(metadata.szSubject) + "\", author \""
				+ new string(metadata.szAuthor) + "\", keywords \"" + new string(metadata.szKeywords) + "\"");
			rc = M.GetFileInfo(name, &options, &width, &height, &pages);
			Console.WriteLine("GetFileInfo: " + rc + ", pages " + pages + ", " + width + " x " + height + " px");
			if (rc != 1) return 1;
			// The loader's bitmap: 24 bits, BGR order (1), top-left view (1).
			BITMAPHANDLE bitmap = new BITMAPHANDLE { uStructSize = (uint)sizeof(BITMAPHANDLE), Width = width, Height = height, BitsPerPixel = 24,
				BytesPerLine = (width * 3 + 3) / 4 * 4, XResolution = 96, YResolution = 96, ViewPerspective = 1, Order = 1 };
			bitmap.Size = (ulong)((long)bitmap.BytesPerLine * height);
			bitmap.Addr = (byte*)Marshal.AllocHGlobal((IntPtr)(long)bitmap.Size);
			rc = M.GetXlsxImage(name, &options, &bitmap);
			Console.WriteLine("GetXlsxImage (page " + options.uPageNumber + "): " + rc);
			Marshal.FreeHGlobal((IntPtr)bitmap.Addr);
		}
		FilterRun.PrintTrace(trace);
		return rc == 1 ? 0 : 1;
	}
}
