/*
 * Streams WordprocessingML into the main document part of an existing .docx file through one
 * XmlTextWriter. DocXInteropWriterInit opens the package, starts w:document and w:body, and
 * returns a GCHandle to a DocxVariables state object as an opaque pointer. Each other exported
 * DocXInterop function turns that pointer back into the same state object and appends XML at the
 * writer's current position, so calls must follow a successful init and come in document order.
 * DocXInteropSetPageProperties sets the DPI and the scale factor dFactor, which every
 * pixel-to-point, twip and EMU converter applies. Shapes are written as VML inside w:pict, text as
 * paragraphs and runs, and images as DrawingML anchors, and all of these return the shared integer
 * status codes.
 */
using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Xml;
using DocumentFormat.OpenXml.Packaging;

internal static partial class Module1
{
	/// <summary>
	/// Status codes shared by the exported functions and helpers: 1 for success, 0 for a general
	/// failure caught in a try block, and negative values for rejected input, errors while writing,
	/// and a failed open of the target file.
	/// </summary>
	private const int DOCXINTERROP_SUCCESS = 1;
	private const int DOCXINTERROP_FAILURE = 0;
	private const int DOCXINTERROP_E_INVALID_INPUT = -13;
	private const int DOCXINTERROP_E_FILE = -310;
	private const int DOCXINTERROP_E_OPEN_FILE = -1490;

	/// <summary>
	/// Pen styles with the same values as the Windows GDI PS_ constants carried in
	/// tagLOGPEN.lopnStyle. WritePenStyle maps each to a VML dash style or turns the stroke off,
	/// and any other value falls back to solid.
	/// </summary>
	private const int PS_SOLID = 0;
	private const int PS_DASH = 1;
	private const int PS_DOT = 2;
	private const int PS_DASHDOT = 3;
	private const int PS_DASHDOTDOT = 4;
	private const int PS_NULL = 5;

	/// <summary>
	/// Brush styles with the same values as the GDI BS_ constants in tagLOGBRUSH.lbStyle. BS_NULL
	/// makes a shape unfilled and stops WriteBrushStyle from writing any v:fill element.
	/// </summary>
	private const int BS_SOLID = 0;
	private const int BS_NULL = 1;
	private const int BS_HATCHED = 2;

	/// <summary>
	/// Hatch styles with the same values as the GDI HS_ constants. GetHatchId uses each one as an
	/// index into the six-entry arrHatchIds array.
	/// </summary>
	private const int HS_HORIZONTAL = 0;
	private const int HS_VERTICAL = 1;
	private const int HS_FDIAGONAL = 2;
	private const int HS_BDIAGONAL = 3;
	private const int HS_CROSS = 4;
	private const int HS_DIAGCROSS = 5;

	/// <summary>
	/// Weight from which AddTextStyle marks a run bold; any lfWeight of 700 or more counts.
	/// </summary>
	private const int FW_BOLD = 700;

	/// <summary>
	/// Every import sets SetLastError, so Marshal.GetLastWin32Error reports the native error after
	/// a call. SuppressUnmanagedCodeSecurity makes the .NET Framework skip its unmanaged-code
	/// permission stack walk on each call.
	/// </summary>
	[DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int DeleteFileA(sbyte* lpFileName);

	[DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int DeleteFileW(char* lpFileName);

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int wcscpy_s(char* dest, uint size, char* src);

	[DllImport("gdi32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HFONT__* CreateFontIndirectA(tagLOGFONTA* lplf);

	[DllImport("Ltkrnu.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void L_LocalFree(void* hMem, int lpModBase, char* _Src);

	[DllImport("gdi32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int DeleteObject(void* ho);

	[DllImport("gdi32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* SelectObject(HDC__* hdc, void* h);

	[DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HDC__* GetDC(HWND__* hWnd);

	[DllImport("Ltkrnu.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* L_LocalAlloc(uint uFlags, uint uBytes, int lpModBase, char* _Src);

	[DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int ReleaseDC(HWND__* hWnd, HDC__* hDC);

	[DllImport("Ltfilu.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int L_SaveBitmap(char* lpszFilename, _BITMAPHANDLE* pBitmap, int nPlane, int nBits, int uFlags, _SAVEFILEOPTION* pSaveOptions);

	/// <summary>
	/// Block copy used by da and db. Both wrappers pass their count parameter through unchanged as
	/// the size argument.
	/// </summary>
	[DllImport("Ltkrnu.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* L_MemoryCopy(void* _Dst, void* _Src, uint _Size);

	[DllImport("gdi32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int GetTextMetricsA(HDC__* hdc, tagTEXTMETRICA* lptm);

	[DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint GetEnvironmentVariableW(char* lpName, char* lpBuffer, uint nSize);

	/// <summary>
	/// Thin wrapper over Math.Abs. For int.MinValue, Math.Abs throws OverflowException rather than
	/// returning a negative value.
	/// </summary>
	internal static int abs(int _X)
	{
		return Math.Abs(_X);
	}

	/// <summary>
	/// Opens an existing .docx for editing and starts a new main document body in it. pszFile is
	/// read as a zero-terminated 8-bit string, and pwszPrinter is never read. On success,
	/// *pDocXHandle receives a pointer made from a GCHandle to the new DocxVariables, which every
	/// other exported function uses to find its state. On any exception the function returns
	/// DOCXINTERROP_E_OPEN_FILE and leaves *pDocXHandle as it was.
	/// </summary>
	internal static unsafe int DocXInteropWriterInit(void** pDocXHandle,
													 sbyte* pszFile,
													 char* pwszPrinter)
	{
		int nRetVal = DOCXINTERROP_SUCCESS;
		DocxVariables DocXVar;

		try
		{
			//clear document variables - create new instance
			DocXVar = new DocxVariables();

			//count images
			DocXVar.iImageId = 0;
			// Both page flags start set. The first DocXInteropStartNewpage call then writes no
			// section break, because no page comes before it.
			DocXVar.bFirstPage = 1;
			DocXVar.bPageEmpty = 1;
			DocXVar.pRGBPalette = null;

			//clear hatch ids
			DocXVar.arrHatchIds = new int[6];

			// No paragraph is open yet. WriteInlineTextOld checks b1stParagraph and, on the first
			// text of a page, opens a paragraph whose spacing is measured from the top margin.
			DocXVar.b1stParagraph = 0;
			DocXVar.bParagraphOpened = 0;
			DocXVar.bNewLine = 1;
			DocXVar.bInsertBreakLine = 0;
			DocXVar.nLinePartsCount = 0;
			DocXVar.nTotalLineParts = 0;
			DocXVar.nPevBasline = 0;
			DocXVar.nParagraphTabsCount = 0;
			DocXVar.dPrevY = 0;
			DocXVar.dPrevX = 0;

			// FileMode.Open requires the file to exist already; a missing file throws and ends in
			// DOCXINTERROP_E_OPEN_FILE. The stream is kept in DocXFileStream because the package
			// opened on it keeps using it.
			FileStream fs = new FileStream(new string(pszFile), FileMode.Open);

			DocXVar.DocXFileStream = fs;
			DocXVar.Document = WordprocessingDocument.Open(fs, true);

			// All body XML goes through this one UTF-8 writer on the main part's stream. Every
			// later call appends at the writer's current position, so the nesting of elements
			// depends entirely on the order of calls.
			XmlTextWriter temp = new XmlTextWriter(DocXVar.Document.MainDocumentPart.GetStream(), Encoding.UTF8);

			DocXVar.MainPartWriter = temp;

			// Writes the XML declaration with standalone="yes" before the root element.
			DocXVar.MainPartWriter.WriteStartDocument(true);
			DocXVar.MainPartWriter.WriteStartElement("w:document");
			// The prefixes used in later element names, such as w:, v:, wp: and r:, are declared
			// here on the root as plain attributes. Everything written under w:body can therefore
			// use them without declaring them again.
			DocXVar.MainPartWriter.WriteAttributeString("xmlns:ve", "http://schemas.openxmlformats.org/markup-compatibility/2006");
			DocXVar.MainPartWriter.WriteAttributeString("xmlns:o", "urn:schemas-microsoft-com:office:office");
			DocXVar.MainPartWriter.WriteAttributeString("xmlns:r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
			DocXVar.MainPartWriter.WriteAttributeString("xmlns:m", "http://schemas.openxmlformats.org/officeDocument/2006/math");
			DocXVar.MainPartWriter.WriteAttributeString("xmlns:v", "urn:schemas-microsoft-com:vml");
			DocXVar.MainPartWriter.WriteAttributeString("xmlns:wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
			DocXVar.MainPartWriter.WriteAttributeString("xmlns:w10", "urn:schemas-microsoft-com:office:word");
			DocXVar.MainPartWriter.WriteAttributeString("xmlns:w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			DocXVar.MainPartWriter.WriteAttributeString("xmlns:wne", "http://schemas.microsoft.com/office/word/2006/wordml");

			// w:body and w:document are both left open when this function returns. Paragraphs,
			// shapes and section properties written later all go inside w:body.
			DocXVar.MainPartWriter.WriteStartElement("w:body");

			// GCHandleType.Normal keeps the DocxVariables object from being collected while only
			// native code holds the pointer. ToIntPtr gives the value that GCHandle.FromIntPtr
			// turns back into the handle in each exported function.
			GCHandle temp1 = GCHandle.Alloc((object)DocXVar, GCHandleType.Normal);
			*pDocXHandle = GCHandle.ToIntPtr(temp1).ToPointer();
		}
		catch (Exception)
		{
			nRetVal = DOCXINTERROP_E_OPEN_FILE;
			return nRetVal;
		}

		return nRetVal;
	}

	/// <summary>
	/// Stores page size, margins, background colour and DPI, and derives dFactor, the scale that
	/// every pixel converter applies. A page larger than 22 inches on either axis is scaled so that
	/// its longer pixel side becomes exactly 22 inches, and dFactor keeps that ratio for all later
	/// coordinates. pPageMargins is dereferenced without a null check, so a null pointer throws
	/// inside the try and returns DOCXINTERROP_E_FILE.
	/// </summary>
	internal static unsafe int DocXInteropSetPageProperties(void* pDocXHandle,
															tagRECT* pPageDimensions,
															tagRECT* pPageMargins,
															uint BackgroundColor,
															int nXDPI,
															int nYDPI)
	{
		DocxVariables DocXVar;
		try
		{
			/* validate input - if not valid return error */
			if ((pPageDimensions == null) || (pDocXHandle == null))
			{
				return DOCXINTERROP_E_INVALID_INPUT;
			}

			// Recovers the state object from the pointer made by DocXInteropWriterInit. If Target
			// is not a DocxVariables, the as cast gives null, the next access throws, and the
			// catch reports DOCXINTERROP_E_FILE.
			GCHandle tempHandle = GCHandle.FromIntPtr(new IntPtr(pDocXHandle));
			DocXVar = tempHandle.Target as DocxVariables;

			/*get page properties */
			DocXVar.uPageWidth = (uint)(pPageDimensions->right - pPageDimensions->left + 10);
			// The width gets 10 pixels added to the span between left and right, while the height
			// is the plain span between top and bottom.
			DocXVar.uPageHeight = (uint)(pPageDimensions->bottom - pPageDimensions->top);
			DocXVar.uLeftMargin = (uint)pPageMargins->left;
			DocXVar.uTopMargin = (uint)pPageMargins->top;
			DocXVar.uRightMargin = (uint)pPageMargins->right;
			DocXVar.uBottomMargin = (uint)pPageMargins->bottom;

			// The background-colour flag is set on every call, and the colour value is stored
			// unchanged.
			DocXVar.bUseBackgroundColor = 1;
			DocXVar.crBackgroundColor = BackgroundColor;

			// dFactor starts at 1, which leaves all coordinates at their given size. It changes
			// only when the page is oversized.
			DocXVar.dFactor = 1;
			DocXVar.xDpi = nXDPI;
			DocXVar.yDpi = nYDPI;

			double dPageHeight = DocXVar.uPageHeight;
			// The limit is 22 inches expressed in pixels at each axis's DPI. At 300 dpi the limit
			// is 6600 pixels, so a 5100 by 6600 page is left untouched, while a 6000 by 13200 page
			// is scaled.
			if ((dPageHeight > nYDPI * 22.0) || (DocXVar.uPageWidth > nXDPI * 22.0))
			{
				uint uWidth = DocXVar.uPageWidth;
				// The side that is longer in pixels decides which axis is clamped, even when only
				// the other axis exceeded its own limit.
				if (DocXVar.uPageHeight > uWidth)
				{
					// The height is clamped to 22*nYDPI and the width follows by the same ratio.
					// For 6000 by 13200 at 300 dpi, uCH is 6600 and dFactor is 0.5, so uPageWidth
					// becomes 3000 and uPageHeight becomes 6600.
					int uCH = 22 * nYDPI;
					double dFactor = uCH / dPageHeight;
					DocXVar.dFactor = dFactor;
					DocXVar.uPageWidth = (uint)(uWidth * dFactor);
					DocXVar.uPageHeight = (uint)uCH;
				}
				else
				{
					// The width is clamped to 22*nXDPI and the height follows. For 13200 by 6000
					// at 300 dpi, dFactor is 0.5, uPageWidth becomes 6600 and uPageHeight becomes
					// 3000. The uint casts truncate any fraction.
					int uCW = 22 * nXDPI;
					double dFactor = uCW / (double)uWidth;
					DocXVar.dFactor = dFactor;
					DocXVar.uPageHeight = (uint)(dFactor * dPageHeight);
					DocXVar.uPageWidth = (uint)uCW;
				}
			}
		}
		catch (Exception)
		{
			return DOCXINTERROP_E_FILE;
		}

		return DOCXINTERROP_SUCCESS;
	}

	/// <summary>
	/// Ends the previous page by writing a section-break paragraph through WritePageProperties,
	/// then resets the paragraph flags so the next text opens a fresh first paragraph. No break is
	/// written while bFirstPage and bPageEmpty are both still set, which is the state
	/// DocXInteropWriterInit leaves. A failure from WritePageProperties is returned before any flag
	/// changes.
	/// </summary>
	internal static unsafe int DocXInteropStartNewpage(void* pDocXHandle)
	{
		DocxVariables DocXVar;
		int nRetVal = DOCXINTERROP_SUCCESS;

		try
		{
			if (pDocXHandle == null)
			{
				return DOCXINTERROP_E_INVALID_INPUT;
			}

			GCHandle tempHandle = GCHandle.FromIntPtr(new IntPtr(pDocXHandle));
			DocXVar = tempHandle.Target as DocxVariables;

			if ((DocXVar.bFirstPage == 0) || (DocXVar.bPageEmpty == 0))
			{
				nRetVal = WritePageProperties(DocXVar);

				if (nRetVal != DOCXINTERROP_SUCCESS)
					return nRetVal;
			}

			// bFirstPage is cleared on every call, so every later call writes a section break.
			// Clearing b1stParagraph and bParagraphOpened makes WriteInlineTextOld open a new
			// paragraph with first-paragraph spacing.
			DocXVar.bFirstPage = 0;
			DocXVar.b1stParagraph = 0;
			DocXVar.bParagraphOpened = 0;
		}
		catch (Exception)
		{
			return DOCXINTERROP_E_FILE;
		}

		return nRetVal;
	}

	/// <summary>
	/// Writes an open VML v:polyline through at least two points. Coordinates become whole points
	/// through PixelsToPoints and are joined into the points attribute. The stroke colour and
	/// weight come from pPen when one is given, and the shape is never filled.
	/// </summary>
	internal static unsafe int DocXInteropWriterPolyline(void* pDocXHandle,
														 tagPOINT* pPoints,
														 uint uPointCount,
														 tagLOGPEN* pPen)
	{
		DocxVariables DocXVar;
		CultureInfo ci2;
		string strPoints;

		try
		{
			// A polyline needs at least two points. Invalid input is rejected before BeginShape,
			// so nothing is written to the document.
			if ((pPoints == null) || (uPointCount < 2) || (pDocXHandle == null))
			{
				return DOCXINTERROP_E_INVALID_INPUT;
			}
			GCHandle tempHandle = GCHandle.FromIntPtr(new IntPtr(pDocXHandle));
			DocXVar = tempHandle.Target as DocxVariables;
			// Convert.ToString(-1) gives "-1", so every polyline shares z-index -1. Lines, arcs
			// and ellipses instead take their z-index from iObjectId.
			string strStyle = "position:absolute;" + "z-index:" + Convert.ToString(-1) + ";" +
				"mso-position-horizontal-relative:page;mso-position-vertical-relative:page";

			BeginShape(DocXVar);
			DocXVar.MainPartWriter.WriteStartElement("w:pict");
			DocXVar.MainPartWriter.WriteStartElement("v:polyline");
			DocXVar.MainPartWriter.WriteAttributeString("style", strStyle);
			// The en-US culture fixes number formatting, such as the negative sign, whatever the
			// thread culture is.
			ci2 = new CultureInfo("en-US");

			// The first point ends with a comma. Each later point adds its x and y, followed by a
			// comma unless it is the last point. At 72 dpi with dFactor 1, where pixels equal
			// points, (10,20),(30,40),(50,60) builds "10pt,20pt," then "10pt,20pt,30pt,40pt," and
			// finally "10pt,20pt,30pt,40pt,50pt,60pt".
			strPoints = Convert.ToString(PixelsToPoints(pPoints->x, DocXVar.dFactor, DocXVar.xDpi), ci2)
				+ "pt," + Convert.ToString(PixelsToPoints(pPoints->y, DocXVar.dFactor, DocXVar.yDpi), ci2)
				+ "pt,";

			for (uint i = 1; i < uPointCount; i++)
			{
				string[] arrPointParts = { strPoints, Convert.ToString(PixelsToPoints((pPoints + i)->x, DocXVar.dFactor, DocXVar.xDpi), ci2), "pt,", Convert.ToString(PixelsToPoints((pPoints + i)->y, DocXVar.dFactor, DocXVar.yDpi), ci2), "pt" };
				strPoints = string.Concat(arrPointParts);
				if (i < uPointCount - 1)
					strPoints += ",";
			}

			DocXVar.MainPartWriter.WriteAttributeString("points", strPoints);
			// Without a pen, neither strokecolor nor strokeweight is written, and WritePenStyle
			// adds no v:stroke child.
			if (pPen != null)
			{
				// The pen width is the larger of lopnWidth.x and lopnWidth.y. It is converted with
				// xDpi whichever component was chosen.
				int nPenWidth;
				if (pPen->lopnWidth.x > pPen->lopnWidth.y)
					nPenWidth = pPen->lopnWidth.x;
				else
					nPenWidth = pPen->lopnWidth.y;

				// lopnColor holds a COLORREF with red in the low byte. Swapping the low and high
				// bytes gives the RRGGBB order that VML expects. For example, 0x00123456 becomes
				// 0x563412 and is written as "#563412" by ToHexString.
				DocXVar.MainPartWriter.WriteAttributeString("strokecolor", "#" + ToHexString((int)(((pPen->lopnColor & 0xFF) << 16) | (pPen->lopnColor & 0xFF00) | ((pPen->lopnColor >> 16) & 0xFF))));
				DocXVar.MainPartWriter.WriteAttributeString("strokeweight", Convert.ToString(PixelsToPoints(nPenWidth, DocXVar.dFactor, DocXVar.xDpi), ci2) + "pt");
			}

			// The polyline is an open path, so filling is switched off explicitly.
			DocXVar.MainPartWriter.WriteAttributeString("filled", "false");
			// WritePenStyle starts a child element, so every attribute of v:polyline must be
			// written before this call. An attribute written after the child would make the writer
			// throw InvalidOperationException.
			WritePenStyle(DocXVar, pPen);

			//end polyline element
			DocXVar.MainPartWriter.WriteEndElement();
			// Closes w:pict. EndShape then runs after both shape elements are closed, pairing with
			// the BeginShape call made before w:pict.
			DocXVar.MainPartWriter.WriteEndElement();
			EndShape(DocXVar);
		}
		catch (Exception)
		{
			return DOCXINTERROP_FAILURE;
		}

		return DOCXINTERROP_SUCCESS;
	}

	/******************************************************************************
	*  Function Name : DocXInteropWriterPolygon
	*
	*  Description   : Exported function to handle polygon. The polygon is written
	*                  as a closed polyline.
	*
	*  Return Value  : DOCXINTERROP_SUCCESS - success
	*                  DOCXINTERROP_E_INVALID_INPUT - on any invalid input
	*                  Any other error code - failed
	********************************************************************************/
	internal static unsafe int DocXInteropWriterPolygon(void* pDocXHandle,
														tagPOINT* pPoints,
														uint uPointCount,
														tagLOGPEN* pPen,
														tagLOGBRUSH* pBrush)
	{
		DocxVariables DocXVar;
		CultureInfo ci2;
		string strPoints;
		try
		{
			/* validate input - if not valid return error */
			if ((pPoints == null) || (uPointCount < 3) || (pDocXHandle == null))
			{
				// A polygon needs at least three points. Invalid input returns before any XML is
				// written.
				return DOCXINTERROP_E_INVALID_INPUT;
			}

			GCHandle tempHandle = GCHandle.FromIntPtr(new IntPtr(pDocXHandle));
			DocXVar = tempHandle.Target as DocxVariables;
			ci2 = new CultureInfo("en-US");

			BeginShape(DocXVar);
			DocXVar.MainPartWriter.WriteStartElement("w:pict");
			DocXVar.MainPartWriter.WriteStartElement("v:polyline");
			string strStyle = "position:absolute;" + "z-index:" + Convert.ToString(-1) + ";" +
				"mso-position-horizontal-relative:page;mso-position-vertical-relative:page";

			DocXVar.MainPartWriter.WriteAttributeString("style", strStyle);

			// Points are built as in DocXInteropWriterPolyline, with a comma after every point
			// except the last.
			strPoints = Convert.ToString(PixelsToPoints(pPoints->x, DocXVar.dFactor, DocXVar.xDpi), ci2)
				+ "pt," + Convert.ToString(PixelsToPoints(pPoints->y, DocXVar.dFactor, DocXVar.yDpi), ci2)
				+ "pt,";

			for (uint i = 1; i < uPointCount; i++)
			{
				string[] arrPointParts = { strPoints, Convert.ToString(PixelsToPoints((pPoints + i)->x, DocXVar.dFactor, DocXVar.xDpi), ci2), "pt,", Convert.ToString(PixelsToPoints((pPoints + i)->y, DocXVar.dFactor, DocXVar.yDpi), ci2), "pt" };
				strPoints = string.Concat(arrPointParts);
				if (i < uPointCount - 1)
					strPoints += ",";
			}

			// When the last point differs from the first in raw pixels, the first point is
			// appended again so the VML polyline closes. For example, (0,0),(100,0),(100,100)
			// gains ",0pt,0pt", while a list that already ends at (0,0) is left as it is.
			tagPOINT* pLastPoint = pPoints + (uPointCount - 1);
			if ((pLastPoint->x != pPoints->x) || (pLastPoint->y != pPoints->y))
			{
				string[] arrClosingParts = { strPoints, ",", Convert.ToString(PixelsToPoints(pPoints->x, DocXVar.dFactor, DocXVar.xDpi), ci2), "pt,", Convert.ToString(PixelsToPoints(pPoints->y, DocXVar.dFactor, DocXVar.yDpi), ci2), "pt" };
				strPoints = string.Concat(arrClosingParts);
			}

			DocXVar.MainPartWriter.WriteAttributeString("points", strPoints);

			// Unlike the polyline, the polygon writes only strokeweight from the pen and no
			// strokecolor attribute.
			if (pPen != null)
			{
				int nPenWidth;
				if (pPen->lopnWidth.x > pPen->lopnWidth.y)
				{
					nPenWidth = pPen->lopnWidth.x;
				}
				else
				{
					nPenWidth = pPen->lopnWidth.y;
				}

				DocXVar.MainPartWriter.WriteAttributeString(
					"strokeweight", Convert.ToString(PixelsToPoints(nPenWidth, DocXVar.dFactor, DocXVar.xDpi), ci2) + "pt");
			}

			// Filling requires a brush whose style is not BS_NULL and whose lbColor is not
			// 16777215 (0xFFFFFF). A brush of that colour still reaches WriteBrushStyle, which
			// writes its v:fill child regardless.
			if ((pBrush != null) && (pBrush->lbStyle != BS_NULL) && (pBrush->lbColor != 16777215))
				DocXVar.MainPartWriter.WriteAttributeString("filled", "true");
			else
				DocXVar.MainPartWriter.WriteAttributeString("filled", "false");

			// Both helpers write child elements, so they must come after every attribute of
			// v:polyline. The fill element is written before the stroke element.
			WriteBrushStyle(DocXVar, pBrush);
			WritePenStyle(DocXVar, pPen);

			//end polyline element
			DocXVar.MainPartWriter.WriteEndElement();
			DocXVar.MainPartWriter.WriteEndElement();
			EndShape(DocXVar);
		}
		catch (Exception)
		{
			return DOCXINTERROP_FAILURE;
		}

		return DOCXINTERROP_SUCCESS;
	}

	/// <summary>
	/// Exported ellipse entry point that checks the handle, recovers the state object and delegates
	/// to WriteEllipse, which validates the centre and radii. The null-handle check is outside the
	/// try. Any exception inside, including one from a handle whose target is not a DocxVariables,
	/// becomes DOCXINTERROP_FAILURE.
	/// </summary>
	internal static unsafe int DocXInteropWriterEllipse(void* pDocXHandle,
														tagPOINT* pCenter,
														uint uXRadius,
														uint uYRadius,
														tagLOGPEN* pPen,
														tagLOGBRUSH* pBrush)
	{
		int nRetVal = DOCXINTERROP_SUCCESS;
		/* validate input - if not valid return error */
		if (pDocXHandle == null)
		{
			return DOCXINTERROP_E_INVALID_INPUT;
		}

		try
		{
			GCHandle tempHandle = GCHandle.FromIntPtr(new IntPtr(pDocXHandle));
			nRetVal = WriteEllipse(tempHandle.Target as DocxVariables, pCenter, uXRadius, uYRadius, pPen, pBrush);
		}
		catch (Exception)
		{
			nRetVal = DOCXINTERROP_FAILURE;
		}

		return nRetVal;
	}

	/// <summary>
	/// Writes a VML v:line from the start point to the end point, both converted to whole points.
	/// Each line takes the next z-index from iObjectId, so later shapes stack above earlier ones.
	/// No filled attribute is written.
	/// </summary>
	internal static unsafe int DocXInteropWriterLine(void* pDocXHandle,
													 tagPOINT* pStartPoint,
													 tagPOINT* pEndPoint,
													 tagLOGPEN* pPen)
	{
		DocxVariables DocXVar;
		CultureInfo ci2;
		string strFrom;
		string strTo;

		try
		{
			/* validate input - if not valid return error */
			if ((pStartPoint == null) || (pEndPoint == null) || (pDocXHandle == null))
			{
				return DOCXINTERROP_E_INVALID_INPUT;
			}
			GCHandle tempHandle = GCHandle.FromIntPtr(new IntPtr(pDocXHandle));
			DocXVar = tempHandle.Target as DocxVariables;

			ci2 = new CultureInfo("en-US");

			// iObjectId is incremented before it is used. With iObjectId at 4, this line gets
			// z-index 5 and leaves 5 in place for the next shape.
			string strStyle = "position:absolute;z-index:" + Convert.ToString(++DocXVar.iObjectId) +
				";mso-position-horizontal-relative:page;mso-position-vertical-relative:page";

			// from and to are "xpt,ypt" pairs. At 96 dpi with dFactor 1, pixel (96,48) gives
			// "72pt,36pt".
			string[] arrFromParts = {
				Convert.ToString(PixelsToPoints(pStartPoint->x, DocXVar.dFactor, DocXVar.xDpi), ci2), "pt,",
				Convert.ToString(PixelsToPoints(pStartPoint->y, DocXVar.dFactor, DocXVar.yDpi), ci2), "pt" };
			strFrom = string.Concat(arrFromParts);
			string[] arrToParts = {
				Convert.ToString(PixelsToPoints(pEndPoint->x, DocXVar.dFactor, DocXVar.xDpi), ci2), "pt,",
				Convert.ToString(PixelsToPoints(pEndPoint->y, DocXVar.dFactor, DocXVar.yDpi), ci2), "pt" };
			strTo = string.Concat(arrToParts);

			BeginShape(DocXVar);
			DocXVar.MainPartWriter.WriteStartElement("w:pict");
			DocXVar.MainPartWriter.WriteStartElement("v:line");
			DocXVar.MainPartWriter.WriteAttributeString("style", strStyle);
			DocXVar.MainPartWriter.WriteAttributeString("from", strFrom);
			DocXVar.MainPartWriter.WriteAttributeString("to", strTo);
			// Pen attributes are written before WritePenStyle opens the v:stroke child, for the
			// same ordering reason as in the other shape writers.
			if (pPen != null)
			{
				int nPenWidth;
				if (pPen->lopnWidth.x > pPen->lopnWidth.y)
					nPenWidth = pPen->lopnWidth.x;
				else
					nPenWidth = pPen->lopnWidth.y;

				DocXVar.MainPartWriter.WriteAttributeString("strokecolor", "#" + ToHexString((int)(((pPen->lopnColor & 0xFF) << 16) | (pPen->lopnColor & 0xFF00) | ((pPen->lopnColor >> 16) & 0xFF))));
				DocXVar.MainPartWriter.WriteAttributeString("strokeweight", Convert.ToString(PixelsToPoints(nPenWidth, DocXVar.dFactor, DocXVar.xDpi), ci2) + "pt");
			}

			WritePenStyle(DocXVar, pPen);
			DocXVar.MainPartWriter.WriteEndElement();
			DocXVar.MainPartWriter.WriteEndElement();
			EndShape(DocXVar);
		}
		catch (Exception)
		{
			return DOCXINTERROP_FAILURE;
		}

		return DOCXINTERROP_SUCCESS;
	}

	/// <summary>
	/// Writes a VML v:rect over the box spanned by two opposite corners, which can be given in any
	/// order. The box is placed by margin-left and margin-top relative to the page, with width and
	/// height in whole points. Rectangles sit at z-index -1.
	/// </summary>
	internal static unsafe int DocXInteropWriterRectangle(void* pDocXHandle,
														  tagPOINT* pStartPoint,
														  tagPOINT* pEndPoint,
														  tagLOGPEN* pPen,
														  tagLOGBRUSH* pBrush)
	{
		DocxVariables DocXVar;
		CultureInfo ci2;

		try
		{
			/* validate input - if not valid return error */
			if ((pStartPoint == null) || (pEndPoint == null) || (pDocXHandle == null))
			{
				return DOCXINTERROP_E_INVALID_INPUT;
			}
			GCHandle tempHandle = GCHandle.FromIntPtr(new IntPtr(pDocXHandle));
			DocXVar = tempHandle.Target as DocxVariables;

			ci2 = new CultureInfo("en-US");

			uint uX, uY;
			int uWidth, uHeight;

			// The smaller coordinates give the top-left corner, and the larger ones minus that
			// corner give the size. For start (50,80) and end (10,20), uX is 10, uY is 20, uWidth
			// is 40 and uHeight is 60.
			if (pStartPoint->x < pEndPoint->x)
				uX = (uint)pStartPoint->x;
			else
				uX = (uint)pEndPoint->x;

			if (pStartPoint->y < pEndPoint->y)
				uY = (uint)pStartPoint->y;
			else
				uY = (uint)pEndPoint->y;

			if (pStartPoint->x > pEndPoint->x)
				uWidth = pStartPoint->x;
			else
				uWidth = pEndPoint->x;

			uWidth -= (int)uX;

			if (pStartPoint->y > pEndPoint->y)
				uHeight = pStartPoint->y;
			else
				uHeight = pEndPoint->y;

			uHeight -= (int)uY;
			// Each of the four values goes through PixelsToPoints separately. A width can
			// therefore differ by one point from the difference between the two rounded edges.
			string strStyle = "position:absolute;" + "margin-left:" + Convert.ToString(PixelsToPoints(uX, DocXVar.dFactor, DocXVar.xDpi), ci2)
				+ "pt;margin-top:" + Convert.ToString(PixelsToPoints(uY, DocXVar.dFactor, DocXVar.yDpi), ci2)
				+ "pt;width:" + Convert.ToString(PixelsToPoints(uWidth, DocXVar.dFactor, DocXVar.xDpi), ci2)
				+ "pt;height:" + Convert.ToString(PixelsToPoints(uHeight, DocXVar.dFactor, DocXVar.yDpi), ci2)
				+ "pt;" + "z-index:" + Convert.ToString(-1) + ";" +
				"mso-position-horizontal-relative:page;mso-position-vertical-relative:page";

			BeginShape(DocXVar);
			DocXVar.MainPartWriter.WriteStartElement("w:pict");
			DocXVar.MainPartWriter.WriteStartElement("v:rect");
			DocXVar.MainPartWriter.WriteAttributeString("style", strStyle);

			if (pPen != null)
			{
				int nPenWidth;
				if (pPen->lopnWidth.x > pPen->lopnWidth.y)
					nPenWidth = pPen->lopnWidth.x;
				else
					nPenWidth = pPen->lopnWidth.y;

				DocXVar.MainPartWriter.WriteAttributeString("strokecolor", "#" + ToHexString((int)(((pPen->lopnColor & 0xFF) << 16) | (pPen->lopnColor & 0xFF00) | ((pPen->lopnColor >> 16) & 0xFF))));
				DocXVar.MainPartWriter.WriteAttributeString("strokeweight", Convert.ToString(PixelsToPoints(nPenWidth, DocXVar.dFactor, DocXVar.xDpi), ci2) + "pt");
			}

			// Unlike DocXInteropWriterPolygon, any brush that is not BS_NULL fills the rectangle,
			// whatever its colour.
			if (pBrush != null && (pBrush->lbStyle != BS_NULL))
			{
				DocXVar.MainPartWriter.WriteAttributeString("filled", "true");
			}
			else
			{
				DocXVar.MainPartWriter.WriteAttributeString("filled", "false");
			}
			WriteBrushStyle(DocXVar, pBrush);
			WritePenStyle(DocXVar, pPen);

			DocXVar.MainPartWriter.WriteEndElement();
			DocXVar.MainPartWriter.WriteEndElement();
			EndShape(DocXVar);
		}
		catch (Exception)
		{
			return DOCXINTERROP_FAILURE;
		}

		return DOCXINTERROP_SUCCESS;
	}

	/// <summary>
	/// Writes a VML v:arc on the circle of radius uRadius around pCenter, from StartAngle through
	/// SweepAngle degrees. The bounding square is 2*uRadius on each side and takes its z-index from
	/// iObjectId. A null centre, a null handle or a zero radius returns
	/// DOCXINTERROP_E_INVALID_INPUT before any XML is written.
	/// </summary>
	internal static unsafe int DocXInteropWriterArc(void* pDocXHandle,
													tagPOINT* pCenter,
													uint uRadius,
													double StartAngle,
													double SweepAngle,
													tagLOGPEN* pPen)
	{
		DocxVariables DocXVar;
		CultureInfo ci2;

		try
		{
			/* validate input - if not valid return error */
			if ((pCenter == null) || (pDocXHandle == null) || 0 == uRadius)
			{
				return DOCXINTERROP_E_INVALID_INPUT;
			}
			GCHandle tempHandle = GCHandle.FromIntPtr(new IntPtr(pDocXHandle));
			DocXVar = tempHandle.Target as DocxVariables;

			ci2 = new CultureInfo("en-US");

			// The end angle is the start plus the signed sweep, taken before any conversion.
			double dEndAngle = StartAngle + SweepAngle;
			// Top-left of the arc's square bounding box. It goes below zero when the centre is nearer
			// the page's edge than the radius.
			int uX = pCenter->x - (int)uRadius;
			int uY = pCenter->y - (int)uRadius;
			int uWidth, uHeight;
			// Shifting left by one doubles the radius. With radius 50, both sides are 100 pixels
			// and the box starts 50 pixels above and to the left of the centre.
			uHeight = uWidth = ((int)uRadius << 1);
			string strStyle = "position:absolute;" + "margin-left:" + Convert.ToString(PixelsToPoints(uX, DocXVar.dFactor, DocXVar.xDpi), ci2)
				+ "pt;margin-top:" + Convert.ToString(PixelsToPoints(uY, DocXVar.dFactor, DocXVar.yDpi), ci2)
				+ "pt;width:" + Convert.ToString(PixelsToPoints(uWidth, DocXVar.dFactor, DocXVar.xDpi), ci2)
				+ "pt;height:" + Convert.ToString(PixelsToPoints(uHeight, DocXVar.dFactor, DocXVar.yDpi), ci2)
				+ "pt;" + "z-index:" + Convert.ToString(++DocXVar.iObjectId) + ";" +
				"mso-position-horizontal-relative:page;mso-position-vertical-relative:page";

			BeginShape(DocXVar);
			DocXVar.MainPartWriter.WriteStartElement("w:pict");
			DocXVar.MainPartWriter.WriteStartElement("v:arc");
			DocXVar.MainPartWriter.WriteAttributeString("style", strStyle);
			// Each angle is written as 90 minus its value, with no wrapping into a range.
			// StartAngle 30 with SweepAngle 60 gives startangle 60 and endangle 0, and a negative
			// sweep gives an endangle larger than startangle.
			DocXVar.MainPartWriter.WriteAttributeString("startangle", Convert.ToString(90.0 - StartAngle, ci2));
			DocXVar.MainPartWriter.WriteAttributeString("endangle", Convert.ToString(90.0 - dEndAngle, ci2));
			DocXVar.MainPartWriter.WriteAttributeString("filled", "false");

			if (pPen != null)
			{
				int nPenWidth;
				if (pPen->lopnWidth.x > pPen->lopnWidth.y)
				{
					nPenWidth = pPen->lopnWidth.x;
				}
				else
				{
					nPenWidth = pPen->lopnWidth.y;
				}

				string strPenWidth = Convert.ToString(PixelsToPoints(nPenWidth, DocXVar.dFactor, DocXVar.xDpi), ci2);

				DocXVar.MainPartWriter.WriteAttributeString("strokecolor", "#" + ToHexString((int)(((pPen->lopnColor & 0xFF) << 16) | (pPen->lopnColor & 0xFF00) | ((pPen->lopnColor >> 16) & 0xFF))));
				DocXVar.MainPartWriter.WriteAttributeString("strokeweight", strPenWidth + "pt");
			}

			WritePenStyle(DocXVar, pPen);
			DocXVar.MainPartWriter.WriteEndElement();
			DocXVar.MainPartWriter.WriteEndElement();
			EndShape(DocXVar);
		}
		catch (Exception)
		{
			return DOCXINTERROP_FAILURE;
		}

		return DOCXINTERROP_SUCCESS;
	}

	/// <summary>
	/// Writes an empty paragraph whose w:pPr holds a w:sectPr describing the page that has just
	/// ended. Sizes are in twips and are rounded half up with +0.5 before the int cast. Header,
	/// footer, column spacing and grid pitch are fixed twip values multiplied by dFactor. Any
	/// exception becomes DOCXINTERROP_FAILURE, possibly with some elements already written.
	/// </summary>
	internal static int WritePageProperties(DocxVariables DocXVar)
	{
		int nRetVal = DOCXINTERROP_SUCCESS;
		CultureInfo ci2;

		try
		{
			ci2 = new CultureInfo("en-US");

			//write page attributes: size, margins, etc.
			DocXVar.MainPartWriter.WriteStartElement("w:p");
			DocXVar.MainPartWriter.WriteStartElement("w:pPr");
			DocXVar.MainPartWriter.WriteStartElement("w:sectPr");

			//we don't write dpi information because dpi is scaled
			DocXVar.MainPartWriter.WriteStartElement("w:pgSz");
			// Dividing by dFactor here cancels the multiplication inside PixelsToTwips, so w:w is
			// uPageWidth itself at xDpi. For example, 3000 with dFactor 0.5 at 300 dpi becomes
			// 6000, then 6000*1440*0.5/300 gives 14400, the same as 3000*1440/300.
			DocXVar.MainPartWriter.WriteAttributeString("w:w", Convert.ToString((int)(PixelsToTwips((float)(DocXVar.uPageWidth / DocXVar.dFactor), DocXVar.dFactor, DocXVar.xDpi) + 0.5), ci2));
			DocXVar.MainPartWriter.WriteAttributeString("w:h", Convert.ToString((int)(PixelsToTwips((float)(DocXVar.uPageHeight / DocXVar.dFactor), DocXVar.dFactor, DocXVar.yDpi) + 0.5), ci2));
			DocXVar.MainPartWriter.WriteEndElement();

			DocXVar.MainPartWriter.WriteStartElement("w:pgMar");
			// All four margins are converted with yDpi, including left and right, and are scaled
			// by dFactor. A 300-pixel margin at 300 dpi with dFactor 1 gives 1440 twips.
			DocXVar.MainPartWriter.WriteAttributeString("w:top", Convert.ToString((int)(PixelsToTwips(DocXVar.uTopMargin, DocXVar.dFactor, DocXVar.yDpi) + 0.5), ci2));
			DocXVar.MainPartWriter.WriteAttributeString("w:right", Convert.ToString((int)(PixelsToTwips(DocXVar.uRightMargin, DocXVar.dFactor, DocXVar.yDpi) + 0.5), ci2));
			DocXVar.MainPartWriter.WriteAttributeString("w:bottom", Convert.ToString((int)(PixelsToTwips(DocXVar.uBottomMargin, DocXVar.dFactor, DocXVar.yDpi) + 0.5), ci2));
			DocXVar.MainPartWriter.WriteAttributeString("w:left", Convert.ToString((int)(PixelsToTwips(DocXVar.uLeftMargin, DocXVar.dFactor, DocXVar.yDpi) + 0.5), ci2));
			// These values are written without rounding, so a fractional dFactor can produce a
			// decimal number rather than a whole twip count.
			DocXVar.MainPartWriter.WriteAttributeString("w:header", Convert.ToString(DocXVar.dFactor * 720, ci2));
			DocXVar.MainPartWriter.WriteAttributeString("w:footer", Convert.ToString(DocXVar.dFactor * 720, ci2));
			DocXVar.MainPartWriter.WriteAttributeString("w:gutter", Convert.ToString(DocXVar.dFactor * 0, ci2));
			DocXVar.MainPartWriter.WriteEndElement();

			DocXVar.MainPartWriter.WriteStartElement("w:cols");
			DocXVar.MainPartWriter.WriteAttributeString("w:space", Convert.ToString(DocXVar.dFactor * 720, ci2));
			DocXVar.MainPartWriter.WriteEndElement();

			DocXVar.MainPartWriter.WriteStartElement("w:docGrid");
			DocXVar.MainPartWriter.WriteAttributeString("w:linePitch", Convert.ToString(DocXVar.dFactor * 360, ci2));
			DocXVar.MainPartWriter.WriteEndElement();

			//end section properties element
			DocXVar.MainPartWriter.WriteEndElement();

			//end paragraph properties element
			DocXVar.MainPartWriter.WriteEndElement();

			//end paragraph element
			DocXVar.MainPartWriter.WriteEndElement();
		}
		catch (Exception)
		{
			nRetVal = DOCXINTERROP_FAILURE;
		}

		return nRetVal;
	}

	/// <summary>
	/// Writes the final section's w:sectPr with the same values as WritePageProperties, but
	/// directly at the writer's current position instead of inside a paragraph. It opens and closes
	/// only its own w:sectPr, so w:body must still be open when it is called.
	/// </summary>
	internal static int WriteLastPageProperties(DocxVariables DocXVar)
	{
		int nRetVal = DOCXINTERROP_SUCCESS;
		CultureInfo ci2;

		try
		{
			ci2 = new CultureInfo("en-US");
			//write page attributes: size, margins, etc.

			DocXVar.MainPartWriter.WriteStartElement("w:sectPr");

			//we don't write dpi information because dpi is scaled
			DocXVar.MainPartWriter.WriteStartElement("w:pgSz");
			DocXVar.MainPartWriter.WriteAttributeString("w:w", Convert.ToString((int)(PixelsToTwips((float)(DocXVar.uPageWidth / DocXVar.dFactor), DocXVar.dFactor, DocXVar.xDpi) + 0.5), ci2));
			DocXVar.MainPartWriter.WriteAttributeString("w:h", Convert.ToString((int)(PixelsToTwips((float)(DocXVar.uPageHeight / DocXVar.dFactor), DocXVar.dFactor, DocXVar.yDpi) + 0.5), ci2));
			DocXVar.MainPartWriter.WriteEndElement();

			DocXVar.MainPartWriter.WriteStartElement("w:pgMar");
			DocXVar.MainPartWriter.WriteAttributeString("w:top", Convert.ToString((int)(PixelsToTwips(DocXVar.uTopMargin, DocXVar.dFactor, DocXVar.yDpi) + 0.5), ci2));
			DocXVar.MainPartWriter.WriteAttributeString("w:right", Convert.ToString((int)(PixelsToTwips(DocXVar.uRightMargin, DocXVar.dFactor, DocXVar.yDpi) + 0.5), ci2));
			DocXVar.MainPartWriter.WriteAttributeString("w:bottom", Convert.ToString((int)(PixelsToTwips(DocXVar.uBottomMargin, DocXVar.dFactor, DocXVar.yDpi) + 0.5), ci2));
			DocXVar.MainPartWriter.WriteAttributeString("w:left", Convert.ToString((int)(PixelsToTwips(DocXVar.uLeftMargin, DocXVar.dFactor, DocXVar.yDpi) + 0.5), ci2));
			DocXVar.MainPartWriter.WriteAttributeString("w:header", Convert.ToString(DocXVar.dFactor * 720, ci2));
			DocXVar.MainPartWriter.WriteAttributeString("w:footer", Convert.ToString(DocXVar.dFactor * 720, ci2));
			// This gutter value is formatted without ci2, but dFactor times 0 is 0, so the text is
			// "0" in any culture.
			DocXVar.MainPartWriter.WriteAttributeString("w:gutter", Convert.ToString(DocXVar.dFactor * 0));
			DocXVar.MainPartWriter.WriteEndElement();

			DocXVar.MainPartWriter.WriteStartElement("w:cols");
			DocXVar.MainPartWriter.WriteAttributeString("w:space", Convert.ToString(DocXVar.dFactor * 720, ci2));
			DocXVar.MainPartWriter.WriteEndElement();

			DocXVar.MainPartWriter.WriteStartElement("w:docGrid");
			DocXVar.MainPartWriter.WriteAttributeString("w:linePitch", Convert.ToString(DocXVar.dFactor * 360, ci2));
			DocXVar.MainPartWriter.WriteEndElement();

			//end page properties element
			DocXVar.MainPartWriter.WriteEndElement();
		}
		catch (Exception)
		{
			nRetVal = DOCXINTERROP_FAILURE;
		}

		return nRetVal;
	}

	/// <summary>
	/// Returns the smallest of the nCount offsets. A null pointer gives 0. A non-null pointer
	/// always has its first element read, so when nCount is 0 or 1 that element is returned.
	/// Offsets 120, 45 and 300 give 45.
	/// </summary>
	internal static unsafe double GetParagraphXInsertion(double* pdTasOffsets,
														 int nCount)
	{
		if (pdTasOffsets != null)
		{
			int i;
			double dMin;

			dMin = *pdTasOffsets;

			for (i = 1; i < nCount; i++)
			{
				if (*(pdTasOffsets + i) < dMin)
					dMin = *(pdTasOffsets + i);
			}

			return dMin;
		}
		return 0;
	}

	/// <summary>
	/// Writes one piece of text as a run in the current paragraph, opening the page's first
	/// paragraph when needed. Tab stops from pdTasOffsets are written as left tabs, and the run
	/// starts with a w:tab so the text lands on the next stop. After the run, a baseline jump of
	/// more than 3 starts a new paragraph with spacing before it, while nBaseLine2 of -1 closes the
	/// paragraph. Paragraph state lives in b1stParagraph and bParagraphOpened.
	/// </summary>
	internal static unsafe int WriteInlineTextOld(DocxVariables DocXVar,
												  char* pwszText,
												  tagLOGFONTA* pFont,
												  tagLOGPEN* pPen,
												  tagLOGBRUSH* pBrush,
												  double dY,
												  double dY2,
												  int nBaseLine1,
												  int nBaseLine2,
												  double* pdTasOffsets,
												  int nCount)
	{
		int nRetVal = DOCXINTERROP_SUCCESS;
		CultureInfo ci2;
		int i = 0;

		try
		{
			if (pwszText == null)
			{
				return DOCXINTERROP_E_INVALID_INPUT;
			}

			// Only the first text after DocXInteropStartNewpage opens a paragraph here. Passing
			// bFirstPar as 1 makes SetParagraphProp measure spacing from the top margin down to
			// dY.
			if (0 == DocXVar.b1stParagraph)
			{
				BeginParagraph(DocXVar);
				SetParagraphProp(DocXVar, dY, dY2, nBaseLine1, nBaseLine2, pFont, 0, 1, -1, 0);
				DocXVar.b1stParagraph = 1;
				DocXVar.bParagraphOpened = 1;
			}

			// nCount tab stops are read from pdTasOffsets, which must then point to at least that
			// many values.
			if (nCount != 0)
			{
				ci2 = new CultureInfo("en-US");

				DocXVar.MainPartWriter.WriteStartElement("w:pPr");
				DocXVar.MainPartWriter.WriteStartElement("w:tabs");

				while (i < nCount)
				{
					DocXVar.MainPartWriter.WriteStartElement("w:tab");
					DocXVar.MainPartWriter.WriteAttributeString("w:val", "left");
					// Tab positions are converted to twips with xDpi and rounded half up. An
					// offset of 150 pixels at 300 dpi with dFactor 1 gives 150*1440/300 = 720
					// twips.
					DocXVar.MainPartWriter.WriteAttributeString("w:pos", Convert.ToString((int)(PixelsToTwips((float)*(pdTasOffsets + i), DocXVar.dFactor, DocXVar.xDpi) + 0.5), ci2));
					DocXVar.MainPartWriter.WriteEndElement();

					i++;
				}
				DocXVar.MainPartWriter.WriteEndElement();
				DocXVar.MainPartWriter.WriteEndElement();
			}

			//write text element for inline text
			DocXVar.MainPartWriter.WriteStartElement("w:r");

			// AddTextStyle writes w:rPr, which comes first inside w:r, before the tab and the
			// text. Its status is stored but then overwritten by later steps.
			nRetVal = AddTextStyle(DocXVar, pFont, pPen, pBrush);

			//we do not write x and y position of inline text since the position is relative to paragraph
			DocXVar.MainPartWriter.WriteStartElement("w:tab");
			DocXVar.MainPartWriter.WriteEndElement();

			// xml:space="preserve" keeps the leading and trailing spaces of the text when the
			// document is read.
			DocXVar.MainPartWriter.WriteStartElement("w:t");
			DocXVar.MainPartWriter.WriteAttributeString("xml:space", "preserve");

			DocXVar.MainPartWriter.WriteString(new string(pwszText));

			//end text element (w:t)
			DocXVar.MainPartWriter.WriteEndElement();

			//end the text run element (w:r)
			DocXVar.MainPartWriter.WriteEndElement();

			//if dY and dY2 differ, we treat this text line as a sup/sub script line
			//which needs a new separate paragraph
			if (dY2 - dY > 3)
			{
				// A new paragraph starts only when both the vertical positions and the baselines
				// move by more than 3 pixels. For dY 100, dY2 110, nBaseLine1 50 and nBaseLine2
				// 60, the open paragraph is closed and a new one is opened whose spacing
				// SetParagraphProp derives from those baselines.
				if (nBaseLine2 != -1 && nBaseLine2 - nBaseLine1 > 3)
				{
					if (DocXVar.bParagraphOpened != 0)
					{
						EndParagraph(DocXVar);
						DocXVar.bParagraphOpened = 0;
					}
					BeginParagraph(DocXVar);
					SetParagraphProp(DocXVar, dY, dY2, nBaseLine1, nBaseLine2, pFont, 0, 0, -1, 0);
					DocXVar.bParagraphOpened = 1;
				}
				else if (nBaseLine2 == -1)
				{
					//end the paragraph element
					if (DocXVar.bParagraphOpened != 0)
					{
						EndParagraph(DocXVar);
						DocXVar.bParagraphOpened = 0;
					}
				}
			}
			else if (nBaseLine2 == -1)
			{
				//end the paragraph element
				if (DocXVar.bParagraphOpened != 0)
				{
					EndParagraph(DocXVar);
					DocXVar.bParagraphOpened = 0;
				}
			}
		}
		catch (Exception)
		{
			nRetVal = DOCXINTERROP_FAILURE;
		}

		return nRetVal;
	}

	/// <summary>
	/// Writes text as a one-run paragraph framed and anchored to the page at pRef. Besides the
	/// style from AddTextStyle, the run gets a w:w character scale of uScale. The paragraph is
	/// always closed here, so it never touches the paragraph flags that WriteInlineTextOld uses.
	/// The result is EndParagraph's status, which replaces the one from AddTextStyle.
	/// </summary>
	internal static unsafe int WriteTextFrameOld(DocxVariables DocXVar,
												 char* pwszText,
												 tagPOINT* pRef,
												 tagLOGFONTA* pFont,
												 tagLOGPEN* pPen,
												 tagLOGBRUSH* pBrush,
												 double dY,
												 int nBaseLine1,
												 int nBaseLine2,
												 ushort uScale)
	{
		int nRetVal = DOCXINTERROP_SUCCESS;
		CultureInfo ci2;

		try
		{
			if (pwszText == null)
			{
				return DOCXINTERROP_E_INVALID_INPUT;
			}

			if (pRef == null) return DOCXINTERROP_E_INVALID_INPUT;

			ci2 = new CultureInfo("en-US");

			//begin paragraph
			BeginParagraph(DocXVar);

			//set paragraph properties to anchor it at the position specified by pRef
			SetParagraphProp(DocXVar, dY, 0, nBaseLine1, nBaseLine2, pFont, 1, 0, -1, 0);

			//write paragraph frame properties element
			DocXVar.MainPartWriter.WriteStartElement("w:pPr");
			// The frame is positioned against the page on both axes with automatic height. x and y
			// are pRef converted to twips with the matching DPI and rounded half up, so pRef
			// (300,600) at 300 dpi with dFactor 1 gives w:x 1440 and w:y 2880.
			DocXVar.MainPartWriter.WriteStartElement("w:framePr");
			DocXVar.MainPartWriter.WriteAttributeString("w:hRule", "auto");
			DocXVar.MainPartWriter.WriteAttributeString("w:vAnchor", "page");
			DocXVar.MainPartWriter.WriteAttributeString("w:hAnchor", "page");
			DocXVar.MainPartWriter.WriteAttributeString("w:dropCap", "margin");

			DocXVar.MainPartWriter.WriteAttributeString("w:x", Convert.ToString((int)(PixelsToTwips(pRef->x, DocXVar.dFactor, DocXVar.xDpi) + 0.5), ci2));
			DocXVar.MainPartWriter.WriteAttributeString("w:y", Convert.ToString((int)(PixelsToTwips(pRef->y, DocXVar.dFactor, DocXVar.yDpi) + 0.5), ci2));
			DocXVar.MainPartWriter.WriteEndElement();
			DocXVar.MainPartWriter.WriteEndElement();

			DocXVar.MainPartWriter.WriteStartElement("w:r");
			nRetVal = AddTextStyle(DocXVar, pFont, pPen, pBrush);

			// This w:rPr follows the one AddTextStyle already wrote and carries only the w:w
			// scale. uScale is an unsigned integer, so formatting it without ci2 gives plain
			// digits.
			DocXVar.MainPartWriter.WriteStartElement("w:rPr");
			DocXVar.MainPartWriter.WriteStartElement("w:w");
			DocXVar.MainPartWriter.WriteAttributeString("w:val", Convert.ToString(uScale));
			DocXVar.MainPartWriter.WriteEndElement();

			//end w:rPr element
			DocXVar.MainPartWriter.WriteEndElement();

			DocXVar.MainPartWriter.WriteStartElement("w:t");
			DocXVar.MainPartWriter.WriteAttributeString("xml:space", "preserve");

			DocXVar.MainPartWriter.WriteString(new string(pwszText));

			//end w:t element
			DocXVar.MainPartWriter.WriteEndElement();

			//end w:r element
			DocXVar.MainPartWriter.WriteEndElement();

			//end w:p element
			nRetVal = EndParagraph(DocXVar);
		}
		catch (Exception)
		{
			nRetVal = DOCXINTERROP_FAILURE;
		}
		return nRetVal;
	}

	/// <summary>
	/// Writes the w:rPr run properties from the LOGFONT and pen. Bold, italic, underline and
	/// strike-through appear only when set, followed by the size and the face name in all four font
	/// slots. The pen colour becomes w:color only when lopnColor is above 0, so a colour of 0
	/// writes nothing. The brush is never read. Exceptions are not caught here and reach the
	/// caller's handler.
	/// </summary>
	internal static unsafe int AddTextStyle(DocxVariables DocXVar,
											tagLOGFONTA* pFont,
											tagLOGPEN* pPen,
											tagLOGBRUSH* pBrush)
	{
		DocXVar.MainPartWriter.WriteStartElement("w:rPr");

		if (pFont != null)
		{
			//write bold formatting
			if (pFont->lfWeight >= FW_BOLD)
			{
				DocXVar.MainPartWriter.WriteStartElement("w:b");
				DocXVar.MainPartWriter.WriteAttributeString("w:val", "true");
				DocXVar.MainPartWriter.WriteEndElement();
			}

			//write italic formatting - italic is boolean (BYTE: 1)
			if (pFont->lfItalic != 0)
			{
				DocXVar.MainPartWriter.WriteStartElement("w:i");
				DocXVar.MainPartWriter.WriteAttributeString("w:val", "true");
				DocXVar.MainPartWriter.WriteEndElement();
			}

			//write underline formatting - underline is boolean (BYTE: 1)
			if (pFont->lfUnderline != 0)
			{
				DocXVar.MainPartWriter.WriteStartElement("w:u");
				DocXVar.MainPartWriter.WriteAttributeString("w:val", "single");
				DocXVar.MainPartWriter.WriteEndElement();
			}

			//write strike out formatting
			if (pFont->lfStrikeOut != 0)
			{
				DocXVar.MainPartWriter.WriteStartElement("w:strike");
				DocXVar.MainPartWriter.WriteAttributeString("w:val", "true");
				DocXVar.MainPartWriter.WriteEndElement();
			}

			//write font size - LONG (32 bit signed integer, value in logical units)
			string strFontSize;
			CultureInfo ci2;
			ci2 = new CultureInfo("en-US");

			//fontsize in docx is double the actual font size, a whole number of half-points; a negative
			//lfHeight is the character height, so its magnitude gives the size
			strFontSize = Convert.ToString((int)(DocXVar.dFactor * ((Math.Abs(pFont->lfHeight) << 1) * 72.0) / DocXVar.xDpi + 0.5), ci2);

			DocXVar.MainPartWriter.WriteStartElement("w:sz");
			DocXVar.MainPartWriter.WriteAttributeString("w:val", strFontSize);
			DocXVar.MainPartWriter.WriteEndElement();

			//write font name - array of BYTE (8 bit unsigned integer)
			DocXVar.MainPartWriter.WriteStartElement("w:rFonts");

			// lfFaceName is a zero-terminated byte array. Each new string reads it up to the first
			// zero byte.
			sbyte* pFontName = (sbyte*)pFont->lfFaceName;
			DocXVar.MainPartWriter.WriteAttributeString("w:ascii", new string(pFontName));
			DocXVar.MainPartWriter.WriteAttributeString("w:hAnsi", new string(pFontName));
			DocXVar.MainPartWriter.WriteAttributeString("w:cs", new string(pFontName));
			DocXVar.MainPartWriter.WriteAttributeString("w:eastAsia", new string(pFontName));
			DocXVar.MainPartWriter.WriteAttributeString("w:hint", "cs");
			DocXVar.MainPartWriter.WriteEndElement();
		}

		if (pPen != null)
		{
			if (pPen->lopnColor > 0)
			{
				DocXVar.MainPartWriter.WriteStartElement("w:color");
				// The colour gets the same COLORREF-to-RRGGBB byte swap as the VML colours, but
				// without a leading #.
				DocXVar.MainPartWriter.WriteAttributeString("w:val", ToHexString((int)(((pPen->lopnColor & 0xFF) << 16) | (pPen->lopnColor & 0xFF00) | ((pPen->lopnColor >> 16) & 0xFF))));
				DocXVar.MainPartWriter.WriteEndElement();
			}
		}
		//background colors are not supported for text since text is to be rendered over image
		DocXVar.MainPartWriter.WriteEndElement();
		return DOCXINTERROP_SUCCESS;
	}

	/// <summary>
	/// Opens a w:p and leaves it open. EndParagraph closes whatever element is innermost, so the
	/// two calls must be balanced with nothing else left open between them.
	/// </summary>
	internal static int BeginParagraph(DocxVariables DocXVar)
	{
		DocXVar.MainPartWriter.WriteStartElement("w:p");
		return DOCXINTERROP_SUCCESS;
	}

	/// <summary>
	/// Writes w:pPr for the paragraph just opened: optional indents, spacing before and after, and
	/// the line rule. Framed text gets zero spacing before. The first paragraph of a page gets
	/// spacing from the top margin to dY, and later paragraphs get spacing from the baseline
	/// change. pLogFont is dereferenced on those last two paths and must be non-null there. Call
	/// this right after BeginParagraph, because w:pPr is the paragraph's first child.
	/// </summary>
	internal static unsafe int SetParagraphProp(DocxVariables DocXVar,
												double dY,
												double dY2,
												int nBaseLine1,
												int nBaseLine2,
												tagLOGFONTA* pLogFont,
												int bFrameText,
												int bFirstPar,
												double xInsertion,
												double dLineSpacing)
	{
		CultureInfo ci2;
		ci2 = new CultureInfo("en-US");

		DocXVar.MainPartWriter.WriteStartElement("w:pPr");

		// Framed text gets zero left and first-line indents and a right indent written as 0.01.
		if (bFrameText != 0)
		{
			DocXVar.MainPartWriter.WriteStartElement("w:ind");
			//these values seem to be significant to prevent the text going to another two lines
			DocXVar.MainPartWriter.WriteAttributeString("w:left", "0");
			DocXVar.MainPartWriter.WriteAttributeString("w:right", "0.01");
			DocXVar.MainPartWriter.WriteAttributeString("w:firstLine", "0");
			DocXVar.MainPartWriter.WriteEndElement();
		}

		// A positive xInsertion adds a first-line indent in twips with a right indent of 0. The
		// callers in this file pass -1, which skips it.
		if (xInsertion > 0)
		{
			DocXVar.MainPartWriter.WriteStartElement("w:ind");

			//we use text indent to fine tune lines of drawings into bounding x of line
			DocXVar.MainPartWriter.WriteAttributeString("w:firstLine", Convert.ToString((int)(PixelsToTwips((float)xInsertion, DocXVar.dFactor, DocXVar.xDpi) + 0.5), ci2));
			DocXVar.MainPartWriter.WriteAttributeString("w:right", "0");
			DocXVar.MainPartWriter.WriteEndElement();
		}

		// Spacing after is always 0; only the spacing before varies by case.
		DocXVar.MainPartWriter.WriteStartElement("w:spacing");
		DocXVar.MainPartWriter.WriteAttributeString("w:after", "0");

		if (bFrameText != 0)
		{
			DocXVar.MainPartWriter.WriteAttributeString("w:before", "0");
		}
		else
		{
			if (0 == bFirstPar)
			{
				bool bSpacingWritten = false;
				if (nBaseLine2 != -1)
				{
					// The second ascent is the second baseline minus the scaled lfHeight, so a
					// negative lfHeight adds the character height. The spacing is 55 percent of
					// the ascent gain, in twips at yDpi. With nBaseLine1 100, nBaseLine2 120,
					// lfHeight -20, dFactor 1, dY2 - dY above 3 and 300 dpi: nAscent2 is 140, the
					// gain is 40, 40*0.55 is 22 pixels, and 22*1440/300 = 105.6 is written as 106.
					double nAscent2 = nBaseLine2 - DocXVar.dFactor * pLogFont->lfHeight;
					int nAscent1 = nBaseLine1;

					if (nAscent2 - nAscent1 > 3 && dY2 - dY > 3)
					{
						float spacing;
						spacing = (float)(DocXVar.dFactor * ((float)((nAscent2 - nAscent1) * 0.55) * 72.0 * 20.0) / DocXVar.yDpi);
						DocXVar.MainPartWriter.WriteAttributeString("w:before", Convert.ToString((int)(spacing + 0.5), ci2));
						bSpacingWritten = true;
					}
				}
				// Every other case writes zero spacing before, so the attribute is always present.
				if (!bSpacingWritten)
				{
					DocXVar.MainPartWriter.WriteAttributeString("w:before", "0");
				}
			}
			else
			{
				// The spacing is the distance from the top margin to dY, never below 0, less 55
				// percent of the scaled lfHeight when that is smaller. With dY 400, top margin
				// 100, lfHeight -40 and dFactor 1: max is 300, dCharHeight is -22, and the spacing
				// is 322 pixels. At 300 dpi that is 1545.6 twips, written as 1546.
				double diff = dY - DocXVar.uTopMargin;
				double max;
				if (diff > 0)
					max = diff;
				else
					max = 0;

				double dCharHeight = DocXVar.dFactor * pLogFont->lfHeight * 0.55;

				double spacing;

				if (dCharHeight < max)
				{
					spacing = max - dCharHeight;
				}
				else
				{
					spacing = max;
				}

				DocXVar.MainPartWriter.WriteAttributeString("w:before", Convert.ToString((int)(PixelsToTwips((float)spacing, DocXVar.dFactor, DocXVar.yDpi) + 0.5), ci2));
			}
		}
		//line spacing
		if (0 != dLineSpacing)
		{
			// A non-zero dLineSpacing is negated, truncated to int, multiplied by 20 and dFactor,
			// and paired with the exact rule. A value of -12 with dFactor 1 gives 240.
			DocXVar.MainPartWriter.WriteAttributeString("w:line", Convert.ToString(DocXVar.dFactor * (int)(-dLineSpacing) * 20, ci2));
			DocXVar.MainPartWriter.WriteAttributeString("w:lineRule", "exact");
		}
		else
		{
			DocXVar.MainPartWriter.WriteAttributeString("w:lineRule", "single");
			DocXVar.MainPartWriter.WriteAttributeString("w:line", "");
		}

		//end spacing element
		DocXVar.MainPartWriter.WriteEndElement();

		//end paragraph property element
		DocXVar.MainPartWriter.WriteEndElement();

		return DOCXINTERROP_SUCCESS;
	}

	/// <summary>
	/// Closes the innermost open element. That element is a w:p only when BeginParagraph was called
	/// and every element opened since then has already been closed.
	/// </summary>
	internal static int EndParagraph(DocxVariables DocXVar)
	{
		DocXVar.MainPartWriter.WriteEndElement();
		return DOCXINTERROP_SUCCESS;
	}

	/// <summary>
	/// Writes a paragraph holding one DrawingML picture anchored to the page. prcTarget-&gt;left
	/// and -&gt;top give the position, while -&gt;right and -&gt;bottom are used directly as width
	/// and height. docPr id and relativeHeight use iImageId, while the picture id, name and rId use
	/// iImageId - 1. With iImageId at 3, docPr id is 3, the name is picture2 and r:embed is rId2,
	/// which must match the embedded image's relationship id.
	/// </summary>
	internal static unsafe int WriteFloatingImage(DocxVariables DocXVar,
												  tagRECT* prcTarget,
												  int bAnnotation)
	{
		int nRetVal = DOCXINTERROP_SUCCESS;
		CultureInfo ci2;

		// The null check is outside the try, so it returns before any element is started.
		if (prcTarget == null)
		{
			return DOCXINTERROP_E_INVALID_INPUT;
		}

		try
		{
			ci2 = new CultureInfo("en-US");

			//begin paragraph element
			DocXVar.MainPartWriter.WriteStartElement("w:p");

			//write run element for the image
			DocXVar.MainPartWriter.WriteStartElement("w:r");

			//write drawing element for the image
			DocXVar.MainPartWriter.WriteStartElement("w:drawing");

			//write anchor element
			DocXVar.MainPartWriter.WriteStartElement("wp:anchor");
			DocXVar.MainPartWriter.WriteAttributeString("distT", "0");
			DocXVar.MainPartWriter.WriteAttributeString("distB", "0");
			DocXVar.MainPartWriter.WriteAttributeString("distL", "0");
			DocXVar.MainPartWriter.WriteAttributeString("distR", "0");
			DocXVar.MainPartWriter.WriteAttributeString("simplePos", "0");

			if (bAnnotation != 0)
			{
				//we have to set behind doc to false to prevent the document to
				//render over the annotations
				DocXVar.MainPartWriter.WriteAttributeString("behindDoc", "false");
			}
			else
			{
				// Images that are not annotations sit behind the text.
				DocXVar.MainPartWriter.WriteAttributeString("behindDoc", "true");
			}

			DocXVar.MainPartWriter.WriteAttributeString("locked", "0");
			DocXVar.MainPartWriter.WriteAttributeString("layoutInCell", "1");
			DocXVar.MainPartWriter.WriteAttributeString("allowOverlap", "true");
			//id should not be zero, that is why we start imagid from 1
			DocXVar.MainPartWriter.WriteAttributeString("relativeHeight", Convert.ToString(DocXVar.iImageId));

			//write simplePos - dummy values are there since simple pos is set to false above
			DocXVar.MainPartWriter.WriteStartElement("wp:simplePos");
			DocXVar.MainPartWriter.WriteAttributeString("x", "0");
			DocXVar.MainPartWriter.WriteAttributeString("y", "0");
			DocXVar.MainPartWriter.WriteEndElement();

			//write positionH - we support page level margin left
			DocXVar.MainPartWriter.WriteStartElement("wp:positionH");
			DocXVar.MainPartWriter.WriteAttributeString("relativeFrom", "page");
			DocXVar.MainPartWriter.WriteStartElement("wp:posOffset");
			// Offsets are converted to EMU and truncated. 300 pixels at 300 dpi with dFactor 1
			// gives 914400 EMU.
			DocXVar.MainPartWriter.WriteString(Convert.ToString(PixelToEMU(prcTarget->left, DocXVar.dFactor, DocXVar.xDpi), ci2));
			DocXVar.MainPartWriter.WriteEndElement();
			DocXVar.MainPartWriter.WriteEndElement();

			//write positionV - we support page level margin top
			DocXVar.MainPartWriter.WriteStartElement("wp:positionV");
			DocXVar.MainPartWriter.WriteAttributeString("relativeFrom", "page");
			DocXVar.MainPartWriter.WriteStartElement("wp:posOffset");
			DocXVar.MainPartWriter.WriteString(Convert.ToString(PixelToEMU(prcTarget->top, DocXVar.dFactor, DocXVar.yDpi), ci2));
			DocXVar.MainPartWriter.WriteEndElement();
			DocXVar.MainPartWriter.WriteEndElement();

			//write picture extent/dimension - dimension must be in EMU -unit for Open XML specification
			DocXVar.MainPartWriter.WriteStartElement("wp:extent");
			// The extent takes right and bottom as width and height. The same values are repeated
			// in a:ext below, and the two must stay in step.
			DocXVar.MainPartWriter.WriteAttributeString("cx", Convert.ToString(PixelToEMU(prcTarget->right, DocXVar.dFactor, DocXVar.xDpi), ci2));
			DocXVar.MainPartWriter.WriteAttributeString("cy", Convert.ToString(PixelToEMU(prcTarget->bottom, DocXVar.dFactor, DocXVar.yDpi), ci2));
			DocXVar.MainPartWriter.WriteEndElement();

			//write effect extent - frame for the image in EMU
			DocXVar.MainPartWriter.WriteStartElement("wp:effectExtent");
			// A fixed effect extent of 19050 EMU on each side, which is 1.5 points at 12700 EMU
			// per point.
			DocXVar.MainPartWriter.WriteAttributeString("l", "19050");
			DocXVar.MainPartWriter.WriteAttributeString("t", "19050");
			DocXVar.MainPartWriter.WriteAttributeString("r", "19050");
			DocXVar.MainPartWriter.WriteAttributeString("b", "19050");
			DocXVar.MainPartWriter.WriteEndElement();

			//write wrap mode
			DocXVar.MainPartWriter.WriteStartElement("wp:wrapNone");
			DocXVar.MainPartWriter.WriteEndElement();

			//write general document properties - set id and name
			DocXVar.MainPartWriter.WriteStartElement("wp:docPr");
			DocXVar.MainPartWriter.WriteAttributeString("id", Convert.ToString(DocXVar.iImageId));
			DocXVar.MainPartWriter.WriteAttributeString("name", "picture" + Convert.ToString(DocXVar.iImageId - 1));
			DocXVar.MainPartWriter.WriteAttributeString("descr", "picture" + Convert.ToString(DocXVar.iImageId - 1) + ".jpeg");
			DocXVar.MainPartWriter.WriteEndElement();

			//write graphic frame property - lock aspect ratio - set default to 1
			DocXVar.MainPartWriter.WriteStartElement("wp:cNvGraphicFramePr");
			DocXVar.MainPartWriter.WriteStartElement("a:graphicFrameLocks");
			// Elements using the a: and pic: prefixes declare them locally, because the root
			// written in DocXInteropWriterInit declares neither.
			DocXVar.MainPartWriter.WriteAttributeString("xmlns:a", "http://schemas.openxmlformats.org/drawingml/2006/main");
			DocXVar.MainPartWriter.WriteAttributeString("noChangeAspect", "1");
			DocXVar.MainPartWriter.WriteEndElement();
			DocXVar.MainPartWriter.WriteEndElement();

			//write graphic data namespace
			DocXVar.MainPartWriter.WriteStartElement("a:graphic");
			DocXVar.MainPartWriter.WriteAttributeString("xmlns:a", "http://schemas.openxmlformats.org/drawingml/2006/main");
			DocXVar.MainPartWriter.WriteStartElement("a:graphicData");
			DocXVar.MainPartWriter.WriteAttributeString("uri", "http://schemas.openxmlformats.org/drawingml/2006/picture");

			// pic:pic holds the non-visual properties, the blip fill that points at the image, and
			// the shape properties, in that order.
			DocXVar.MainPartWriter.WriteStartElement("pic:pic");
			DocXVar.MainPartWriter.WriteAttributeString("xmlns:pic", "http://schemas.openxmlformats.org/drawingml/2006/picture");

			//write picture properties
			DocXVar.MainPartWriter.WriteStartElement("pic:nvPicPr");
			DocXVar.MainPartWriter.WriteStartElement("pic:cNvPr");

			//image id is already incremented before writing image in the document
			DocXVar.MainPartWriter.WriteAttributeString("id", Convert.ToString(DocXVar.iImageId - 1));

			DocXVar.MainPartWriter.WriteAttributeString("name", "picture" + Convert.ToString(DocXVar.iImageId - 1));
			DocXVar.MainPartWriter.WriteEndElement();

			//picture non-visual properties - default values
			DocXVar.MainPartWriter.WriteStartElement("pic:cNvPicPr");
			DocXVar.MainPartWriter.WriteEndElement();

			//end nvPicPr element
			DocXVar.MainPartWriter.WriteEndElement();

			//write fill format for the picture
			DocXVar.MainPartWriter.WriteStartElement("pic:blipFill");
			DocXVar.MainPartWriter.WriteStartElement("a:blip");

			// The r:embed value is "rId" followed by iImageId - 1.
			DocXVar.MainPartWriter.WriteAttributeString("r:embed", "rId" + Convert.ToString(DocXVar.iImageId - 1));
			DocXVar.MainPartWriter.WriteEndElement();

			DocXVar.MainPartWriter.WriteStartElement("a:stretch");
			DocXVar.MainPartWriter.WriteEndElement();
			DocXVar.MainPartWriter.WriteEndElement();

			//write shape properties - page offset position x, y and extent cx, cy
			DocXVar.MainPartWriter.WriteStartElement("pic:spPr");
			DocXVar.MainPartWriter.WriteStartElement("a:xfrm");

			//picture offset - currently it cannot be set
			DocXVar.MainPartWriter.WriteStartElement("a:off");
			DocXVar.MainPartWriter.WriteAttributeString("x", "0");
			DocXVar.MainPartWriter.WriteAttributeString("y", "0");
			DocXVar.MainPartWriter.WriteEndElement();

			//offset extent - same as above wp:extent
			DocXVar.MainPartWriter.WriteStartElement("a:ext");
			DocXVar.MainPartWriter.WriteAttributeString("cx", Convert.ToString(PixelToEMU(prcTarget->right, DocXVar.dFactor, DocXVar.xDpi), ci2));
			DocXVar.MainPartWriter.WriteAttributeString("cy", Convert.ToString(PixelToEMU(prcTarget->bottom, DocXVar.dFactor, DocXVar.yDpi), ci2));
			DocXVar.MainPartWriter.WriteEndElement();

			//end transform element for shape property
			DocXVar.MainPartWriter.WriteEndElement();

			DocXVar.MainPartWriter.WriteStartElement("a:prstGeom");
			DocXVar.MainPartWriter.WriteAttributeString("prst", "rect");
			DocXVar.MainPartWriter.WriteEndElement();

			//end shape property element
			DocXVar.MainPartWriter.WriteEndElement();
			//end picture, graphic data and graphic elements
			DocXVar.MainPartWriter.WriteEndElement();
			DocXVar.MainPartWriter.WriteEndElement();
			DocXVar.MainPartWriter.WriteEndElement();
			//end anchor and drawing elements
			DocXVar.MainPartWriter.WriteEndElement();
			DocXVar.MainPartWriter.WriteEndElement();
			//end run element
			DocXVar.MainPartWriter.WriteEndElement();

			//end paragraph element
			DocXVar.MainPartWriter.WriteEndElement();
		}
		catch (Exception)
		{
			nRetVal = DOCXINTERROP_FAILURE;
		}

		return nRetVal;
	}

	/// <summary>
	/// Writes a v:stroke child for the pen's style, mapping GDI dash styles to VML dash names.
	/// PS_NULL turns the stroke off instead, and an unknown style falls back to solid. With no pen,
	/// nothing is written and success is returned. The caller must have written all attributes of
	/// the enclosing shape first.
	/// </summary>
	internal static unsafe int WritePenStyle(DocxVariables DocXVar, tagLOGPEN* pPen)
	{
		int nRetVal = DOCXINTERROP_SUCCESS;

		try
		{
			if (pPen == null)
			{
				return DOCXINTERROP_SUCCESS;
			}

			DocXVar.MainPartWriter.WriteStartElement("v:stroke");
			switch (pPen->lopnStyle)
			{
				case PS_SOLID:
					DocXVar.MainPartWriter.WriteAttributeString("dashstyle", "solid");
					break;

				case PS_DASH:
					DocXVar.MainPartWriter.WriteAttributeString("dashstyle", "shortdash");
					break;

				case PS_DOT:
					DocXVar.MainPartWriter.WriteAttributeString("dashstyle", "shortdot");
					break;

				case PS_DASHDOT:
					DocXVar.MainPartWriter.WriteAttributeString("dashstyle", "shortdashdot");
					break;

				case PS_DASHDOTDOT:
					DocXVar.MainPartWriter.WriteAttributeString("dashstyle", "shortdashdotdot");
					break;

				case PS_NULL:
					DocXVar.MainPartWriter.WriteAttributeString("on", "false");
					break;

				default:
					DocXVar.MainPartWriter.WriteAttributeString("dashstyle", "solid");
					break;
			}

			DocXVar.MainPartWriter.WriteEndElement();
		}
		catch (Exception)
		{
			nRetVal = DOCXINTERROP_FAILURE;
		}

		return nRetVal;
	}

	/// <summary>
	/// Writes a v:fill child. A solid brush uses its colour, a hatched brush gets a pattern fill
	/// with its colour plus WriteHatchStyle inside, and any other style is written as solid. A null
	/// or BS_NULL brush writes nothing and returns success.
	/// </summary>
	internal static unsafe int WriteBrushStyle(DocxVariables DocXVar, tagLOGBRUSH* pBrush)
	{
		int nRetVal = DOCXINTERROP_SUCCESS;

		//nothing is written for a missing or null brush
		try
		{
			if (pBrush == null)
			{
				return DOCXINTERROP_SUCCESS;
			}
			if (pBrush->lbStyle == BS_NULL)
			{
				return DOCXINTERROP_SUCCESS;
			}

			DocXVar.MainPartWriter.WriteStartElement("v:fill");
			switch (pBrush->lbStyle)
			{
				case BS_SOLID:
					DocXVar.MainPartWriter.WriteAttributeString("type", "solid");
					// The same COLORREF-to-RRGGBB byte swap as for pen colours, written with a #
					// prefix.
					DocXVar.MainPartWriter.WriteAttributeString("color", "#" + ToHexString((int)(((pBrush->lbColor & 0xFF) << 16) | (pBrush->lbColor & 0xFF00) | ((pBrush->lbColor >> 16) & 0xFF))));
					break;

				case BS_HATCHED:
					DocXVar.MainPartWriter.WriteAttributeString("type", "pattern");
					DocXVar.MainPartWriter.WriteAttributeString("color", "#" + ToHexString((int)(((pBrush->lbColor & 0xFF) << 16) | (pBrush->lbColor & 0xFF00) | ((pBrush->lbColor >> 16) & 0xFF))));
					// WriteHatchStyle runs while v:fill is still open, so anything it writes goes
					// into that element.
					WriteHatchStyle(DocXVar, pBrush);
					break;

				default:
					DocXVar.MainPartWriter.WriteAttributeString("type", "solid");
					DocXVar.MainPartWriter.WriteAttributeString("color", "#" + ToHexString((int)(((pBrush->lbColor & 0xFF) << 16) | (pBrush->lbColor & 0xFF00) | ((pBrush->lbColor >> 16) & 0xFF))));
					break;
			}

			DocXVar.MainPartWriter.WriteEndElement();
		}
		catch (Exception)
		{
			nRetVal = DOCXINTERROP_FAILURE;
		}

		return nRetVal;
	}

	/// <summary>
	/// Writes a VML v:oval inside the box spanned by the two radii around the centre, with the pen
	/// and brush handled as for rectangles. Each ellipse takes the next z-index from iObjectId. A
	/// null centre or a zero radius returns DOCXINTERROP_E_INVALID_INPUT before any XML is written.
	/// </summary>
	internal static unsafe int WriteEllipse(DocxVariables DocXVar, tagPOINT* pCenter, uint uXRadius, uint uYRadius, tagLOGPEN* pPen, tagLOGBRUSH* pBrush)
	{
		int nRetVal = DOCXINTERROP_SUCCESS;
		CultureInfo ci2;

		try
		{
			/* validate input - if not valid return error */
			if (null == pCenter || 0 == uXRadius || 0 == uYRadius)
			{
				return DOCXINTERROP_E_INVALID_INPUT;
			}

			ci2 = new CultureInfo("en-US");

			//calculate dimension of the wrapping rectangle
			int uX = pCenter->x - (int)uXRadius;
			int uY = pCenter->y - (int)uYRadius;
			int uWidth, uHeight;
			uWidth = (int)uXRadius << 1;
			uHeight = (int)uYRadius << 1;
			string strStyle = "position:absolute;" + "margin-left:" + Convert.ToString(PixelsToPoints(uX, DocXVar.dFactor, DocXVar.xDpi), ci2)
				+ "pt;margin-top:" + Convert.ToString(PixelsToPoints(uY, DocXVar.dFactor, DocXVar.yDpi), ci2)
				+ "pt;width:" + Convert.ToString(PixelsToPoints(uWidth, DocXVar.dFactor, DocXVar.xDpi), ci2)
				+ "pt;height:" + Convert.ToString(PixelsToPoints(uHeight, DocXVar.dFactor, DocXVar.yDpi), ci2)
				+ "pt;" + "z-index:" + Convert.ToString(++DocXVar.iObjectId) + ";" +
				"mso-position-horizontal-relative:page;mso-position-vertical-relative:page";

			//begin an element
			BeginShape(DocXVar);
			DocXVar.MainPartWriter.WriteStartElement("w:pict");
			DocXVar.MainPartWriter.WriteStartElement("v:oval");
			DocXVar.MainPartWriter.WriteAttributeString("style", strStyle);
			if (pPen != null)
			{
				int nPenWidth;
				if (pPen->lopnWidth.x > pPen->lopnWidth.y)
					nPenWidth = pPen->lopnWidth.x;
				else
					nPenWidth = pPen->lopnWidth.y;

				DocXVar.MainPartWriter.WriteAttributeString("strokecolor", "#" + ToHexString((int)(((pPen->lopnColor & 0xFF) << 16) | (pPen->lopnColor & 0xFF00) | ((pPen->lopnColor >> 16) & 0xFF))));
				DocXVar.MainPartWriter.WriteAttributeString("strokeweight", Convert.ToString(PixelsToPoints(nPenWidth, DocXVar.dFactor, DocXVar.xDpi), ci2) + "pt");
			}

			if (pBrush != null && (pBrush->lbStyle != BS_NULL))
			{
				DocXVar.MainPartWriter.WriteAttributeString("filled", "true");
			}
			else
			{
				DocXVar.MainPartWriter.WriteAttributeString("filled", "false");
			}
			WriteBrushStyle(DocXVar, pBrush);
			WritePenStyle(DocXVar, pPen);
			//end ellipse element
			DocXVar.MainPartWriter.WriteEndElement();
			DocXVar.MainPartWriter.WriteEndElement();
			EndShape(DocXVar);
		}
		catch (Exception)
		{
			nRetVal = DOCXINTERROP_FAILURE;
		}

		return nRetVal;
	}

	/// <summary>
	/// Writes the children of a DrawingML theme as raw markup: the colour scheme, the font scheme
	/// and the format scheme, followed by empty object defaults and an empty extra colour scheme
	/// list. WriteRaw emits each string as given, with no escaping or checking. The function opens
	/// no root element and declares no a: namespace, so the writer must already be inside an
	/// element where that prefix is declared. A null writer returns DOCXINTERROP_E_INVALID_INPUT.
	/// </summary>
	internal static int InitializeThemePart(XmlTextWriter ThemePartWriter)
	{
		int nRetVal = DOCXINTERROP_SUCCESS;

		try
		{
			if (ThemePartWriter == null)
			{
				return DOCXINTERROP_E_INVALID_INPUT;
			}
			//BeginThemeElements
			ThemePartWriter.WriteRaw("<a:themeElements>");

			//ThemeColorScheme
			ThemePartWriter.WriteRaw("<a:clrScheme name=\"Custom 2\">");

			// Each of the twelve scheme slots gets a fixed colour. dk1 and lt1 use system colours
			// with a stored lastClr value, and the other slots use sRGB values.
			ThemePartWriter.WriteRaw("<a:dk1>");
			ThemePartWriter.WriteRaw("<a:sysClr val=\"windowText\" lastClr=\"000000\"/>");
			ThemePartWriter.WriteRaw("</a:dk1>");

			ThemePartWriter.WriteRaw("<a:lt1>");
			ThemePartWriter.WriteRaw("<a:sysClr val=\"window\" lastClr=\"F5F5F5\"/>");
			ThemePartWriter.WriteRaw("</a:lt1>");

			ThemePartWriter.WriteRaw("<a:dk2>");
			ThemePartWriter.WriteRaw("<a:srgbClr val=\"1F497D\"/>");
			ThemePartWriter.WriteRaw("</a:dk2>");

			ThemePartWriter.WriteRaw("<a:lt2>");
			ThemePartWriter.WriteRaw("<a:srgbClr val=\"EEECE1\"/>");
			ThemePartWriter.WriteRaw("</a:lt2>");

			ThemePartWriter.WriteRaw("<a:accent1>");
			ThemePartWriter.WriteRaw("<a:srgbClr val=\"000000\"/>");
			ThemePartWriter.WriteRaw("</a:accent1>");

			ThemePartWriter.WriteRaw("<a:accent2>");
			ThemePartWriter.WriteRaw("<a:srgbClr val=\"FD0CFF\"/>");
			ThemePartWriter.WriteRaw("</a:accent2>");

			ThemePartWriter.WriteRaw("<a:accent3>");
			ThemePartWriter.WriteRaw("<a:srgbClr val=\"E36C09\"/>");
			ThemePartWriter.WriteRaw("</a:accent3>");

			ThemePartWriter.WriteRaw("<a:accent4>");
			ThemePartWriter.WriteRaw("<a:srgbClr val=\"000000\"/>");
			ThemePartWriter.WriteRaw("</a:accent4>");

			ThemePartWriter.WriteRaw("<a:accent5>");
			ThemePartWriter.WriteRaw("<a:srgbClr val=\"548DD4\"/>");
			ThemePartWriter.WriteRaw("</a:accent5>");

			ThemePartWriter.WriteRaw("<a:accent6>");
			ThemePartWriter.WriteRaw("<a:srgbClr val=\"FE66FF\"/>");
			ThemePartWriter.WriteRaw("</a:accent6>");

			ThemePartWriter.WriteRaw("<a:hlink>");
			ThemePartWriter.WriteRaw("<a:srgbClr val=\"E36C09\"/>");
			ThemePartWriter.WriteRaw("</a:hlink>");

			ThemePartWriter.WriteRaw("<a:folHlink>");
			ThemePartWriter.WriteRaw("<a:srgbClr val=\"7030A0\"/>");
			ThemePartWriter.WriteRaw("</a:folHlink>");

			//EndThemeColorScheme
			ThemePartWriter.WriteRaw("</a:clrScheme>");

			//BeginThemeFontScheme
			ThemePartWriter.WriteRaw("<a:fontScheme name=\"Office\">");

			// The major and minor fonts each list a Latin typeface, empty East Asian and
			// complex-script typefaces, and a typeface for each script.
			ThemePartWriter.WriteRaw("<a:majorFont>");
			ThemePartWriter.WriteRaw("<a:latin typeface=\"Cambria\"/>");
			ThemePartWriter.WriteRaw("<a:ea typeface=\"\"/>");
			ThemePartWriter.WriteRaw("<a:cs typeface=\"\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Arab\" typeface=\"Times New Roman\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Hebr\" typeface=\"Times New Roman\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Thai\" typeface=\"Angsana New\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Ethi\" typeface=\"Nyala\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Beng\" typeface=\"Vrinda\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Gujr\" typeface=\"Shruti\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Khmr\" typeface=\"MoolBoran\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Knda\" typeface=\"Tunga\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Guru\" typeface=\"Raavi\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Cans\" typeface=\"Euphemia\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Cher\" typeface=\"Plantagenet Cherokee\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Yiii\" typeface=\"Microsoft Yi Baiti\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Tibt\" typeface=\"Microsoft Himalaya\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Thaa\" typeface=\"MV Boli\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Deva\" typeface=\"Mangal\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Telu\" typeface=\"Gautami\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Taml\" typeface=\"Latha\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Syrc\" typeface=\"Estrangelo Edessa\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Orya\" typeface=\"Kalinga\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Mlym\" typeface=\"Kartika\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Laoo\" typeface=\"DokChampa\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Sinh\" typeface=\"Iskoola Pota\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Mong\" typeface=\"Mongolian Baiti\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Viet\" typeface=\"Times New Roman\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Uigh\" typeface=\"Microsoft Uighur\"/>");
			ThemePartWriter.WriteRaw("</a:majorFont>");

			ThemePartWriter.WriteRaw("<a:minorFont>");
			ThemePartWriter.WriteRaw("<a:latin typeface=\"Calibri\"/>");
			ThemePartWriter.WriteRaw("<a:ea typeface=\"\"/>");
			ThemePartWriter.WriteRaw("<a:cs typeface=\"\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Arab\" typeface=\"Arial\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Hebr\" typeface=\"Arial\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Thai\" typeface=\"Cordia New\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Ethi\" typeface=\"Nyala\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Beng\" typeface=\"Vrinda\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Gujr\" typeface=\"Shruti\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Khmr\" typeface=\"DaunPenh\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Knda\" typeface=\"Tunga\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Guru\" typeface=\"Raavi\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Cans\" typeface=\"Euphemia\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Cher\" typeface=\"Plantagenet Cherokee\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Yiii\" typeface=\"Microsoft Yi Baiti\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Tibt\" typeface=\"Microsoft Himalaya\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Thaa\" typeface=\"MV Boli\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Deva\" typeface=\"Mangal\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Telu\" typeface=\"Gautami\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Taml\" typeface=\"Latha\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Syrc\" typeface=\"Estrangelo Edessa\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Orya\" typeface=\"Kalinga\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Mlym\" typeface=\"Kartika\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Laoo\" typeface=\"DokChampa\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Sinh\" typeface=\"Iskoola Pota\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Mong\" typeface=\"Mongolian Baiti\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Viet\" typeface=\"Arial\"/>");
			ThemePartWriter.WriteRaw("<a:font script=\"Uigh\" typeface=\"Microsoft Uighur\"/>");
			ThemePartWriter.WriteRaw("</a:minorFont>");

			ThemePartWriter.WriteRaw("</a:fontScheme>");

			// The format scheme lists three fill styles, three line styles, three effect styles
			// and three background fills, in that order.
			ThemePartWriter.WriteRaw("<a:fmtScheme name=\"Office\">");
			ThemePartWriter.WriteRaw("<a:fillStyleLst>");
			ThemePartWriter.WriteRaw("<a:solidFill>");
			ThemePartWriter.WriteRaw("<a:schemeClr val=\"phClr\"/>");
			ThemePartWriter.WriteRaw("</a:solidFill>");
			ThemePartWriter.WriteRaw("<a:gradFill rotWithShape=\"1\">");
			ThemePartWriter.WriteRaw("<a:gsLst>");
			ThemePartWriter.WriteRaw("<a:gs pos=\"0\">");
			ThemePartWriter.WriteRaw("<a:schemeClr val=\"phClr\">");
			ThemePartWriter.WriteRaw("<a:tint val=\"50000\"/>");
			ThemePartWriter.WriteRaw("<a:satMod val=\"300000\"/>");
			ThemePartWriter.WriteRaw("</a:schemeClr>");
			ThemePartWriter.WriteRaw("</a:gs>");
			ThemePartWriter.WriteRaw("<a:gs pos=\"35000\">");
			ThemePartWriter.WriteRaw("<a:schemeClr val=\"phClr\">");
			ThemePartWriter.WriteRaw("<a:tint val=\"37000\"/>");
			ThemePartWriter.WriteRaw("<a:satMod val=\"300000\"/>");
			ThemePartWriter.WriteRaw("</a:schemeClr>");
			ThemePartWriter.WriteRaw("</a:gs>");
			ThemePartWriter.WriteRaw("<a:gs pos=\"100000\">");
			ThemePartWriter.WriteRaw("<a:schemeClr val=\"phClr\">");
			ThemePartWriter.WriteRaw("<a:tint val=\"15000\"/>");
			ThemePartWriter.WriteRaw("<a:satMod val=\"350000\"/>");
			ThemePartWriter.WriteRaw("</a:schemeClr>");
			ThemePartWriter.WriteRaw("</a:gs>");
			ThemePartWriter.WriteRaw("</a:gsLst>");
			ThemePartWriter.WriteRaw("<a:lin ang=\"16200000\" scaled=\"1\"/>");
			ThemePartWriter.WriteRaw("</a:gradFill>");
			ThemePartWriter.WriteRaw("<a:gradFill rotWithShape=\"1\">");
			ThemePartWriter.WriteRaw("<a:gsLst>");
			ThemePartWriter.WriteRaw("<a:gs pos=\"0\">");
			ThemePartWriter.WriteRaw("<a:schemeClr val=\"phClr\">");
			ThemePartWriter.WriteRaw("<a:shade val=\"51000\"/>");
			ThemePartWriter.WriteRaw("<a:satMod val=\"130000\"/>");
			ThemePartWriter.WriteRaw("</a:schemeClr>");
			ThemePartWriter.WriteRaw("</a:gs>");
			ThemePartWriter.WriteRaw("<a:gs pos=\"80000\">");
			ThemePartWriter.WriteRaw("<a:schemeClr val=\"phClr\">");
			ThemePartWriter.WriteRaw("<a:shade val=\"93000\"/>");
			ThemePartWriter.WriteRaw("<a:satMod val=\"130000\"/>");
			ThemePartWriter.WriteRaw("</a:schemeClr>");
			ThemePartWriter.WriteRaw("</a:gs>");
			ThemePartWriter.WriteRaw("<a:gs pos=\"100000\">");
			ThemePartWriter.WriteRaw("<a:schemeClr val=\"phClr\">");
			ThemePartWriter.WriteRaw("<a:shade val=\"94000\"/>");
			ThemePartWriter.WriteRaw("<a:satMod val=\"135000\"/>");
			ThemePartWriter.WriteRaw("</a:schemeClr>");
			ThemePartWriter.WriteRaw("</a:gs>");
			ThemePartWriter.WriteRaw("</a:gsLst>");
			ThemePartWriter.WriteRaw("<a:lin ang=\"16200000\" scaled=\"0\"/>");
			ThemePartWriter.WriteRaw("</a:gradFill>");
			ThemePartWriter.WriteRaw("</a:fillStyleLst>");
			ThemePartWriter.WriteRaw("<a:lnStyleLst>");
			// Line widths are in EMU: 9525, 25400 and 38100 are 0.75, 2 and 3 points.
			ThemePartWriter.WriteRaw("<a:ln w=\"9525\" cap=\"flat\" cmpd=\"sng\" algn=\"ctr\">");
			ThemePartWriter.WriteRaw("<a:solidFill>");
			ThemePartWriter.WriteRaw("<a:schemeClr val=\"phClr\">");
			ThemePartWriter.WriteRaw("<a:shade val=\"95000\"/>");
			ThemePartWriter.WriteRaw("<a:satMod val=\"105000\"/>");
			ThemePartWriter.WriteRaw("</a:schemeClr>");
			ThemePartWriter.WriteRaw("</a:solidFill>");
			ThemePartWriter.WriteRaw("<a:prstDash val=\"solid\"/>");
			ThemePartWriter.WriteRaw("</a:ln>");
			ThemePartWriter.WriteRaw("<a:ln w=\"25400\" cap=\"flat\" cmpd=\"sng\" algn=\"ctr\">");
			ThemePartWriter.WriteRaw("<a:solidFill>");
			ThemePartWriter.WriteRaw("<a:schemeClr val=\"phClr\"/>");
			ThemePartWriter.WriteRaw("</a:solidFill>");
			ThemePartWriter.WriteRaw("<a:prstDash val=\"solid\"/>");
			ThemePartWriter.WriteRaw("</a:ln>");
			ThemePartWriter.WriteRaw("<a:ln w=\"38100\" cap=\"flat\" cmpd=\"sng\" algn=\"ctr\">");
			ThemePartWriter.WriteRaw("<a:solidFill>");
			ThemePartWriter.WriteRaw("<a:schemeClr val=\"phClr\"/>");
			ThemePartWriter.WriteRaw("</a:solidFill>");
			ThemePartWriter.WriteRaw("<a:prstDash val=\"solid\"/>");
			ThemePartWriter.WriteRaw("</a:ln>");
			ThemePartWriter.WriteRaw("</a:lnStyleLst>");
			ThemePartWriter.WriteRaw("<a:effectStyleLst>");
			ThemePartWriter.WriteRaw("<a:effectStyle>");
			ThemePartWriter.WriteRaw("<a:effectLst>");
			ThemePartWriter.WriteRaw("<a:outerShdw blurRad=\"40000\" dist=\"20000\" dir=\"5400000\" rotWithShape=\"0\">");
			ThemePartWriter.WriteRaw("<a:srgbClr val=\"000000\">");
			ThemePartWriter.WriteRaw("<a:alpha val=\"38000\"/>");
			ThemePartWriter.WriteRaw("</a:srgbClr>");
			ThemePartWriter.WriteRaw("</a:outerShdw>");
			ThemePartWriter.WriteRaw("</a:effectLst>");
			ThemePartWriter.WriteRaw("</a:effectStyle>");
			ThemePartWriter.WriteRaw("<a:effectStyle>");
			ThemePartWriter.WriteRaw("<a:effectLst>");
			ThemePartWriter.WriteRaw("<a:outerShdw blurRad=\"40000\" dist=\"23000\" dir=\"5400000\" rotWithShape=\"0\">");
			ThemePartWriter.WriteRaw("<a:srgbClr val=\"000000\">");
			ThemePartWriter.WriteRaw("<a:alpha val=\"35000\"/>");
			ThemePartWriter.WriteRaw("</a:srgbClr>");
			ThemePartWriter.WriteRaw("</a:outerShdw>");
			ThemePartWriter.WriteRaw("</a:effectLst>");
			ThemePartWriter.WriteRaw("</a:effectStyle>");
			ThemePartWriter.WriteRaw("<a:effectStyle>");
			ThemePartWriter.WriteRaw("<a:effectLst>");
			ThemePartWriter.WriteRaw("<a:outerShdw blurRad=\"40000\" dist=\"23000\" dir=\"5400000\" rotWithShape=\"0\">");
			ThemePartWriter.WriteRaw("<a:srgbClr val=\"000000\">");
			ThemePartWriter.WriteRaw("<a:alpha val=\"35000\"/>");
			ThemePartWriter.WriteRaw("</a:srgbClr>");
			ThemePartWriter.WriteRaw("</a:outerShdw>");
			ThemePartWriter.WriteRaw("</a:effectLst>");
			ThemePartWriter.WriteRaw("<a:scene3d>");
			ThemePartWriter.WriteRaw("<a:camera prst=\"orthographicFront\">");
			ThemePartWriter.WriteRaw("<a:rot lat=\"0\" lon=\"0\" rev=\"0\"/>");
			ThemePartWriter.WriteRaw("</a:camera>");
			ThemePartWriter.WriteRaw("<a:lightRig rig=\"threePt\" dir=\"t\">");
			ThemePartWriter.WriteRaw("<a:rot lat=\"0\" lon=\"0\" rev=\"1200000\"/>");
			ThemePartWriter.WriteRaw("</a:lightRig>");
			ThemePartWriter.WriteRaw("</a:scene3d>");
			ThemePartWriter.WriteRaw("<a:sp3d>");
			ThemePartWriter.WriteRaw("<a:bevelT w=\"63500\" h=\"25400\"/>");
			ThemePartWriter.WriteRaw("</a:sp3d>");
			ThemePartWriter.WriteRaw("</a:effectStyle>");
			ThemePartWriter.WriteRaw("</a:effectStyleLst>");
			ThemePartWriter.WriteRaw("<a:bgFillStyleLst>");
			ThemePartWriter.WriteRaw("<a:solidFill>");
			ThemePartWriter.WriteRaw("<a:schemeClr val=\"phClr\"/>");
			ThemePartWriter.WriteRaw("</a:solidFill>");
			ThemePartWriter.WriteRaw("<a:gradFill rotWithShape=\"1\">");
			ThemePartWriter.WriteRaw("<a:gsLst>");
			ThemePartWriter.WriteRaw("<a:gs pos=\"0\">");
			ThemePartWriter.WriteRaw("<a:schemeClr val=\"phClr\">");
			ThemePartWriter.WriteRaw("<a:tint val=\"40000\"/>");
			ThemePartWriter.WriteRaw("<a:satMod val=\"350000\"/>");
			ThemePartWriter.WriteRaw("</a:schemeClr>");
			ThemePartWriter.WriteRaw("</a:gs>");
			ThemePartWriter.WriteRaw("<a:gs pos=\"40000\">");
			ThemePartWriter.WriteRaw("<a:schemeClr val=\"phClr\">");
			ThemePartWriter.WriteRaw("<a:tint val=\"45000\"/>");
			ThemePartWriter.WriteRaw("<a:shade val=\"99000\"/>");
			ThemePartWriter.WriteRaw("<a:satMod val=\"350000\"/>");
			ThemePartWriter.WriteRaw("</a:schemeClr>");
			ThemePartWriter.WriteRaw("</a:gs>");
			ThemePartWriter.WriteRaw("<a:gs pos=\"100000\">");
			ThemePartWriter.WriteRaw("<a:schemeClr val=\"phClr\">");
			ThemePartWriter.WriteRaw("<a:shade val=\"20000\"/>");
			ThemePartWriter.WriteRaw("<a:satMod val=\"255000\"/>");
			ThemePartWriter.WriteRaw("</a:schemeClr>");
			ThemePartWriter.WriteRaw("</a:gs>");
			ThemePartWriter.WriteRaw("</a:gsLst>");
			ThemePartWriter.WriteRaw("<a:path path=\"circle\">");
			ThemePartWriter.WriteRaw("<a:fillToRect l=\"50000\" t=\"-80000\" r=\"50000\" b=\"180000\"/>");
			ThemePartWriter.WriteRaw("</a:path>");
			ThemePartWriter.WriteRaw("</a:gradFill>");
			ThemePartWriter.WriteRaw("<a:gradFill rotWithShape=\"1\">");
			ThemePartWriter.WriteRaw("<a:gsLst>");
			ThemePartWriter.WriteRaw("<a:gs pos=\"0\">");
			ThemePartWriter.WriteRaw("<a:schemeClr val=\"phClr\">");
			ThemePartWriter.WriteRaw("<a:tint val=\"80000\"/>");
			ThemePartWriter.WriteRaw("<a:satMod val=\"300000\"/>");
			ThemePartWriter.WriteRaw("</a:schemeClr>");
			ThemePartWriter.WriteRaw("</a:gs>");
			ThemePartWriter.WriteRaw("<a:gs pos=\"100000\">");
			ThemePartWriter.WriteRaw("<a:schemeClr val=\"phClr\">");
			ThemePartWriter.WriteRaw("<a:shade val=\"30000\"/>");
			ThemePartWriter.WriteRaw("<a:satMod val=\"200000\"/>");
			ThemePartWriter.WriteRaw("</a:schemeClr>");
			ThemePartWriter.WriteRaw("</a:gs>");
			ThemePartWriter.WriteRaw("</a:gsLst>");
			ThemePartWriter.WriteRaw("<a:path path=\"circle\">");
			ThemePartWriter.WriteRaw("<a:fillToRect l=\"50000\" t=\"50000\" r=\"50000\" b=\"50000\"/>");
			ThemePartWriter.WriteRaw("</a:path>");
			ThemePartWriter.WriteRaw("</a:gradFill>");
			ThemePartWriter.WriteRaw("</a:bgFillStyleLst>");
			ThemePartWriter.WriteRaw("</a:fmtScheme>");
			ThemePartWriter.WriteRaw("</a:themeElements>");

			// These two empty elements follow themeElements, and nothing is written after them.
			ThemePartWriter.WriteRaw("<a:objectDefaults/>");
			ThemePartWriter.WriteRaw("<a:extraClrSchemeLst/>");
		}
		catch (Exception)
		{
			return DOCXINTERROP_FAILURE;
		}

		return nRetVal;
	}

	/// <summary>
	/// Maps a GDI hatch style to the id stored for it in arrHatchIds. Values 0 to 5 index the array
	/// directly, and any other value falls back to the horizontal entry. DocXInteropWriterInit
	/// fills the array with six zeros, so a style returns 0 until its entry is set.
	/// </summary>
	internal static uint GetHatchId(DocxVariables DocXVar, uint uHatch)
	{
		switch (uHatch)
		{
			case HS_HORIZONTAL:
				return (uint)DocXVar.arrHatchIds[0];
			case HS_VERTICAL:
				return (uint)DocXVar.arrHatchIds[1];
			case HS_FDIAGONAL:
				return (uint)DocXVar.arrHatchIds[2];
			case HS_BDIAGONAL:
				return (uint)DocXVar.arrHatchIds[3];
			case HS_CROSS:
				return (uint)DocXVar.arrHatchIds[4];
			case HS_DIAGCROSS:
				return (uint)DocXVar.arrHatchIds[5];
			default:
				return (uint)DocXVar.arrHatchIds[0];
		}
	}

	/// <summary>
	/// Turns a start angle and a signed sweep into a start and a positive sweep, in degrees,
	/// written back through the pointers. A negative sweep moves the start back by its size and
	/// flips its sign, and then a negative start is raised by whole turns. Start 30 with sweep -90
	/// gives start -60, raised to 300, with sweep 90.
	/// </summary>
	internal static unsafe void FixStartAndSweepAngles(double* pdStart, double* pdSweep)
	{
		double dFixedStart = *pdStart;
		double dFixedSweep = *pdSweep;

		if (*pdStart > 360)
		{
			do
			{
				*pdStart -= 360.0;
			} while (*pdStart > 360.0);
		}

		//the angles always start from 3 o'clock and rotate clockwise;
		//a negative sweep is turned into a positive one from a moved start angle
		if (*pdSweep < 0)
		{
			dFixedStart = *pdStart + *pdSweep;
			dFixedSweep = -(*pdSweep);
		}

		if (dFixedStart < 0)
		{
			do
			{
				dFixedStart += 360.0;
			} while (dFixedStart < 0);
		}
		*pdStart = dFixedStart;
		*pdSweep = dFixedSweep;
	}

	/// <summary>
	/// Wraps a start angle into the range from 0 up to but excluding 360, and an end angle into the
	/// range above 0 up to 360, by adding or subtracting whole turns. Zero is a valid start but not
	/// a valid end, so an end of 0 becomes 360. Start -30 and end 720 become 330 and 360.
	/// </summary>
	internal static unsafe void FixStartAndEndAngles(double* pdStart, double* pdEnd)
	{
		if (*pdStart < 0)
		{
			do
			{
				*pdStart += 360.0;
			} while (*pdStart < 0);
		}

		if (*pdEnd <= 0)
		{
			do
			{
				*pdEnd += 360.0;
			} while (*pdEnd <= 0);
		}

		if (*pdStart >= 360)
		{
			do
			{
				*pdStart -= 360.0;
			} while (*pdStart >= 360);
		}

		if (*pdEnd > 360)
		{
			do
			{
				*pdEnd -= 360.0;
			} while (*pdEnd > 360);
		}
	}

	/// <summary>
	/// Converts device pixels to twips, 1440 per inch, scaled by factor, without rounding. Callers
	/// add 0.5 and cast to round half up. 150 pixels at 300 dpi with factor 1 gives 720.
	/// </summary>
	internal static float PixelsToTwips(float pixels, double factor, int dpi)
	{
		return (float)(((double)pixels * 72.0 * 20.0 * factor) / (double)dpi);
	}

	/// <summary>
	/// Converts pixels to whole points, 72 per inch, scaled by factor. Adding 0.5 before the int
	/// cast rounds positive values half up, while negative values are truncated toward zero after
	/// the addition. 100 pixels at 96 dpi gives 75, and -10 pixels gives -7.5 + 0.5, which is -7.
	/// </summary>
	internal static int PixelsToPoints(float pixels, double factor, int dpi)
	{
		return (int)(pixels * 72.0 * factor / dpi + 0.5);
	}

	/// <summary>
	/// Converts pixels to EMU, 914400 per inch, scaled by factor, truncating any fraction. Results
	/// above int.MaxValue, about 2348 inches, do not fit the int cast.
	/// </summary>
	internal static int PixelToEMU(float pixel, double factor, int dpi)
	{
		return (int)(pixel * (double)914400 * factor / dpi);
	}

	//converts an int value --> hexa string value
	internal static string ToHexString(int num)
	{
		// Builds lowercase hex digits from the least significant end by repeated division by 16,
		// then pads with zeros to at least six characters. 0x1f gives "1f" and then "00001f". Zero
		// skips the loop and gives "000000". Values above 0xFFFFFF keep all their digits, so the
		// result can be longer than six characters.
		string strNewHString = "";
		if (num > 0)
		{
			do
			{
				int dTemp = num % 16;

				string strTemp = Convert.ToString(dTemp);
				if (dTemp < 10)
				{
					strNewHString = strTemp + strNewHString;
				}
				else if (dTemp >= 10)
				{
					switch (dTemp)
					{
						case 10:
							strNewHString = "a" + strNewHString;
							break;
						case 11:
							strNewHString = "b" + strNewHString;
							break;
						case 12:
							strNewHString = "c" + strNewHString;
							break;
						case 13:
							strNewHString = "d" + strNewHString;
							break;
						case 14:
							strNewHString = "e" + strNewHString;
							break;
						case 15:
							strNewHString = "f" + strNewHString;
							break;
					}
				}

				num /= 16;
			} while (num > 0);
		}
		if (strNewHString.Length < 6)
		{
			do
			{
				strNewHString = "0" + strNewHString;
			} while (strNewHString.Length < 6);
		}
		return strNewHString;
	}

	/// <summary>
	/// Copies from src to dest through L_MemoryCopy. count is passed unchanged as the size, without
	/// being multiplied by the size of tagRGBQUAD.
	/// </summary>
	internal static unsafe void da(tagRGBQUAD* dest, tagRGBQUAD* src, uint count)
	{
		L_MemoryCopy((void*)dest, (void*)src, count);
	}

	/// <summary>
	/// The same copy with an sbyte destination and a char source. Nothing converts between the two
	/// character widths, and count is passed through as given.
	/// </summary>
	internal static unsafe void db(sbyte* dest, char* src, uint count)
	{
		L_MemoryCopy((void*)dest, (void*)src, count);
	}
}
