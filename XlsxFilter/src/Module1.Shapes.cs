/*
 * Draws a sheet's drawing objects in page pixels. A shape or connector takes its bounds from its
 * anchor or from its group's mapping, builds a pen and brush from its outline and fill, draws a
 * custom path or a preset form, and then draws its text. A group keeps its child-space scale and
 * offset in the Xlsx object while its children draw, so nested groups compose, and then it puts
 * the outer values back. A picture decodes its image part into an unmanaged bitmap that is freed
 * after drawing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using A = DocumentFormat.OpenXml.Drawing;
using Xdr = DocumentFormat.OpenXml.Drawing.Spreadsheet;

// The drawing layer: shapes, connectors, groups and pictures anchored on the sheet.
internal partial class Module1
{
	// Bounds in page pixels of a drawing object: from its anchor, or inside a group from its transform in the
	// group's child space (Xlsx.dScaleFactor*, dAccumOffset*); rotation and flips from the transform.
	unsafe static void XLSXShapeBounds(Xlsx Xlsx, MyWorksheet MySheet, OpenXmlElement Sp, A.Offset Offset, A.Extents Extents, _MYSHAPE* pMyShape)
	{
		_XLSXRECT rc = default(_XLSXRECT);
		if (Sp.Parent is Xdr.TwoCellAnchor twoCell)
		{
			GetDimensionsByRowCol(Xlsx, MySheet, twoCell, &rc);
		}
		else if (Sp.Parent is Xdr.OneCellAnchor oneCell)
		{
			GetPositionByRowCol(Xlsx, MySheet, oneCell, &rc);
			// Extents are in EMUs, 914400 to the inch, so 914400 at 96 dpi gives 96 pixels,
			// rounded to the nearest pixel.
			rc.width = (int)(oneCell.Extent.Cx.Value * Xlsx.Options.uXResolution / 914400.0 + 0.5);
			rc.height = (int)(oneCell.Extent.Cy.Value * Xlsx.Options.uYResolution / 914400.0 + 0.5);
		}
		// Inside a group the anchor rectangle is ignored. Child-space offset and size are scaled
		// by the group's factors and moved by its accumulated offset, which already holds the page
		// mapping. Outside a group the sheet rectangle is moved onto the page.
		if (Sp.Parent is Xdr.GroupShape && Offset != null && Extents != null)
		{
			pMyShape->x = Xlsx.dAccumOffsetX + Offset.X.Value * Xlsx.dScaleFactorX;
			pMyShape->y = Xlsx.dAccumOffsetY + Offset.Y.Value * Xlsx.dScaleFactorY;
			pMyShape->width = Extents.Cx.Value * Xlsx.dScaleFactorX;
			pMyShape->height = Extents.Cy.Value * Xlsx.dScaleFactorY;
		}
		else
		{
			pMyShape->x = rc.x + MySheet.xMappingOffset;
			pMyShape->y = rc.y + MySheet.yMappingOffset;
			pMyShape->width = rc.width;
			pMyShape->height = rc.height;
		}
	}

	unsafe static void XLSXShapeTransform(A.Transform2D Xfrm, _MYSHAPE* pMyShape)
	{
		if (Xfrm != null)
		{
			// Rotation is in 60000ths of a degree, so 5400000 is 90 degrees. A missing transform
			// leaves rotation and flips at zero.
			pMyShape->fRotation = Xfrm.Rotation != null ? Xfrm.Rotation.Value / 60000f : 0f;
			pMyShape->bFlipH = Xfrm.HorizontalFlip != null && Xfrm.HorizontalFlip.Value ? 1 : 0;
			pMyShape->bFlipV = Xfrm.VerticalFlip != null && Xfrm.VerticalFlip.Value ? 1 : 0;
		}
	}

	unsafe static L_POINTD XLSXTransformPoint(double* Matrix, double x, double y)
	{
		L_POINTD point;
		point.x = Matrix[0] * x + Matrix[1] * y + Matrix[2];
		point.y = Matrix[3] * x + Matrix[4] * y + Matrix[5];
		return point;
	}

	internal unsafe static int XLSXDrawSPContainerODraw(Xlsx Xlsx, MyWorksheet MySheet, ltdrw.Engine* engineDispatch, OpenXmlCompositeElement Sp)
	{
		Xdr.ShapeProperties spPr = Sp.GetFirstChild<Xdr.ShapeProperties>();
		_MYSHAPE myShape = default(_MYSHAPE);
		XLSXShapeBounds(Xlsx, MySheet, Sp, spPr.Transform2D?.Offset, spPr.Transform2D?.Extents, &myShape);
		XLSXShapeTransform(spPr.Transform2D, &myShape);
		// IsObjectInsidePage takes sheet coordinates: the bounds less the page's mapping offset.
		tagPOINT topLeft = new tagPOINT { x = (int)myShape.x - MySheet.xMappingOffset, y = (int)myShape.y - MySheet.yMappingOffset };
		tagPOINT bottomRight = new tagPOINT { x = (int)(myShape.x + myShape.width) - MySheet.xMappingOffset, y = (int)(myShape.y + myShape.height) - MySheet.yMappingOffset };
		// A shape off the page returns 1 so that drawing goes on with the next object.
		if (IsObjectInsidePage(Xlsx, &topLeft, &bottomRight) == 0)
		{
			return 1;
		}
		// If nStyle is still 1 after ShapeFillToBrush, no brush is made and the shape draws
		// unfilled.
		myShape.Brush.nStyle = 1;
		ShapeFillToBrush(Xlsx, Sp, &myShape.Brush);
		A.Outline outline = spPr.GetFirstChild<A.Outline>();
		Xdr.ShapeStyle style = Sp.GetFirstChild<Xdr.ShapeStyle>();
		// Outline width is in EMUs, rounded and at least 1 pixel: 12700 gives 1 at 96 dpi and 4 at
		// 300 dpi.
		myShape.nLineWidth = outline?.Width != null ? Math.Max(1, (int)(outline.Width.Value * Xlsx.Options.uXResolution / 914400.0 + 0.5)) : 1;
		// The line colour comes from an explicit solid fill first. Failing that it comes from the
		// style's line reference, unless the outline says noFill. Otherwise, which includes an
		// outline with another fill and no style, no line is drawn.
		if (outline?.GetFirstChild<A.SolidFill>() != null)
		{
			_MYXLSXBRUSH lineBrush;
			ParseSolidFill(Xlsx, outline.GetFirstChild<A.SolidFill>(), &lineBrush);
			myShape.clrLine = lineBrush.clrColor;
		}
		else if (outline?.GetFirstChild<A.NoFill>() == null && style?.LineReference != null)
		{
			myShape.clrLine = ParseLineReference(Xlsx, style.LineReference);
		}
		else
		{
			myShape.bNoLine = 1;
		}
		ltdrw.Pen* pen = null;
		ltdrw.Brush* brush = null;
		if (myShape.bNoLine == 0)
		{
			SetDrawPen(engineDispatch, 0u, myShape.clrLine, myShape.nLineWidth, &pen);
		}
		if (myShape.Brush.nStyle != 1)
		{
			SetDrawBrush(engineDispatch, (uint)myShape.Brush.nStyle, myShape.Brush.clrColor, (uint)myShape.Brush.nHatch, &brush);
		}
		double* rotation = stackalloc double[9];
		double* flipping = stackalloc double[9];
		BuildRotationMatrix(&myShape, rotation);
		BuildFlippingMatrix(&myShape, flipping);
		double x = myShape.x, y = myShape.y, w = myShape.width, h = myShape.height;
		A.ShapeTypeValues preset = spPr.GetFirstChild<A.PresetGeometry>()?.Preset?.Value ?? A.ShapeTypeValues.Rectangle;
		A.CustomGeometry custom = spPr.GetFirstChild<A.CustomGeometry>();
		// A custom geometry takes precedence over any preset, and a shape with neither draws as a
		// rectangle.
		if (custom != null)
		{
			XLSXDrawCustomGeometry(Xlsx, engineDispatch, custom, &myShape, flipping, rotation, pen, brush);
		}
		else if (preset == A.ShapeTypeValues.Line || preset == A.ShapeTypeValues.StraightConnector1)
		{
			// A line runs from the top-left to the bottom-right corner of its bounds. The flip
			// matrix moves both ends before the rotation matrix turns them.
			L_POINTD from = XLSXTransformPoint(flipping, x, y), to = XLSXTransformPoint(flipping, x + w, y + h);
			from = XLSXTransformPoint(rotation, from.x, from.y);
			to = XLSXTransformPoint(rotation, to.x, to.y);
			AddDrawLine(engineDispatch, pen, from.x, from.y, to.x, to.y);
		}
		else if (preset == A.ShapeTypeValues.Ellipse)
		{
			AddDrawEllipse(engineDispatch, pen, brush, x, y, w, h);
		}
		else if (myShape.fRotation != 0f || preset == A.ShapeTypeValues.Triangle)
		{
			// Corners (or the triangle's apex and base) turned about the centre.
			L_POINTD* points = stackalloc L_POINTD[4];
			// Example: a triangle in bounds (0, 0, 100, 60) uses (50, 0), (100, 60) and (0, 60)
			// before rotation. A rotated rectangle uses its four corners.
			int count = preset == A.ShapeTypeValues.Triangle ? 3 : 4;
			points[0] = XLSXTransformPoint(rotation, count == 3 ? x + w / 2 : x, y);
			points[1] = XLSXTransformPoint(rotation, x + w, count == 3 ? y + h : y);
			points[2] = XLSXTransformPoint(rotation, count == 3 ? x : x + w, y + h);
			points[3] = XLSXTransformPoint(rotation, x, y + h);
			AddDrawPolygon(engineDispatch, pen, brush, points, count, 0);
		}
		else if (preset == A.ShapeTypeValues.RoundRectangle)
		{
			// Reached only when there is no rotation. The radius is a sixth of the shorter side,
			// so 120 by 60 gives 10.
			double radius = Math.Min(w, h) / 6.0;
			AddDrawRoundRect(engineDispatch, pen, brush, x, y, w, h, radius, radius);
		}
		else
		{
			AddDrawRectangle(engineDispatch, pen, brush, x, y, w, h);
		}
		if (pen != null)
		{
			FreeDrawPen(engineDispatch, pen, &pen);
		}
		if (brush != null)
		{
			FreeDrawBrush(engineDispatch, brush, &brush);
		}
		// Pen and brush are freed first. The text goes on top of outline and fill, in the
		// unrotated bounds.
		XLSXDrawShapeText(Xlsx, engineDispatch, Sp, style, &myShape);
		return 1;
	}

	// A custom geometry: each path of its list as one drawing path (moves, lines, arcs, cubic Béziers, closes) mapped
	// from the path's own size onto the shape's bounds, flipped and turned as the shape, then outlined and filled
	// unless the path says not. A coordinate is a number or the name of a guide.
	unsafe static void XLSXDrawCustomGeometry(Xlsx Xlsx, ltdrw.Engine* engineDispatch, A.CustomGeometry Geometry, _MYSHAPE* pMyShape, double* Flipping, double* Rotation, ltdrw.Pen* Pen, ltdrw.Brush* Brush)
	{
		// A guide name is looked up among all the geometry's guides, adjust values included. An
		// unknown name evaluates the empty formula.
		Func<string, int> value = text => int.TryParse(text, out int number) ? number
			: GetFormulaValue(Xlsx, pMyShape, Geometry.Descendants<A.ShapeGuide>().FirstOrDefault(g => g.Name == text)?.Formula ?? "");
		foreach (A.Path path in Geometry.PathList.Elements<A.Path>())
		{
			int width = (int)(path.Width?.Value ?? 1L), height = (int)(path.Height?.Value ?? 1L);
			List<L_POINTD> points = new List<L_POINTD>();
			List<byte> types = new List<byte>();
			foreach (OpenXmlElement command in path.ChildElements)
			{
				if (command is A.CloseShapePath && types.Count > 0)
				{
					// Close sets bit 1 on the last point, so that point keeps its move, line or
					// Bézier type.
					types[types.Count - 1] |= 1;
				}
				else if (command is A.ArcTo arc && points.Count > 0)
				{
					// The ellipse passes through the current point at stAng; FixEllipticalArcAngle gives the ellipse's own
					// angles, and each quarter turn at most becomes one Bézier.
					double rx = value(arc.WidthRadius) * pMyShape->width / width, ry = value(arc.HeightRadius) * pMyShape->height / height;
					// Radii are scaled from path units to the shape, so wR 50 in a path 100 wide
					// on a shape 200 pixels wide gives rx 100.
					double start = FixEllipticalArcAngle(rx, ry, value(arc.StartAngle) / 60000.0) * Math.PI / 180.0;
					double end = FixEllipticalArcAngle(rx, ry, (value(arc.StartAngle) + value(arc.SwingAngle)) / 60000.0) * Math.PI / 180.0;
					// The centre sits back from the current point, already in pixels, by the radii
					// at the start angle.
					double cx = points[points.Count - 1].x - rx * Math.Cos(start), cy = points[points.Count - 1].y - ry * Math.Sin(start);
					// An angle span of 180 degrees gives 2 Béziers, and a span of 100 degrees
					// gives 2 of 50 each. k is the cubic control distance, about 0.5523 for a
					// quarter turn. A span of 0 adds no points.
					int count = (int)Math.Ceiling(Math.Abs(end - start) / (Math.PI / 2));
					double step = (end - start) / count, k = 4.0 / 3.0 * Math.Tan(step / 4);
					for (double a = start, b = start + step; count-- > 0; a = b, b += step)
					{
						points.Add(new L_POINTD { x = cx + rx * (Math.Cos(a) - k * Math.Sin(a)), y = cy + ry * (Math.Sin(a) + k * Math.Cos(a)) });
						points.Add(new L_POINTD { x = cx + rx * (Math.Cos(b) + k * Math.Sin(b)), y = cy + ry * (Math.Sin(b) - k * Math.Cos(b)) });
						points.Add(new L_POINTD { x = cx + rx * Math.Cos(b), y = cy + ry * Math.Sin(b) });
						// Each segment adds two control points and an end point, and that end
						// becomes the current point for the next command.
						types.AddRange(new byte[] { 4, 4, 4 });
					}
				}
				// PT_MOVETO 6, PT_LINETO 2, PT_BEZIERTO 4 (PT_CLOSEFIGURE 1 above).
				foreach (A.Point point in command.Elements<A.Point>())
				{
					// Every point takes its command's type, so each of a cubicBezTo's three points
					// is 4. Points are mapped from path units onto the shape's pixels.
					points.Add(new L_POINTD { x = MapPathXCoordinate(value(point.X), pMyShape, width), y = MapPathYCoordinate(value(point.Y), pMyShape, height) });
					types.Add((byte)(command is A.MoveTo ? 6 : command is A.LineTo ? 2 : 4));
				}
			}
			if (points.Count == 0)
			{
				continue;
			}
			L_POINTD[] placed = new L_POINTD[points.Count];
			for (int i = 0; i < placed.Length; i++)
			{
				L_POINTD flipped = XLSXTransformPoint(Flipping, points[i].x, points[i].y);
				placed[i] = XLSXTransformPoint(Rotation, flipped.x, flipped.y);
			}
			ltdrw.GraphicsPath* drawPath = CreateDrawPath(engineDispatch);
			fixed (L_POINTD* pPoints = placed)
			fixed (byte* pTypes = types.ToArray())
			{
				AddDrawPolyDrawToPath(engineDispatch, drawPath, pPoints, pTypes, placed.Length, 0);
			}
			// stroke="0" drops the pen and fill="none" drops the brush for this path only. Each
			// path is deleted after it is drawn.
			StrokeAndFillDrawPath(engineDispatch, drawPath, path.Stroke != null && !path.Stroke.Value ? null : Pen, path.Fill?.Value == A.PathFillModeValues.None ? null : Brush);
			DeleteDrawPath(engineDispatch, drawPath);
		}
	}

	// The shape's text, one line a paragraph, in the first run's font, placed as the body's anchor and the first
	// paragraph's alignment say.
	unsafe static void XLSXDrawShapeText(Xlsx Xlsx, ltdrw.Engine* engineDispatch, OpenXmlCompositeElement Sp, Xdr.ShapeStyle Style, _MYSHAPE* pMyShape)
	{
		Xdr.TextBody body = Sp.GetFirstChild<Xdr.TextBody>();
		if (body == null)
		{
			return;
		}
		string text = "";
		foreach (A.Paragraph paragraph in body.Elements<A.Paragraph>())
		{
			// Paragraphs are joined with "\n", so an empty paragraph still adds a line. Text that
			// is only whitespace draws nothing.
			text += (text.Length > 0 ? "\n" : "") + paragraph.InnerText;
		}
		if (text.Trim().Length == 0)
		{
			return;
		}
		A.RunProperties runPr = body.Descendants<A.RunProperties>().FirstOrDefault();
		MyLogFont myLogFont = new MyLogFont();
		// The size is in hundredths of a point, and the height is made negative for a LOGFONT
		// character height. The default 1100 at 96 dpi gives 11 * 96 / 72 + 0.5 = 15.17, so the
		// height is -15.
		myLogFont.lfHeight = -(int)((runPr?.FontSize != null ? runPr.FontSize.Value : 1100) / 100.0 * Xlsx.Options.uYResolution / 72.0 + 0.5);
		myLogFont.lfWeight = runPr?.Bold != null && runPr.Bold.Value ? 700 : 400;
		myLogFont.lfItalic = (byte)(runPr?.Italic != null && runPr.Italic.Value ? 1 : 0);
		myLogFont.lfCharSet = 1;
		myLogFont.lfFaceName = runPr?.GetFirstChild<A.LatinFont>()?.Typeface?.Value ?? "Calibri";
		tagLOGFONTW logFont;
		MyLogFontToLogFont(Xlsx, myLogFont, &logFont);
		// The text colour comes from the first run's solid fill, else from the style's font
		// reference scheme colour, else it is black.
		uint color = 0xFF000000u;
		if (runPr?.GetFirstChild<A.SolidFill>() != null)
		{
			_MYXLSXBRUSH textBrush;
			ParseSolidFill(Xlsx, runPr.GetFirstChild<A.SolidFill>(), &textBrush);
			color = textBrush.clrColor;
		}
		else if (Style?.FontReference?.SchemeColor != null)
		{
			color = ParseSchemeColor(Xlsx, Style.FontReference.SchemeColor);
		}
		A.TextAnchoringTypeValues anchor = body.BodyProperties?.Anchor?.Value ?? A.TextAnchoringTypeValues.Top;
		A.TextAlignmentTypeValues align = body.GetFirstChild<A.Paragraph>()?.ParagraphProperties?.Alignment?.Value ?? A.TextAlignmentTypeValues.Left;
		// Only the first paragraph's alignment counts. Word breaking is always on, so long text
		// wraps inside the bounds.
		ltdrw.Alignment alignment = (align == A.TextAlignmentTypeValues.Center ? ltdrw.Alignment.Center : align == A.TextAlignmentTypeValues.Right ? ltdrw.Alignment.Right : ltdrw.Alignment.Left)
			| (anchor == A.TextAnchoringTypeValues.Center ? ltdrw.Alignment.Middle : anchor == A.TextAnchoringTypeValues.Bottom ? ltdrw.Alignment.Bottom : ltdrw.Alignment.Top) | ltdrw.Alignment.WordBreak;
		fixed (char* pText = text)
		{
			AddDrawText(engineDispatch, pText, text.Length, &logFont, pMyShape->x, pMyShape->y, pMyShape->width, pMyShape->height, color, 0u, alignment);
		}
	}

	// A group maps its child space (chOff, chExt) onto its own bounds; its children are drawn in that mapping.
	internal unsafe static int XLSXDrawSPGRContainerODraw(Xlsx Xlsx, MyWorksheet MySheet, ltdrw.Engine* engineDispatch, Xdr.GroupShape GroupSp)
	{
		A.TransformGroup xfrm = GroupSp.GroupShapeProperties?.TransformGroup;
		// A group without ext or chExt draws nothing, children included, and returns 1.
		if (xfrm?.Extents == null || xfrm.ChildExtents == null)
		{
			return 1;
		}
		_MYSHAPE group = default(_MYSHAPE);
		// The group's own bounds are taken while the parent's factors are still set, so a nested
		// group lands in its parent's mapping.
		XLSXShapeBounds(Xlsx, MySheet, GroupSp, xfrm.Offset, xfrm.Extents, &group);
		double scaleX = Xlsx.dScaleFactorX, scaleY = Xlsx.dScaleFactorY, offsetX = Xlsx.dAccumOffsetX, offsetY = Xlsx.dAccumOffsetY;
		// Example: a group 200 pixels wide with chExt 1000000 gives 0.0002 pixels per unit. With x
		// 50 and chOff 500000 the offset is 50 - 100 = -50, so a child at off 600000 lands at -50
		// + 120 = 70. A zero chExt gives factor 0.
		Xlsx.dScaleFactorX = xfrm.ChildExtents.Cx.Value != 0 ? group.width / xfrm.ChildExtents.Cx.Value : 0.0;
		Xlsx.dScaleFactorY = xfrm.ChildExtents.Cy.Value != 0 ? group.height / xfrm.ChildExtents.Cy.Value : 0.0;
		Xlsx.dAccumOffsetX = group.x - xfrm.ChildOffset.X.Value * Xlsx.dScaleFactorX;
		Xlsx.dAccumOffsetY = group.y - xfrm.ChildOffset.Y.Value * Xlsx.dScaleFactorY;
		int result = 1;
		foreach (OpenXmlElement child in GroupSp.ChildElements)
		{
			// Shapes and connectors draw as shapes, a picture's negative result becomes 0, and any
			// other child is skipped.
			if (child is Xdr.Shape || child is Xdr.ConnectionShape)
			{
				result = XLSXDrawSPContainerODraw(Xlsx, MySheet, engineDispatch, (OpenXmlCompositeElement)child);
			}
			else if (child is Xdr.GroupShape childGroup)
			{
				result = XLSXDrawSPGRContainerODraw(Xlsx, MySheet, engineDispatch, childGroup);
			}
			else if (child is Xdr.Picture picture)
			{
				result = XLSXDrawImage(Xlsx, engineDispatch, picture) < 0 ? 0 : 1;
			}
			if (result != 1)
			{
				break;
			}
		}
		// The first failure stops the loop, but the outer mapping is still restored here so that
		// later siblings use it.
		Xlsx.dScaleFactorX = scaleX;
		Xlsx.dScaleFactorY = scaleY;
		Xlsx.dAccumOffsetX = offsetX;
		Xlsx.dAccumOffsetY = offsetY;
		return result;
	}

	// A picture: its image part decoded into a 24-bit bitmap, the blip's effects and the flips applied, drawn
	// into its bounds.
	internal unsafe static int XLSXDrawImage(Xlsx Xlsx, ltdrw.Engine* engineDispatch, Xdr.Picture Pict)
	{
		MyWorksheet MySheet = Xlsx.MySheet;
		_MYSHAPE myShape = default(_MYSHAPE);
		A.Transform2D xfrm = Pict.ShapeProperties?.Transform2D;
		XLSXShapeBounds(Xlsx, MySheet, Pict, xfrm?.Offset, xfrm?.Extents, &myShape);
		XLSXShapeTransform(xfrm, &myShape);
		string id = Pict.BlipFill?.Blip?.Embed?.Value;
		if (id == null)
		{
			return 1;
		}
		ImagePart imagePart = (ImagePart)MySheet.WrkSheet.WorksheetPart.DrawingsPart.GetPartById(id);
		_BITMAPHANDLE bitmap = default(_BITMAPHANDLE);
		using (Stream stream = imagePart.GetStream())
		using (Bitmap image = new Bitmap(stream))
		{
			// LockBits gives 24-bit pixels whatever the source format. Rows are copied one by one
			// into rows padded to 4 bytes, so width 10 needs 30 bytes per row and is stored in 32.
			BitmapData data = image.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
			bitmap.uStructSize = (uint)sizeof(_BITMAPHANDLE);
			bitmap.Width = image.Width;
			bitmap.Height = image.Height;
			bitmap.BitsPerPixel = 24;
			bitmap.BytesPerLine = (image.Width * 3 + 3) / 4 * 4;
			bitmap.XResolution = bitmap.YResolution = 96;
			bitmap.ViewPerspective = 1;
			bitmap.Order = 1;
			bitmap.Size = (ulong)((long)bitmap.BytesPerLine * image.Height);
			// The pixel buffer is unmanaged and is freed after the steps below, whatever their
			// result.
			bitmap.Addr = (byte*)Marshal.AllocHGlobal((IntPtr)(long)bitmap.Size);
			for (int row = 0; row < image.Height; row++)
			{
				L_MemoryCopy(bitmap.Addr + (long)row * bitmap.BytesPerLine, (byte*)data.Scan0 + (long)row * data.Stride, (uint)(image.Width * 3));
			}
			image.UnlockBits(data);
		}
		int result = SetImageEffects(Pict, &bitmap);
		if (result >= 0 && myShape.bFlipV != 0)
		{
			result = L_FlipBitmap(&bitmap);
		}
		if (result >= 0 && myShape.bFlipH != 0)
		{
			result = L_ReverseBitmap(&bitmap);
		}
		if (result >= 0)
		{
			// The whole bitmap is scaled into the shape's bounds, which are truncated to whole
			// pixels, and only while no earlier step returned a negative result.
			result = AddDrawImage(engineDispatch, &bitmap, (int)myShape.x, (int)myShape.y, (int)myShape.width, (int)myShape.height, 0, 0, bitmap.Width, bitmap.Height);
		}
		Marshal.FreeHGlobal((IntPtr)bitmap.Addr);
		return result;
	}
}
