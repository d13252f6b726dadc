extern alias docx;
using System;
using System.IO;
using M = docx::Module1;
using PAGEINFO = docx::_PAGEINFO;
using METADATA = docx::_METADATA;
using BITMAPHANDLE = docx::_BITMAPHANDLE;

// `docx FILE PAGE`: the file loader's part for a .docx: GetMetadata, GetDocxPageInfo (page count and size at
// 96 dpi), a 24-bit bitmap of that size, DrawDocxPage; prints the return codes, counts and size and the drawing
// trace (TOOLKIT_TRACE, default FILE.trace.txt). `docx sample FILE` writes the sample document (two pages,
// header, headings, numbered list, table, picture).
static class DocxExample
{
	public static unsafe int Run(string[] args)
	{
		if (FilterRun.WroteSample(args, DocxSample.Write))
			return 0;
		if (args.Length < 2) { Console.Error.WriteLine("usage: Examples.exe docx FILE PAGE | docx sample FILE"); return 2; }
		string file = Path.GetFullPath(args[0]);
		string trace = FilterRun.StartTrace(file);

		METADATA metadata = default(METADATA);
		PAGEINFO info = default(PAGEINFO);
		int rc;
		try
		{
			Console.WriteLine("GetMetadata: " + M.GetMetadata(&metadata, file) + ", title \"" + new string(metadata.Title) + "\", author \"" + new string(metadata.Author) + "\"");
		}
		catch (Exception e)
		{
			// GetMetadata lets the open's exception reach its caller: the loader reports it and stops.
			Console.WriteLine("GetMetadata: " + e.GetType().Name + ": " + e.Message);
			return 1;
		}
		fixed (char* name = file)
		{
			rc = M.GetDocxPageInfo(name, &info, 96);
			Console.WriteLine("GetDocxPageInfo: " + rc + ", pages " + info.nPageCount + ", " + info.nPageWidth + " x " + info.nPageHeight + " px");
			if (rc != 1) return 1;
			BITMAPHANDLE bitmap = default(BITMAPHANDLE);
			// 24 bits, BGR order (1), top-left view (1), 96 dpi.
			rc = M.L_CreateBitmap(&bitmap, (uint) sizeof(BITMAPHANDLE), 0U, (uint) info.nPageWidth, (uint) info.nPageHeight, 24U, 1U, null, 1U, null, 0U);
			if (rc != 1) { Console.WriteLine("L_CreateBitmap: " + rc); return 1; }
			bitmap.XResolution = bitmap.YResolution = 96;
			File.Delete(trace);
			rc = M.DrawDocxPage(name, &info, &bitmap, int.Parse(args[1]));
			Console.WriteLine("DrawDocxPage (page " + args[1] + "): " + rc + ", bitmap " + bitmap.Width + " x " + bitmap.Height);
			M.L_FreeBitmap(&bitmap);
		}
		FilterRun.PrintTrace(trace);
		return rc == 1 ? 0 : 1;
	}
}
