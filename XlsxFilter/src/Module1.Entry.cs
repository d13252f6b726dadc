using System;
using DocumentFormat.OpenXml.Packaging;

// What the file loader calls: the page count and size of a workbook, and a page drawn onto the loader's bitmap.
internal partial class Module1
{
	// Opens the workbook and parses the page's sheet (with uFlags 1 from GetFileInfo, only counts the sheets).
	unsafe static int XLSXOpen(Xlsx Xlsx, char* pszFileName, _XLSXOPTIONS* pLoadOptions, int bFromInfo)
	{
		Xlsx.XlsxDoc = SpreadsheetDocument.Open(new string(pszFileName), false);
		Xlsx.bFromInfo = bFromInfo;
		FillXlsxOptions(Xlsx.Options, pLoadOptions);
		int result = XLSXParseAllSheets(Xlsx);
		if (result == 1 && Xlsx.MySheet != null && Xlsx.Options.uFlags != 2)
		{
			CalculateSheetBounds(Xlsx, Xlsx.MySheet);
			XLSXSizeSheetCells(Xlsx, Xlsx.MySheet);
			CalculateSheetDimensions(Xlsx, Xlsx.MySheet);
		}
		return result;
	}

	internal unsafe static int GetFileInfo(char* pszFileName, _XLSXOPTIONS* pLoadOptions, int* pnWidth, int* pnHeight, int* pnTotalPages)
	{
		Xlsx xlsx = new Xlsx();
		try
		{
			int result = XLSXOpen(xlsx, pszFileName, pLoadOptions, 1);
			if (result == 1)
			{
				GetPageDimensions(xlsx, xlsx.MySheet?.rcSheetSize, pnWidth, pnHeight);
				*pnTotalPages = xlsx.nTotalPages;
			}
			return result;
		}
		catch (Exception)
		{
			return -9;
		}
		finally
		{
			xlsx.XlsxDoc?.Close();
		}
	}

	// Draws the page onto pBitmap, which the loader made at the size GetFileInfo gave: the sheet's background,
	// then its tables, its cells (fills, borders, text) and its drawings.
	internal unsafe static int GetXlsxImage(char* pszFileName, _XLSXOPTIONS* pLoadOptions, _BITMAPHANDLE* pBitmap)
	{
		Xlsx xlsx = new Xlsx();
		ltdrw.Engine* engine = null;
		try
		{
			int result = XLSXOpen(xlsx, pszFileName, pLoadOptions, 0);
			MyWorksheet sheet = xlsx.MySheet;
			if (result == 1)
			{
				sheet.nPageWidth = pBitmap->Width;
				sheet.nPageHeight = pBitmap->Height;
				result = L_FillBitmap(pBitmap, sheet.clBackColor & 0xFFFFFF);
			}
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
			xlsx.XlsxDoc?.Close();
		}
	}
}
