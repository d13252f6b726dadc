using System;
using DocumentFormat.OpenXml.Packaging;

// What the file loader calls: the page count and size of a workbook, and a page drawn onto the loader's bitmap.
internal partial class Module1
{
	// Opens the workbook and parses the page's sheet (or, with uFlags 1, only counts the sheets).
	unsafe static Xlsx XLSXOpen(char* pszFileName, _XLSXOPTIONS* pLoadOptions, int bFromInfo)
	{
		Xlsx xlsx = new Xlsx();
		xlsx.XlsxDoc = SpreadsheetDocument.Open(new string(pszFileName), false);
		xlsx.bFromInfo = bFromInfo;
		FillXlsxOptions(xlsx.Options, pLoadOptions);
		int result = XLSXParseAllSheets(xlsx);
		if (result != 1)
		{
			throw new InvalidOperationException(result.ToString());
		}
		if (xlsx.MySheet != null && xlsx.Options.uFlags != 2)
		{
			CalculateSheetBounds(xlsx, xlsx.MySheet);
			CalculateSheetDimensions(xlsx, xlsx.MySheet);
		}
		return xlsx;
	}

	internal unsafe static int GetFileInfo(char* pszFileName, _XLSXOPTIONS* pLoadOptions, int* pnWidth, int* pnHeight, int* pnTotalPages)
	{
		Xlsx xlsx = null;
		try
		{
			xlsx = XLSXOpen(pszFileName, pLoadOptions, 1);
			GetPageDimensions(xlsx, xlsx.MySheet?.rcSheetSize, pnWidth, pnHeight);
			*pnTotalPages = xlsx.nTotalPages;
			return 1;
		}
		catch (Exception)
		{
			return -9;
		}
		finally
		{
			xlsx?.XlsxDoc.Close();
		}
	}

	// Draws the page onto pBitmap, which the loader made at the size GetFileInfo gave.
	internal unsafe static int GetXlsxImage(char* pszFileName, _XLSXOPTIONS* pLoadOptions, _BITMAPHANDLE* pBitmap)
	{
		Xlsx xlsx = null;
		ltdrw.Engine* engine = null;
		try
		{
			xlsx = XLSXOpen(pszFileName, pLoadOptions, 0);
			MyWorksheet sheet = xlsx.MySheet;
			sheet.nPageWidth = pBitmap->Width;
			sheet.nPageHeight = pBitmap->Height;
			int result = L_FillBitmap(pBitmap, sheet.clBackColor & 0xFFFFFF);
			if (result == 1)
			{
				result = L_Drw_FromBitmap(L_Drw_GetDefaultEngine(), &engine, pBitmap);
			}
			if (result != 1)
			{
				return result;
			}
			InitEngine(engine);
			result = XLSDrawSheetTables(xlsx, sheet, engine);
			if (result == 1)
			{
				result = XLSXDrawSheetCells(xlsx, sheet, engine);
			}
			if (result == 1)
			{
				result = XLSXDrawSheetODraw(xlsx, sheet, engine);
			}
			EndEngine(engine);
			return result;
		}
		catch (Exception)
		{
			return -9;
		}
		finally
		{
			if (engine != null)
			{
				L_Drw_Destroy(engine);
			}
			xlsx?.XlsxDoc.Close();
		}
	}
}
