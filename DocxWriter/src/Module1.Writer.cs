using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using DocumentFormat.OpenXml.Packaging;

internal static partial class Module1
{
	// File format passed to L_SaveBitmap for the images the writer embeds (they are written as .jpeg parts).
	private const int FILE_JPEG = 10;

	/// <summary>
	/// Names the pattern of a hatched fill "h.N", N being the id GetHatchId keeps for the brush's hatch style.
	/// A style gets the next free id the first time it is used (ids start at 1; 0 is "not yet numbered").
	/// </summary>
	internal static unsafe int WriteHatchStyle(DocxVariables DocXVar, tagLOGBRUSH* pBrush)
	{
		uint uHatch = (uint)pBrush->lbHatch;
		if (GetHatchId(DocXVar, uHatch) == 0)
		{
			int nNext = 1;
			foreach (int nId in DocXVar.arrHatchIds)
				nNext = Math.Max(nNext, nId + 1);
			DocXVar.arrHatchIds[uHatch <= HS_DIAGCROSS ? uHatch : HS_HORIZONTAL] = nNext;
		}
		DocXVar.MainPartWriter.WriteAttributeString("o:title", "h." + Convert.ToString(GetHatchId(DocXVar, uHatch)));
		return DOCXINTERROP_SUCCESS;
	}

	/// <summary>
	/// Opens the paragraph and the run that hold a shape's w:pict (the format takes a w:pict only inside a run). The
	/// shape is placed on the page, and its paragraph's line is one twip high, so that it pushes no text down.
	/// </summary>
	internal static void BeginShape(DocxVariables DocXVar)
	{
		BeginParagraph(DocXVar);
		DocXVar.MainPartWriter.WriteStartElement("w:pPr");
		DocXVar.MainPartWriter.WriteStartElement("w:spacing");
		DocXVar.MainPartWriter.WriteAttributeString("w:after", "0");
		DocXVar.MainPartWriter.WriteAttributeString("w:before", "0");
		DocXVar.MainPartWriter.WriteAttributeString("w:line", "1");
		DocXVar.MainPartWriter.WriteAttributeString("w:lineRule", "exact");
		DocXVar.MainPartWriter.WriteEndElement();
		DocXVar.MainPartWriter.WriteEndElement();
		DocXVar.MainPartWriter.WriteStartElement("w:r");
	}

	/// <summary>Closes the run and the paragraph that BeginShape opened.</summary>
	internal static void EndShape(DocxVariables DocXVar)
	{
		DocXVar.MainPartWriter.WriteEndElement();
		EndParagraph(DocXVar);
	}

	/// <summary>
	/// Writes a text line as a frame anchored at pRef (its top-left corner); the baseline comes from the font's
	/// ascent as the screen DC measures it.
	/// </summary>
	internal static unsafe int DocXInteropWriterText(void* pDocXHandle, char* pwszText, tagPOINT* pRef,
													 tagLOGFONTA* pFont, tagLOGPEN* pPen, tagLOGBRUSH* pBrush)
	{
		if ((pDocXHandle == null) || (pwszText == null) || (pRef == null) || (pFont == null))
			return DOCXINTERROP_E_INVALID_INPUT;
		try
		{
			DocxVariables DocXVar = GCHandle.FromIntPtr(new IntPtr(pDocXHandle)).Target as DocxVariables;
			tagTEXTMETRICA tm;
			HDC__* hDC = GetDC(null);
			HFONT__* hFont = CreateFontIndirectA(pFont);
			void* hOldFont = SelectObject(hDC, hFont);
			GetTextMetricsA(hDC, &tm);
			SelectObject(hDC, hOldFont);
			DeleteObject(hFont);
			ReleaseDC(null, hDC);

			DocXVar.bPageEmpty = 0;
			return WriteTextFrameOld(DocXVar, pwszText, pRef, pFont, pPen, pBrush, pRef->y, pRef->y + tm.tmAscent, -1, 100);
		}
		catch (Exception)
		{
			return DOCXINTERROP_FAILURE;
		}
	}

	/// <summary>
	/// Embeds the bitmap as a JPEG image part and anchors it on the page at prcTarget (left, top, width, height):
	/// the bitmap is saved to a file in %TEMP%, fed to the part "rId" + image number, and the file deleted.
	/// </summary>
	internal static unsafe int DocXInteropWriterImage(void* pDocXHandle, _BITMAPHANDLE* pBitmap, tagRECT* prcTarget, int bAnnotation)
	{
		if ((pDocXHandle == null) || (pBitmap == null) || (prcTarget == null))
			return DOCXINTERROP_E_INVALID_INPUT;
		try
		{
			DocxVariables DocXVar = GCHandle.FromIntPtr(new IntPtr(pDocXHandle)).Target as DocxVariables;
			char* pwszTemp = stackalloc char[260];
			char* pwszFile = stackalloc char[260];
			fixed (char* pwszName = "TEMP")
			{
				uint uLength = GetEnvironmentVariableW(pwszName, pwszTemp, 260);
				if (uLength == 0 || uLength >= 260)
					return DOCXINTERROP_E_FILE;
			}
			fixed (char* pwszPath = Path.Combine(new string(pwszTemp), "picture" + Convert.ToString(DocXVar.iImageId) + ".jpeg"))
			{
				if (wcscpy_s(pwszFile, 260, pwszPath) != 0)
					return DOCXINTERROP_E_FILE;
			}

			int nRetVal = L_SaveBitmap(pwszFile, pBitmap, FILE_JPEG, 24, 0, null);
			if (nRetVal != DOCXINTERROP_SUCCESS)
				return nRetVal;

			ImagePart Part = DocXVar.Document.MainDocumentPart.AddImagePart(ImagePartType.Jpeg, "rId" + Convert.ToString(DocXVar.iImageId));
			using (FileStream fs = new FileStream(new string(pwszFile), FileMode.Open, FileAccess.Read))
				Part.FeedData(fs);
			DeleteFileW(pwszFile);

			// WriteFloatingImage refers to the part as "rId" + (iImageId - 1).
			DocXVar.iImageId++;
			DocXVar.bPageEmpty = 0;
			return WriteFloatingImage(DocXVar, prcTarget, bAnnotation);
		}
		catch (Exception)
		{
			return DOCXINTERROP_FAILURE;
		}
	}

	/// <summary>
	/// Ends the document that DocXInteropWriterInit opened: writes the last page's section properties, closes
	/// w:body and w:document, adds the theme part, saves and closes the package and frees the handle.
	/// </summary>
	internal static unsafe int DocXInteropWriterClose(void* pDocXHandle)
	{
		if (pDocXHandle == null)
			return DOCXINTERROP_E_INVALID_INPUT;

		GCHandle tempHandle = GCHandle.FromIntPtr(new IntPtr(pDocXHandle));
		DocxVariables DocXVar = tempHandle.Target as DocxVariables;
		int nRetVal;
		try
		{
			nRetVal = WriteLastPageProperties(DocXVar);
			DocXVar.MainPartWriter.WriteEndElement();
			DocXVar.MainPartWriter.WriteEndElement();
			DocXVar.MainPartWriter.WriteEndDocument();
			DocXVar.MainPartWriter.Close();

			ThemePart Theme = DocXVar.Document.MainDocumentPart.AddNewPart<ThemePart>();
			XmlTextWriter ThemePartWriter = new XmlTextWriter(Theme.GetStream(), Encoding.UTF8);
			ThemePartWriter.WriteStartDocument(true);
			ThemePartWriter.WriteStartElement("a:theme");
			ThemePartWriter.WriteAttributeString("xmlns:a", "http://schemas.openxmlformats.org/drawingml/2006/main");
			ThemePartWriter.WriteAttributeString("name", "Office Theme");
			if (nRetVal == DOCXINTERROP_SUCCESS)
				nRetVal = InitializeThemePart(ThemePartWriter);
			ThemePartWriter.WriteEndElement();
			ThemePartWriter.Close();

			DocXVar.Document.Close();
			DocXVar.DocXFileStream.Close();
		}
		catch (Exception)
		{
			nRetVal = DOCXINTERROP_E_FILE;
		}

		tempHandle.Free();
		return nRetVal;
	}
}
