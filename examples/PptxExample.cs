extern alias pptx;
using System;
using System.Drawing.Imaging;
using System.IO;
using M = pptx::Module1;
using PPTXOPTIONS = pptx::_PPTXOPTIONS;
using BITMAPHANDLE = pptx::_BITMAPHANDLE;

// `pptx FILE PAGE OUT.png`: the file loader's part for a .pptx: the options block (page, 96 dpi), IsPptxFile,
// GetFileInfo, a 24-bit bitmap of the size it reports, GetPptxImage; prints the return codes, page count and size,
// saves the bitmap as OUT and prints the drawing trace (TOOLKIT_TRACE, default OUT.trace.txt).
// `pptx sample FILE` writes the sample deck (title, text box, filled shape, line, picture).
static class PptxExample
{
	public static unsafe int Run(string[] args)
	{
		if (FilterRun.WroteSample(args, PptxSample.Write))
			return 0;
		if (args.Length < 3) { Console.Error.WriteLine("usage: Examples.exe pptx FILE PAGE OUT.png | pptx sample FILE"); return 2; }
		string file = Path.GetFullPath(args[0]), outFile = Path.GetFullPath(args[2]);
		string trace = FilterRun.StartTrace(outFile);

		PPTXOPTIONS options = new PPTXOPTIONS { nPageNumber = int.Parse(args[1]), nXResolution = 96, nYResolution = 96 };
		int width, height, pages, bits, rc;
		fixed (char* name = file)
		{
			Console.WriteLine("IsPptxFile: " + M.IsPptxFile(name));
			rc = M.GetFileInfo(null, name, &options, &width, &height, &pages, &bits);
			Console.WriteLine("GetFileInfo: " + rc + ", pages " + pages + ", " + width + " x " + height + " px, " + bits + " bpp");
			if (rc != 1) return 1;
			BITMAPHANDLE bitmap = default(BITMAPHANDLE);
			// 24 bits, BGR order (1), top-left view (1).
			rc = M.L_CreateBitmap(&bitmap, (uint) sizeof(BITMAPHANDLE), 0U, (uint) width, (uint) height, 24U, 1U, null, 1U, null, 0U);
			if (rc != 1) { Console.WriteLine("L_CreateBitmap: " + rc); return 1; }
			rc = M.GetPptxImage(null, name, &options, &bitmap, 0);
			Console.WriteLine("GetPptxImage (page " + options.nPageNumber + "): " + rc);
			if (rc == 1)
			{
				// libgdiplus keeps 24-bit images as 32 bits a pixel, so the rows are widened to B, G, R, A first.
				byte[] pixels = new byte[bitmap.Width * bitmap.Height * 4];
				for (int y = 0; y < bitmap.Height; y++)
					for (int x = 0; x < bitmap.Width; x++)
						for (int c = 0; c < 4; c++)
							pixels[(y * bitmap.Width + x) * 4 + c] = c < 3 ? bitmap.Addr[y * bitmap.BytesPerLine + x * 3 + c] : (byte) 255;
				fixed (byte* p = pixels)
				using (System.Drawing.Bitmap image = new System.Drawing.Bitmap(bitmap.Width, bitmap.Height, bitmap.Width * 4,
					PixelFormat.Format32bppArgb, (IntPtr) p))
					image.Save(outFile, ImageFormat.Png);
				Console.WriteLine("saved: " + outFile);
			}
			M.L_FreeBitmap(&bitmap);
		}
		FilterRun.PrintTrace(trace);
		return rc == 1 ? 0 : 1;
	}
}
