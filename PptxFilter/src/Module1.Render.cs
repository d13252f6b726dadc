/*
 * Draws one slide onto a GDI device context. RenderAllObjects fills the background, then passes
 * the master's, the layout's and the slide's shape trees in turn to RenderShapeTree;
 * RenderElements sends groups, shapes, pictures and tables to their own drawers, and DrawMyShape
 * and DrawTable hand their text to DrawText, which lays the text out before drawing it.
 * Pptx.CurrentPart must be set before each tree is drawn, because GetCurrentPart, the placeholder
 * skip in DrawMyShape and the group sizing all read it. Top-level shapes read their run texts from
 * Pptx.AllRunTexts, in document order, through the shared counter Pptx.nNextRunText. Every pen,
 * brush and font the code creates is selected, used, deselected and then deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Presentation;
using ConnectionShape = DocumentFormat.OpenXml.Presentation.ConnectionShape;
using GraphicFrame = DocumentFormat.OpenXml.Presentation.GraphicFrame;
using GroupShape = DocumentFormat.OpenXml.Presentation.GroupShape;
using GroupShapeProperties = DocumentFormat.OpenXml.Presentation.GroupShapeProperties;
using Path = DocumentFormat.OpenXml.Drawing.Path;
using Picture = DocumentFormat.OpenXml.Presentation.Picture;
using Shape = DocumentFormat.OpenXml.Presentation.Shape;
using ShapeProperties = DocumentFormat.OpenXml.Presentation.ShapeProperties;
using ShapeStyle = DocumentFormat.OpenXml.Presentation.ShapeStyle;

// Drawing a slide through the DC: background, then the master's, the layout's and the slide's objects.
partial class Module1
{
	/// <summary>
	/// Fills the background, then draws the master's and the layout's own objects (their placeholders are only
	/// prompts) unless the slide or layout hides them, then the slide's objects. Returns 1.
	/// </summary>
	internal unsafe static int RenderAllObjects(Pptx Pptx, HDC__* hDC)
	{
		MySlide slide = Pptx.MyPptxSlide;
		SlideLayoutPart layoutPart = slide.PptxSlidePart.SlideLayoutPart;
		_MYPPTXBRUSH brush = default(_MYPPTXBRUSH);
		// The default background is solid white: 16777215 is 0xFFFFFF, and the zeroed nStyle is
		// the solid brush style. It stays in place when no background is found or when the fill
		// type is not recognised.
		brush.clColor = 16777215U;
		// The first Background found wins as a whole, in the order slide, layout, master; fills
		// from different levels are never merged.
		Background background = slide.PptxSlidePart.Slide.CommonSlideData?.Background ?? layoutPart?.SlideLayout.CommonSlideData?.Background
			?? slide.PptxSlideMasterPart.SlideMaster.CommonSlideData?.Background;
		// Explicit background properties take precedence over a background style reference. A bgPr
		// holding some other fill type leaves the white default in place.
		if (background?.BackgroundProperties != null)
		{
			BackgroundProperties bgPr = background.BackgroundProperties;
			if (bgPr.GetFirstChild<SolidFill>() != null) Module1.ParseSolidFill(Pptx, bgPr.GetFirstChild<SolidFill>(), &brush);
			else if (bgPr.GetFirstChild<GradientFill>() != null) Module1.ParseGradientFill(Pptx, bgPr.GetFirstChild<GradientFill>(), &brush);
			else if (bgPr.GetFirstChild<PatternFill>() != null) Module1.DrawingPatternToBrush(Pptx, bgPr.GetFirstChild<PatternFill>(), &brush);
		}
		else if (background?.BackgroundStyleReference != null)
		{
			Module1.ParseSolidFill(Pptx, background.BackgroundStyleReference, &brush);
		}
		// Only a solid result updates clBackColor, which ParseSchemeColor returns for colours it
		// cannot map. A hatched or hollow background keeps whatever value clBackColor already
		// held.
		if (brush.nStyle == 0U)
		{
			slide.clBackColor = brush.clColor;
		}
		tagRECT rcSlide = new tagRECT { left = 0, top = 0, right = slide.nWidth, bottom = slide.nHeight };
		HBRUSH__* hBrush = Module1.CreateMyBrush(&brush);
		Module1.FillRect(hDC, &rcSlide, hBrush);
		Module1.L_WinDeleteObject(hBrush, 0, null);
		// Mode 1 is TRANSPARENT, so text and pattern strokes drawn later do not paint their
		// background. DrawMyShape switches to OPAQUE only while it draws a hatched shape, and then
		// sets this mode again.
		Module1.SetBkMode(hDC, 1);

		// Master objects need both the slide and the layout to leave showMasterSp unset or true.
		// The layout's objects depend only on the slide's flag. For example, a layout with
		// showMasterSp="0" and a slide without the attribute hides the master but still draws the
		// layout.
		bool showMaster = (slide.PptxSlidePart.Slide.ShowMasterShapes?.Value ?? true) && (layoutPart?.SlideLayout.ShowMasterShapes?.Value ?? true);
		bool showLayout = slide.PptxSlidePart.Slide.ShowMasterShapes?.Value ?? true;
		if (showMaster)
		{
			// Set before the tree is drawn: RenderElements derives bIsLayout from this value, and
			// DrawMyShape skips placeholders on any part other than the slide.
			Pptx.CurrentPart = _PPTXCURRENTPART.PPTX_PART_SLIDEMASTER;
			Module1.RenderShapeTree(Pptx, hDC, slide.PptxSlideMasterPart.SlideMaster.CommonSlideData?.ShapeTree);
		}
		if (showLayout && layoutPart != null)
		{
			Pptx.CurrentPart = _PPTXCURRENTPART.PPTX_PART_SLIDELAYOUT;
			Module1.RenderShapeTree(Pptx, hDC, layoutPart.SlideLayout.CommonSlideData?.ShapeTree);
		}
		Pptx.CurrentPart = _PPTXCURRENTPART.PPTX_PART_SLIDE;
		Module1.RenderShapeTree(Pptx, hDC, slide.PptxSlidePart.Slide.CommonSlideData?.ShapeTree);
		// The result is always 1, whatever happens while drawing.
		return 1;
	}

	// One part's shape tree, with the run texts of its top-level shapes as the file has them.
	internal unsafe static void RenderShapeTree(Pptx Pptx, HDC__* hDC, ShapeTree Tree)
	{
		if (Tree == null)
		{
			return;
		}
		// The run-text list and its counter are reset for each tree, because DrawText indexes
		// AllRunTexts with nNextRunText and expects index 0 to be the first run of this part.
		// FixSpaceRuns runs after the reset and before any drawing.
		Pptx.AllRunTexts.Clear();
		Pptx.nNextRunText = 0;
		Module1.FixSpaceRuns(Pptx, Module1.GetCurrentPart(Pptx));
		Module1.RenderElements(Pptx, hDC, Tree, null, null, null);
	}

	/// <summary>
	/// Draws the children of a shape tree or group in order. Grp/GrpCh are the enclosing group's rectangle and child
	/// space (null at the top level); nested groups are mapped through their parents.
	/// </summary>
	internal unsafe static void RenderElements(Pptx Pptx, HDC__* hDC, OpenXmlElement Parent, PptxManagedRect Grp, PptxManagedRect GrpCh, GroupShapeProperties GrpSpPr)
	{
		// 1 for the master and the layout, 0 for the slide. It is passed only to GetGrpDimensions.
		int bIsLayout = Pptx.CurrentPart != _PPTXCURRENTPART.PPTX_PART_SLIDE ? 1 : 0;
		foreach (OpenXmlElement element in Parent.ChildElements)
		{
			_PPTX_ELEMENT_TYPE elementType;
			_MYSHAPE myShape = default(_MYSHAPE);
			if (element is GroupShape)
			{
				PptxManagedRect grp = new PptxManagedRect(), grpCh = new PptxManagedRect();
				// When the group's dimensions cannot be read, its children are drawn in the
				// enclosing group's coordinates, as if the group were not there.
				if (Module1.GetGrpDimensions(Pptx, element, grp, grpCh, bIsLayout) == 0)
				{
					Module1.RenderElements(Pptx, hDC, element, Grp, GrpCh, GrpSpPr);
					continue;
				}
				// A nested group's own rectangle is first mapped through its parent's rectangle
				// and child space, so the grandchildren end up in slide pixels.
				if (Grp != null)
				{
					_PPTXRECT2 rc = new _PPTXRECT2 { Left = grp.Left, Top = grp.Top, Width = grp.Width, Height = grp.Height };
					Module1.GetGroupShapeDimensions(&rc, Grp, GrpCh);
					grp.Left = rc.Left; grp.Top = rc.Top; grp.Width = rc.Width; grp.Height = rc.Height;
				}
				// Children get this group's rectangle, child space and grpSpPr; at the top level
				// all three are null.
				Module1.RenderElements(Pptx, hDC, element, grp, grpCh, element.GetFirstChild<GroupShapeProperties>());
			}
			else if (Module1.IsShapeOrConncetionShape(element, &elementType) != 0)
			{
				myShape.nType = elementType;
				// bTopLevel is true only for shapes that sit directly in the shape tree. Only
				// those shapes consume AllRunTexts entries; shapes inside groups read the text
				// from their own runs.
				Module1.DrawMyShape(Pptx, hDC, element, &myShape, Grp, GrpCh, GrpSpPr, Parent is ShapeTree);
			}
			else if (element is Picture picture && Module1.GetObjectRect(Pptx, picture.ShapeProperties, &myShape, Grp, GrpCh) != 0)
			{
				myShape.nType = _PPTX_ELEMENT_TYPE.PPTX_ELEMENT_PICTURE;
				Module1.DrawPicture(Pptx, hDC, picture, &myShape);
			}
			else if (element is GraphicFrame frame && frame.Transform?.Offset != null && frame.Graphic?.GraphicData?.GetFirstChild<Table>() != null)
			{
				myShape.nType = _PPTX_ELEMENT_TYPE.PPTX_ELEMENT_GRAPHICFRAME;
				// EMUs become pixels at 914400 per inch times the resolution. For example, an
				// offset of 914400 at 96 dpi gives 96 px.
				myShape.rc.Left = (long) frame.Transform.Offset.X * (int) Pptx.Options.uXResolution / 914400.0;
				myShape.rc.Top = (long) frame.Transform.Offset.Y * (int) Pptx.Options.uYResolution / 914400.0;
				if (Grp != null)
				{
					Module1.GetGroupShapeDimensions(&myShape.rc, Grp, GrpCh);
				}
				Module1.DrawTable(Pptx, hDC, frame.Graphic.GraphicData.GetFirstChild<Table>(), &myShape);
			}
		}
	}

	// The object's rectangle in pixels from its transform, or the placeholder's default size; 0 when it has neither.
	internal unsafe static int GetObjectRect(Pptx Pptx, ShapeProperties SpPr, _MYSHAPE* pMyShape, PptxManagedRect Grp, PptxManagedRect GrpCh)
	{
		Transform2D xfrm = SpPr?.Transform2D;
		// A usable transform needs both an offset and extents. The flips are recorded for lines
		// and pictures, and group mapping is applied last.
		if (xfrm != null && xfrm.Offset != null && xfrm.Extents != null)
		{
			Module1.GetShapeDimensions(Pptx, &pMyShape->rc, SpPr);
			pMyShape->bFlipH = xfrm.HorizontalFlip?.Value == true ? 1 : 0;
			pMyShape->bFlipV = xfrm.VerticalFlip?.Value == true ? 1 : 0;
			if (Grp != null)
			{
				Module1.GetGroupShapeDimensions(&pMyShape->rc, Grp, GrpCh);
			}
			return 1;
		}
		// This depends on Pptx.bIsPlaceholder having been set by the caller for the current
		// object; DrawMyShape sets it before calling here.
		if (Pptx.bIsPlaceholder != 0)
		{
			Module1.GetPlaceholderDefaultSize(Pptx, pMyShape);
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// A shape or connection shape: fill and outline (or the style's line), its geometry, then its text.
	/// Placeholders of the master and layout are skipped.
	/// </summary>
	internal unsafe static void DrawMyShape(Pptx Pptx, HDC__* hDC, OpenXmlElement Element, _MYSHAPE* pMyShape, PptxManagedRect Grp, PptxManagedRect GrpCh, GroupShapeProperties GrpSpPr, bool bTopLevel)
	{
		Shape shape = Element as Shape;
		ShapeProperties spPr = Element.GetFirstChild<ShapeProperties>();
		// CurrentPlaceholder and bIsPlaceholder are set here, before GetObjectRect reads
		// bIsPlaceholder for this shape.
		Pptx.CurrentPlaceholder = shape?.NonVisualShapeProperties?.ApplicationNonVisualDrawingProperties?.PlaceholderShape;
		Pptx.bIsPlaceholder = Pptx.CurrentPlaceholder != null ? 1 : 0;
		// Only Run children of paragraphs are counted; fields and breaks are left out. This
		// matches DrawText, which takes one AllRunTexts entry per Run.
		int nRuns = shape?.TextBody?.Elements<Paragraph>().Sum(p => p.Elements<Run>().Count()) ?? 0;
		if ((Pptx.bIsPlaceholder != 0 && Pptx.CurrentPart != _PPTXCURRENTPART.PPTX_PART_SLIDE) || Module1.GetObjectRect(Pptx, spPr, pMyShape, Grp, GrpCh) == 0)
		{
			// A skipped top-level shape still moves the counter past its runs, so the next shape
			// reads its own entries. For example, after a skipped title with 2 runs the counter
			// goes from 0 to 2, and the next shape starts at entry 2.
			if (bTopLevel) Pptx.nNextRunText += nRuns;
			return;
		}
		if (shape != null)
			Module1.ShapeFillToBrush(Pptx, shape, &pMyShape->Brush, GrpSpPr);
		else
			Module1.ConnectionShapeFillToBrush(Pptx, (ConnectionShape) Element, &pMyShape->Brush, GrpSpPr);
		tagLOGPEN logPen = Module1.OutlineToLogPen(Pptx, spPr?.GetFirstChild<Outline>());
		LineReference lineRef = Element.GetFirstChild<ShapeStyle>()?.LineReference;
		// lopnStyle 5 (PS_NULL) from OutlineToLogPen means the outline gave no line. The style's
		// lnRef is used only when the outline does not say noFill explicitly and the reference
		// index is non-zero.
		if (logPen.lopnStyle == 5U && spPr?.GetFirstChild<Outline>()?.GetFirstChild<NoFill>() == null && lineRef?.Index != null && lineRef.Index.Value != 0U)
		{
			_MYPPTXBRUSH lineBrush = default(_MYPPTXBRUSH);
			Module1.ParseSolidFill(Pptx, lineRef, &lineBrush);
			logPen.lopnStyle = 0U;
			logPen.lopnColor = lineBrush.clColor;
			// The width comes from the outline's w, or from 12700 EMU (1 pt) when w is absent. At
			// 96 dpi that is 12700*96/914400 = 1 px after truncation, and it never goes below 1.
			logPen.lopnWidth.x = System.Math.Max(1, (int) ((long) (spPr?.GetFirstChild<Outline>()?.Width?.Value ?? 12700) * Pptx.Options.uXResolution / 914400L));
		}
		HBRUSH__* hBrush = Module1.CreateMyBrush(&pMyShape->Brush);
		HPEN__* hPen = Module1.CreateMyPen(&logPen);
		void* oldBrush = Module1.SelectObject(hDC, hBrush);
		void* oldPen = Module1.SelectObject(hDC, hPen);
		// Style 2 is BS_HATCHED. OPAQUE mode makes the gaps between hatch lines take the brush's
		// background colour instead of leaving them unpainted.
		if (pMyShape->Brush.nStyle == 2U)
		{
			Module1.SetBkMode(hDC, 2);
			Module1.SetBkColor(hDC, pMyShape->Brush.clBackColor);
		}
		Module1.DrawGeometry(Pptx, hDC, spPr, pMyShape);
		Module1.SetBkMode(hDC, 1);
		// The previous objects are put back before the shape's pen and brush are deleted, so no
		// selected object is deleted.
		Module1.SelectObject(hDC, oldPen);
		Module1.SelectObject(hDC, oldBrush);
		Module1.L_WinDeleteObject(hPen, 0, null);
		Module1.L_WinDeleteObject(hBrush, 0, null);
		if (shape?.TextBody != null)
		{
			// The text is drawn after the geometry so it lies on top, inside the shape's pixel
			// rectangle.
			Module1.DrawTextBody(Pptx, hDC, shape.TextBody, &pMyShape->rc, bTopLevel);
		}
	}

	// A brush from the +4 style, +8 colour and +12 hatch of a _MYPPTXBRUSH.
	internal unsafe static HBRUSH__* CreateMyBrush(_MYPPTXBRUSH* pBrush)
	{
		tagLOGBRUSH logBrush = new tagLOGBRUSH { lbStyle = pBrush->nStyle, lbColor = pBrush->clColor, lbHatch = (UIntPtr) (uint) pBrush->nHatch };
		return Module1.L_WinCreateBrushIndirect(&logBrush, 0, null);
	}

	// A geometric pen with flat ends from a LOGPEN.
	internal unsafe static HPEN__* CreateMyPen(tagLOGPEN* pLogPen)
	{
		tagLOGBRUSH logBrush = new tagLOGBRUSH { lbStyle = 0U, lbColor = pLogPen->lopnColor };
		// 65536 is PS_GEOMETRIC and 512 is PS_ENDCAP_FLAT, combined with the dash style. A
		// geometric pen keeps dashes at widths above 1, which a cosmetic pen cannot do.
		return Module1.L_WinExtCreatePen(65536U | 512U | pLogPen->lopnStyle, (uint) pLogPen->lopnWidth.x, &logBrush, 0U, null, 0, null);
	}

	/// <summary>
	/// The preset geometries the slides use (rectangles, ellipses, rounded rectangles, lines and connectors,
	/// triangles, diamonds, arcs) and custom paths; any other preset is drawn as its rectangle.
	/// </summary>
	internal unsafe static void DrawGeometry(Pptx Pptx, HDC__* hDC, ShapeProperties SpPr, _MYSHAPE* pMyShape)
	{
		// The floating-point rectangle is truncated to whole pixels; right and bottom are left
		// plus width and top plus height.
		int left = (int) pMyShape->rc.Left, top = (int) pMyShape->rc.Top;
		int right = (int) (pMyShape->rc.Left + pMyShape->rc.Width), bottom = (int) (pMyShape->rc.Top + pMyShape->rc.Height);
		CustomGeometry customGeometry = SpPr?.GetFirstChild<CustomGeometry>();
		// A custom geometry takes precedence over any preset geometry.
		if (customGeometry != null)
		{
			Module1.DrawCustomGeometry(Pptx, hDC, customGeometry, pMyShape);
			return;
		}
		PresetGeometry presetGeometry = SpPr?.GetFirstChild<PresetGeometry>();
		ShapeTypeValues preset = presetGeometry?.Preset != null ? (ShapeTypeValues) presetGeometry.Preset : ShapeTypeValues.Rectangle;
		tagPOINT* points = stackalloc tagPOINT[4];
		switch (preset)
		{
		case ShapeTypeValues.Ellipse:
			Module1.Ellipse(hDC, left, top, right, bottom);
			break;
		case ShapeTypeValues.RoundRectangle:
		{
			// adj is in 50000ths of the shorter side, and the default 16667 is used when the guide
			// is missing or negative. The corner diameter is min(width, height) * adj / 50000; for
			// a 200x100 box that gives 100*16667/50000 = 33 px.
			int adjust = 16667;
			ShapeGuide guide = presetGeometry.AdjustValueList?.Elements<ShapeGuide>().FirstOrDefault(g => g.Name == "adj");
			if (guide != null && Module1.GetFormulaValue(Pptx, pMyShape, guide.Formula) >= 0)
			{
				adjust = Module1.GetFormulaValue(Pptx, pMyShape, guide.Formula);
			}
			int diameter = (int) (System.Math.Min(pMyShape->rc.Width, pMyShape->rc.Height) * adjust / 50000.0);
			Module1.RoundRect(hDC, left, top, right, bottom, diameter, diameter);
			break;
		}
		case ShapeTypeValues.Line:
		case ShapeTypeValues.StraightConnector1:
			// The line runs between opposite corners, and the flips choose which ones. With flipH
			// alone it goes from (right, top) to (left, bottom).
			Module1.MoveToEx(hDC, pMyShape->bFlipH != 0 ? right : left, pMyShape->bFlipV != 0 ? bottom : top, null);
			Module1.LineTo(hDC, pMyShape->bFlipH != 0 ? left : right, pMyShape->bFlipV != 0 ? top : bottom);
			break;
		case ShapeTypeValues.Triangle:
		case ShapeTypeValues.RightTriangle:
			// A Triangle has its apex at the top centre. A RightTriangle has its apex at the top
			// left, so its right angle sits at the bottom left.
			points[0] = new tagPOINT { x = preset == ShapeTypeValues.Triangle ? (left + right) / 2 : left, y = top };
			points[1] = new tagPOINT { x = right, y = bottom };
			points[2] = new tagPOINT { x = left, y = bottom };
			Module1.Polygon(hDC, points, 3);
			break;
		case ShapeTypeValues.Diamond:
			// The midpoints of the four sides, clockwise from the top.
			points[0] = new tagPOINT { x = (left + right) / 2, y = top };
			points[1] = new tagPOINT { x = right, y = (top + bottom) / 2 };
			points[2] = new tagPOINT { x = (left + right) / 2, y = bottom };
			points[3] = new tagPOINT { x = left, y = (top + bottom) / 2 };
			Module1.Polygon(hDC, points, 4);
			break;
		case ShapeTypeValues.Arc:
		{
			// adj1 and adj2 are the start and end angles in 60000ths of a degree, clockwise from the x axis; GDI's
			// Arc runs counter-clockwise, so it is drawn from the end point back to the start point.
			double startAngle = 270.0, endAngle = 0.0;
			// Negative guide values are ignored. The defaults 270 and 0 give the quarter arc from
			// the top of the ellipse to its right end, because y grows downward.
			foreach (ShapeGuide guide in presetGeometry.AdjustValueList?.Elements<ShapeGuide>() ?? Enumerable.Empty<ShapeGuide>())
			{
				int value = Module1.GetFormulaValue(Pptx, pMyShape, guide.Formula);
				if (guide.Name == "adj1" && value >= 0) startAngle = value / 60000.0;
				if (guide.Name == "adj2" && value >= 0) endAngle = value / 60000.0;
			}
			double xRadius = pMyShape->rc.Width / 2.0, yRadius = pMyShape->rc.Height / 2.0;
			double xCenter = pMyShape->rc.Left + xRadius, yCenter = pMyShape->rc.Top + yRadius;
			double start = Module1.FixEllipticalArcAngle(xRadius, yRadius, startAngle) * System.Math.PI / 180.0;
			double end = Module1.FixEllipticalArcAngle(xRadius, yRadius, endAngle) * System.Math.PI / 180.0;
			// For a 100x100 box at the origin with the default angles, the end point at 0° is
			// (100, 50) and the start point at 270° is (50, 0).
			Module1.Arc(hDC, left, top, right, bottom, (int) (xCenter + xRadius * Module1.cos((float) end)), (int) (yCenter + yRadius * Module1.sin((float) end)),
				(int) (xCenter + xRadius * Module1.cos((float) start)), (int) (yCenter + yRadius * Module1.sin((float) start)));
			break;
		}
		default:
			Module1.Rectangle(hDC, left, top, right, bottom);
			break;
		}
	}

	/// <summary>
	/// Each path of a custom geometry as a GDI path (move, line, cubic and quadratic Bézier, close), scaled from the
	/// path's own size onto the shape; guide names are looked up in the guide list.
	/// </summary>
	internal unsafe static void DrawCustomGeometry(Pptx Pptx, HDC__* hDC, CustomGeometry Geometry, _MYSHAPE* pMyShape)
	{
		// Path coordinates are either integer literals or guide names. Names are looked up only in
		// this geometry's gdLst, and an unknown name gives 0.
		Func<string, int> value = text =>
		{
			int number;
			if (int.TryParse(text, out number)) return number;
			ShapeGuide guide = Geometry.ShapeGuideList?.Elements<ShapeGuide>().FirstOrDefault(g => g.Name == text);
			return guide != null ? Module1.GetFormulaValue(Pptx, pMyShape, guide.Formula) : 0;
		};
		foreach (Path path in Geometry.PathList?.Elements<Path>() ?? Enumerable.Empty<Path>())
		{
			// A path without w or h is taken as 1 unit wide or high when it is mapped onto the
			// shape.
			int width = (int) (path.Width?.Value ?? 1L), height = (int) (path.Height?.Value ?? 1L);
			tagPOINT* points = stackalloc tagPOINT[3];
			Module1.BeginPath(hDC);
			foreach (OpenXmlElement command in path.ChildElements)
			{
				// Each command gives up to three points. MoveTo and LineTo use the first, and
				// CubicBezierCurveTo uses all three.
				Point[] pathPoints = command.Elements<Point>().ToArray();
				for (int i = 0; i < pathPoints.Length && i < 3; i++)
				{
					points[i].x = Module1.MapPathXCoordinate(value(pathPoints[i].X), pMyShape, width);
					points[i].y = Module1.MapPathYCoordinate(value(pathPoints[i].Y), pMyShape, height);
				}
				// Any other command element draws nothing.
				if (command is MoveTo) Module1.MoveToEx(hDC, points[0].x, points[0].y, null);
				else if (command is LineTo) Module1.LineTo(hDC, points[0].x, points[0].y);
				else if (command is CubicBezierCurveTo) Module1.PolyBezierTo(hDC, points, 3U);
				else if (command is QuadraticBezierCurveTo)
				{
					// A quadratic segment has a control point and an end point. Moving them gives
					// (control, control, end), the three points PolyBezierTo needs.
					points[2] = points[1];
					points[1] = points[0];
					Module1.PolyBezierTo(hDC, points, 3U);
				}
				else if (command is CloseShapePath) Module1.CloseFigure(hDC);
			}
			Module1.EndPath(hDC);
			// fill="none" gives a stroke only; stroke="0" gives a fill only; in every other case
			// both are drawn. The pen and brush are the ones DrawMyShape selected.
			if (path.Fill?.Value == PathFillModeValues.None) Module1.StrokePath(hDC);
			else if (path.Stroke?.Value == false) Module1.FillPath(hDC);
			else Module1.StrokeAndFillPath(hDC);
		}
	}

	/// <summary>
	/// The picture's image part, written to a temporary file, loaded with GDI+ and drawn into a bitmap of the
	/// picture's size; the blip's effects and the flips are applied to the bitmap, which is then copied to the slide.
	/// </summary>
	internal unsafe static void DrawPicture(Pptx Pptx, HDC__* hDC, Picture Pict, _MYSHAPE* pMyShape)
	{
		string embed = Pict.BlipFill?.Blip?.Embed?.Value;
		int width = (int) pMyShape->rc.Width, height = (int) pMyShape->rc.Height;
		// Only embedded image parts are drawn. The id is resolved in the part being drawn (master,
		// layout or slide), and a picture with a zero or negative size is skipped.
		if (embed == null || width <= 0 || height <= 0 || !(Module1.GetCurrentPart(Pptx).GetPartById(embed) is ImagePart imagePart))
		{
			return;
		}
		char* szTempPath = stackalloc char[261];
		char* szTempFile = stackalloc char[261];
		fixed (char* szPrefix = "ppx")
		{
			Module1.GetTempPathW(261U, szTempPath);
			// With a unique value of 0, GetTempFileNameW creates an empty file with the "ppx"
			// prefix, which is then overwritten with the image bytes.
			if (Module1.GetTempFileNameW(szTempPath, szPrefix, 0U, szTempFile) == 0U)
			{
				return;
			}
		}
		byte[] bytes;
		using (System.IO.Stream stream = imagePart.GetStream())
		using (System.IO.MemoryStream memory = new System.IO.MemoryStream())
		{
			stream.CopyTo(memory);
			bytes = memory.ToArray();
		}
		// 0x8301: write-only, create, truncate, binary; 0x180: read and write permission.
		L_HFILE__* hFile = Module1.L_RedirectedOpen(szTempFile, 33537, 384);
		fixed (byte* pBytes = bytes)
		{
			Module1.L_RedirectedWrite(hFile, pBytes, (uint) bytes.Length);
		}
		Module1.L_RedirectedClose(hFile);
		Gdiplus.GpImage* image = null;
		_BITMAPHANDLE bitmap = default(_BITMAPHANDLE);
		if (Module1.GdipLoadImageFromFile(szTempFile, &image) == Gdiplus.Status.Ok &&
			Module1.L_CreateBitmap(&bitmap, (uint) sizeof(_BITMAPHANDLE), 0U, (uint) width, (uint) height, 24U, 1U, null, 1U, null, 0U) == 1)
		{
			// The bitmap is filled with white first, so transparent areas of the image come out
			// white.
			Module1.L_FillBitmap(&bitmap, 16777215U);
			HDC__* hBitmapDC = Module1.L_CreateLeadDC(&bitmap);
			Gdiplus.GpGraphics* graphics = null;
			if (hBitmapDC != null && Module1.GdipCreateFromHDC(hBitmapDC, &graphics) == Gdiplus.Status.Ok)
			{
				Module1.GdipDrawImageRectI(graphics, image, 0, 0, width, height);
			}
			// The drawing DC is released before the effects and flips change the bitmap, and a
			// fresh DC is made for the copy.
			Module1.L_DeleteLeadDC(hBitmapDC);
			Module1.SetImageEffects(Pict, &bitmap);
			if (pMyShape->bFlipH != 0) Module1.L_ReverseBitmap(&bitmap);
			if (pMyShape->bFlipV != 0) Module1.L_FlipBitmap(&bitmap);
			hBitmapDC = Module1.L_CreateLeadDC(&bitmap);
			// 13369376 is SRCCOPY, so the bitmap's pixels replace the slide's pixels in that
			// rectangle.
			Module1.BitBlt(hDC, (int) pMyShape->rc.Left, (int) pMyShape->rc.Top, width, height, hBitmapDC, 0, 0, 13369376U);
			Module1.L_DeleteLeadDC(hBitmapDC);
			Module1.L_FreeBitmap(&bitmap);
		}
		// The image is disposed of, and the temporary file deleted, even when the bitmap could not
		// be created.
		if (image != null)
		{
			Module1.GdipDisposeImage(image);
		}
		Module1.DeleteFileW(szTempFile);
	}

	/// <summary>
	/// A table: the grid's column widths and row heights from the frame's origin; each cell takes the table style's
	/// fill and borders for the regions it lies in (whole table, banded rows, first/last row and column), then its
	/// own fill, then its text.
	/// </summary>
	internal unsafe static void DrawTable(Pptx Pptx, HDC__* hDC, Table Tbl, _MYSHAPE* pMyShape)
	{
		TableProperties tblPr = Tbl.TableProperties;
		string styleId = tblPr?.GetFirstChild<TableStyleId>()?.Text;
		// The style is looked up by id in the presentation's table style list. When none matches,
		// style is null and every style part below is null.
		TableStyleEntry style = Pptx.PptxDoc.PresentationPart.TableStylesPart?.TableStyleList?.Elements<TableStyleEntry>().FirstOrDefault(s => s.StyleId == styleId);
		int[] columns = Tbl.TableGrid.Elements<GridColumn>().Select(c => (int) ((long) c.Width.Value * Pptx.Options.uXResolution / 914400L)).ToArray();
		TableRow[] rows = Tbl.Elements<TableRow>().ToArray();
		// Reset here because it would otherwise still hold the value from the last shape
		// DrawMyShape handled.
		Pptx.bIsPlaceholder = 0;
		double y = pMyShape->rc.Top;
		for (int nRow = 0; nRow < rows.Length; nRow++)
		{
			int rowHeight = (int) ((long) rows[nRow].Height.Value * Pptx.Options.uYResolution / 914400L);
			double x = pMyShape->rc.Left;
			TableCell[] cells = rows[nRow].Elements<TableCell>().ToArray();
			// x moves by every grid column, skipped cells included, so the cells after them stay
			// in place. Cells beyond the grid are ignored.
			for (int nCol = 0; nCol < cells.Length && nCol < columns.Length; x += columns[nCol], nCol++)
			{
				TableCell cell = cells[nCol];
				// Merge continuation cells are not drawn; the spanning cell's rectangle covers
				// their area.
				if (cell.HorizontalMerge?.Value == true || cell.VerticalMerge?.Value == true)
				{
					continue;
				}
				uint flags = Module1.GetAppliedFlags(cell, nRow, nCol, rows.Length, columns.Length);
				// The order of the list decides precedence, because later parts overwrite the fill
				// and the sides they define: whole table, band, first column, last column, first
				// row, last row. At a corner cell, the first row's fill therefore beats the first
				// column's.
				List<TablePartStyleType> parts = new List<TablePartStyleType> { style?.WholeTable };
				// Band1 is chosen when the cell has flag 8 (with a header row) or flag 2 (without
				// one), and Band2 otherwise; GetAppliedFlags sets these bits.
				if (tblPr?.BandRow?.Value == true) parts.Add((flags & (tblPr.FirstRow?.Value == true ? 8U : 2U)) != 0 ? (TablePartStyleType) style?.Band1Horizontal : style?.Band2Horizontal);
				if (tblPr?.FirstColumn?.Value == true && (flags & 32U) != 0) parts.Add(style?.FirstColumn);
				if (tblPr?.LastColumn?.Value == true && (flags & 128U) != 0) parts.Add(style?.LastColumn);
				if (tblPr?.FirstRow?.Value == true && (flags & 64U) != 0) parts.Add(style?.FirstRow);
				if (tblPr?.LastRow?.Value == true && (flags & 256U) != 0) parts.Add(style?.LastRow);
				_MYPPTXBRUSH brush = default(_MYPPTXBRUSH);
				// Style 1 is a hollow brush, and all four borders start as PS_NULL, so nothing is
				// painted unless a style or the cell supplies it.
				brush.nStyle = 1U;
				tagLOGPEN[] borders = new tagLOGPEN[4];
				for (int i = 0; i < 4; i++) borders[i].lopnStyle = 5U;
				foreach (TableCellStyle cellStyle in parts.Where(p => p?.TableCellStyle != null).Select(p => p.TableCellStyle))
				{
					SolidFill styleFill = cellStyle.GetFirstChild<FillProperties>()?.GetFirstChild<SolidFill>();
					if (styleFill != null) Module1.ParseSolidFill(Pptx, styleFill, &brush);
					else if (cellStyle.GetFirstChild<FillReference>() != null) Module1.ParseFillReference(Pptx, cellStyle.GetFirstChild<FillReference>(), &brush);
					TableCellBorders tcBorders = cellStyle.TableCellBorders;
					if (tcBorders == null) continue;
					// Sides are ordered left, top, right, bottom. An explicit side wins; otherwise
					// the inside border is used only when there is a neighbour on that side. For
					// example, the middle column of three takes insideV for both its left and
					// right sides.
					ThemeableLineStyleType[] sides = { (ThemeableLineStyleType) tcBorders.LeftBorder ?? (nCol > 0 ? tcBorders.InsideVerticalBorder : null),
						(ThemeableLineStyleType) tcBorders.TopBorder ?? (nRow > 0 ? tcBorders.InsideHorizontalBorder : null),
						(ThemeableLineStyleType) tcBorders.RightBorder ?? (nCol < columns.Length - 1 ? tcBorders.InsideVerticalBorder : null),
						(ThemeableLineStyleType) tcBorders.BottomBorder ?? (nRow < rows.Length - 1 ? tcBorders.InsideHorizontalBorder : null) };
					for (int i = 0; i < 4; i++)
					{
						if (sides[i] != null) borders[i] = Module1.GetTableBorderLogPen(Pptx, sides[i]);
					}
				}
				TableCellProperties tcPr = cell.TableCellProperties;
				// The cell's own fill and borders are applied last and override the style. noFill
				// makes the brush hollow again.
				if (tcPr?.GetFirstChild<SolidFill>() != null) Module1.ParseSolidFill(Pptx, tcPr.GetFirstChild<SolidFill>(), &brush);
				else if (tcPr?.GetFirstChild<NoFill>() != null) brush.nStyle = 1U;
				LinePropertiesType[] ownBorders = { tcPr?.LeftBorderLineProperties, tcPr?.TopBorderLineProperties, tcPr?.RightBorderLineProperties, tcPr?.BottomBorderLineProperties };
				for (int i = 0; i < 4; i++)
				{
					if (ownBorders[i] != null) borders[i] = Module1.OutlineToLogPen(Pptx, ownBorders[i]);
				}
				// Spans below 1 count as 1. A cell with gridSpan 2 over columns of 96 and 48 px is
				// 144 px wide; its height sums the spanned rows the same way.
				int span = System.Math.Max(1, cell.GridSpan?.Value ?? 1), rowSpan = System.Math.Max(1, cell.RowSpan?.Value ?? 1);
				int cellWidth = columns.Skip(nCol).Take(span).Sum();
				int cellHeight = rows.Skip(nRow).Take(rowSpan).Sum(r => (int) ((long) r.Height.Value * Pptx.Options.uYResolution / 914400L));
				int left = (int) x, top = (int) y, right = left + cellWidth, bottom = top + cellHeight;
				// The rectangle is painted with a null pen, so only the fill appears; each border
				// is drawn separately with its own pen.
				tagLOGPEN noPen = new tagLOGPEN { lopnStyle = 5U };
				HBRUSH__* hBrush = Module1.CreateMyBrush(&brush);
				HPEN__* hPen = Module1.CreateMyPen(&noPen);
				void* oldBrush = Module1.SelectObject(hDC, hBrush);
				void* oldPen = Module1.SelectObject(hDC, hPen);
				Module1.Rectangle(hDC, left, top, right, bottom);
				// Four (x1, y1, x2, y2) segments in the borders' order: left, top, right, bottom.
				int[] ends = { left, top, left, bottom, left, top, right, top, right, top, right, bottom, left, bottom, right, bottom };
				for (int i = 0; i < 4; i++)
				{
					if (borders[i].lopnStyle == 5U) continue;
					tagLOGPEN border = borders[i];
					HPEN__* hBorderPen = Module1.CreateMyPen(&border);
					Module1.SelectObject(hDC, hBorderPen);
					Module1.MoveToEx(hDC, ends[i * 4], ends[i * 4 + 1], null);
					Module1.LineTo(hDC, ends[i * 4 + 2], ends[i * 4 + 3]);
					// The null pen is selected again before the border pen is deleted.
					Module1.SelectObject(hDC, hPen);
					Module1.L_WinDeleteObject(hBorderPen, 0, null);
				}
				Module1.SelectObject(hDC, oldPen);
				Module1.SelectObject(hDC, oldBrush);
				Module1.L_WinDeleteObject(hPen, 0, null);
				Module1.L_WinDeleteObject(hBrush, 0, null);
				if (cell.TextBody != null)
				{
					// Cell margins default to 0.1" left and right and 0.05" top and bottom, as the text insets do.
					_PPTXRECT2 rcCell = new _PPTXRECT2 { Left = left, Top = top, Width = cellWidth, Height = cellHeight };
					BodyProperties margins = new BodyProperties { LeftInset = tcPr?.LeftMargin?.Value ?? 91440, RightInset = tcPr?.RightMargin?.Value ?? 91440,
						TopInset = tcPr?.TopMargin?.Value ?? 45720, BottomInset = tcPr?.BottomMargin?.Value ?? 45720 };
					if (tcPr?.Anchor != null) margins.Anchor = tcPr.Anchor.Value;
					// bTopLevel is false, so cell runs always read their own text and leave
					// AllRunTexts untouched.
					Module1.DrawText(Pptx, hDC, cell.TextBody, margins, &rcCell, false);
				}
			}
			// y advances by this row's height only; a cell with a row span reaches down over the
			// rows that follow.
			y += rowHeight;
		}
	}

	internal unsafe static void DrawTextBody(Pptx Pptx, HDC__* hDC, OpenXmlElement TxBody, _PPTXRECT2* prc, bool bTopLevel)
	{
		// A missing bodyPr becomes an empty one, which gives the default insets, top anchoring and
		// word wrap.
		Module1.DrawText(Pptx, hDC, TxBody, TxBody.GetFirstChild<BodyProperties>() ?? new BodyProperties(), prc, bTopLevel);
	}

	// One laid-out piece of text: a word (with its trailing blanks) in one font and colour, on one line.
	sealed class TextPiece
	{
		internal string Text;
		internal tagLOGFONTW Font;
		internal uint Color;
		/// <summary>
		/// X is the piece's left edge before alignment, and Line is its index into the line list.
		/// Font is copied by value, so later runs cannot change it.
		/// </summary>
		internal int X, Line;
	}

	/// <summary>
	/// Lays out the paragraphs in the box less its insets: each paragraph's style cascade, bullets, margins and
	/// indent, word wrap unless the body says none, line breaks, 1.2 x the font height a line (times the line
	/// spacing percentage); then aligns each line and anchors the block (top, centre, bottom) and draws it.
	/// </summary>
	internal unsafe static void DrawText(Pptx Pptx, HDC__* hDC, OpenXmlElement TxBody, BodyProperties BodyPr, _PPTXRECT2* prc, bool bTopLevel)
	{
		uint xRes = Pptx.Options.uXResolution, yRes = Pptx.Options.uYResolution;
		_MYPPTXTEXTBOX box;
		Module1.MemorySetTextBox(&box, 0, (uint) sizeof(_MYPPTXTEXTBOX));
		// Insets default to 91440 EMU (left and right) and 45720 EMU (top and bottom). At 96 dpi,
		// 91440*96/914400 gives 9 px with integer division.
		box.nLeft = (int) (prc->Left + (BodyPr.LeftInset?.Value ?? 91440) * xRes / 914400L);
		box.nRight = (int) (prc->Left + prc->Width - (BodyPr.RightInset?.Value ?? 91440) * xRes / 914400L);
		box.nTop = (int) (prc->Top + (BodyPr.TopInset?.Value ?? 45720) * yRes / 914400L);
		box.nBottom = (int) (prc->Top + prc->Height - (BodyPr.BottomInset?.Value ?? 45720) * yRes / 914400L);
		// 0 is top, 1 centre and 2 bottom; every other anchor value is treated as top.
		box.nAnchor = BodyPr.Anchor == null ? 0 : (TextAnchoringTypeValues) BodyPr.Anchor == TextAnchoringTypeValues.Center ? 1 : (TextAnchoringTypeValues) BodyPr.Anchor == TextAnchoringTypeValues.Bottom ? 2 : 0;
		bool wrap = BodyPr.Wrap == null || (TextWrappingValues) BodyPr.Wrap != TextWrappingValues.None;
		List<TextPiece> pieces = new List<TextPiece>();
		List<int[]> lines = new List<int[]>(); // start x, end x, height, alignment, top
		int lineStart = 0, lineLeft = 0;
		foreach (Paragraph paragraph in TxBody.Elements<Paragraph>())
		{
			// The level is 1-based for the style lookups, so a paragraph without lvl is level 1.
			Pptx.nCurrentParagraphLevel = (uint) ((paragraph.ParagraphProperties?.Level?.Value ?? 0) + 1);
			MyParagraphProperties paragProp = new MyParagraphProperties();
			// The inherited styles are gathered first, and the paragraph's own pPr is then merged
			// over them.
			Module1.GetUpperParagraphStyles(Pptx, hDC, paragProp);
			Module1.MergeParagProp(paragProp, paragraph.ParagraphProperties);
			int alignment = paragProp.ParagProp.Alignment == null ? 0 : (TextAlignmentTypeValues) paragProp.ParagProp.Alignment == TextAlignmentTypeValues.Center ? 1 : (TextAlignmentTypeValues) paragProp.ParagProp.Alignment == TextAlignmentTypeValues.Right ? 2 : 0;
			// spcPct is in thousandths of a percent: 150000 gives 1.5, and the default 100000
			// gives 1.0.
			double spacing = (paragProp.ParagProp.LineSpacing?.SpacingPercent?.Val?.Value ?? 100000) / 100000.0;
			lineLeft = box.nLeft + (int) ((paragProp.ParagProp.LeftMargin?.Value ?? 0) * xRes / 914400L);
			lineStart = lineLeft + (int) ((paragProp.ParagProp.Indent?.Value ?? 0) * xRes / 914400L);
			// Each paragraph starts a new line. Its first line begins at margin plus indent, and
			// wrapped or broken lines begin at the margin. With marL 342900 and indent -342900 at
			// 96 dpi, later lines start 36 px in and the first line at the box edge.
			lines.Add(new[] { lineStart, lineStart, 0, alignment, 0 });
			box.nX = lineStart;
			bool first = true;
			_MYRUNPROPERTIES runProp;
			foreach (OpenXmlElement child in paragraph.ChildElements)
			{
				string text;
				TextCharacterPropertiesType rPr = child.GetFirstChild<RunProperties>();
				// Top-level runs take the next AllRunTexts entry while entries remain, and
				// otherwise use the run's own text.
				if (child is Run run)
					text = bTopLevel && Pptx.nNextRunText < Pptx.AllRunTexts.Count ? Pptx.AllRunTexts[Pptx.nNextRunText++] : run.Text?.Text ?? "";
				else if (child is Field field)
					text = field.Text?.Text ?? "";
				else if (child is Break)
				{
					// A break starts a new line at the paragraph margin, without the indent.
					lines.Add(new[] { lineLeft, lineLeft, 0, alignment, 0 });
					box.nX = lineLeft;
					continue;
				}
				else continue;
				// Inherited run styles come first, the run's own rPr overrides them, and
				// DefaultFont fills any size, weight or face still empty.
				Module1.GetUpperRunStyles(Pptx, hDC, &runProp);
				if (rPr != null) Module1.GetMyRunProperties(Pptx, hDC, rPr, &runProp);
				Module1.DefaultFont(Pptx, &runProp);
				// The bullet, or "•" by default, followed by a space, is added only to the
				// paragraph's first text child. It is then measured and wrapped like ordinary
				// text.
				if (first && Module1.ParagraphHasBullet(paragProp) != 0)
				{
					text = (paragProp.CharacterBullet?.Char?.Value ?? "\u2022") + " " + text;
					box.nX = lineStart;
				}
				first = false;
				HFONT__* hFont = Module1.L_WinCreateFontIndirectW(&runProp.LogFont, 0, null);
				void* oldFont = Module1.SelectObject(hDC, hFont);
				// Leading blanks attach to the next word and trailing blanks to the word before
				// them; a string of only blanks becomes one piece. "Hello  big world" splits into
				// "Hello  ", "big " and "world".
				foreach (Match word in Regex.Matches(text, @"\s*\S+\s*|\s+"))
				{
					tagSIZE size;
					fixed (char* pWord = word.Value)
					{
						Module1.GetTextExtentPoint32W(hDC, pWord, word.Value.Length, &size);
					}
					int[] line = lines[lines.Count - 1];
					// A line is broken only when it already holds a piece (nX past its start). A
					// word wider than the box therefore stays on the current line and never starts
					// an endless run of empty lines.
					if (wrap && box.nX + size.cx > box.nRight && box.nX > line[0])
					{
						lines.Add(line = new[] { lineLeft, lineLeft, 0, alignment, 0 });
						box.nX = lineLeft;
					}
					pieces.Add(new TextPiece { Text = word.Value, Font = runProp.LogFont, Color = runProp.bHasColor != 0 ? runProp.clText : 0U, X = box.nX, Line = lines.Count - 1 });
					box.nX += size.cx;
					line[1] = box.nX - (word.Value.EndsWith(" ") ? size.cx * (word.Value.Length - word.Value.TrimEnd().Length) / word.Value.Length : 0);
					// The line height is the largest 1.2 x |lfHeight| x spacing of its pieces; a
					// 24 px font at 100% gives 28 (28.8 truncated).
					line[2] = System.Math.Max(line[2], (int) (System.Math.Abs(runProp.LogFont.lfHeight) * 1.2 * spacing));
				}
				Module1.SelectObject(hDC, oldFont);
				Module1.L_WinDeleteObject(hFont, 0, null);
			}
			// A line with no text, such as an empty paragraph, takes its height from the inherited
			// run style, so it still takes up space. Only the paragraph's last line is checked.
			if (lines[lines.Count - 1][2] == 0)
			{
				Module1.GetUpperRunStyles(Pptx, hDC, &runProp);
				Module1.DefaultFont(Pptx, &runProp);
				lines[lines.Count - 1][2] = (int) (System.Math.Abs(runProp.LogFont.lfHeight) * 1.2 * spacing);
			}
		}
		int total = lines.Sum(l => l[2]);
		// Centre anchoring starts at (top + bottom - total) / 2: a box from 100 to 300 holding 80
		// px of lines starts at 160. Bottom anchoring starts at bottom - total.
		box.nY = box.nAnchor == 1 ? (box.nTop + box.nBottom - total) / 2 : box.nAnchor == 2 ? box.nBottom - total : box.nTop;
		foreach (int[] line in lines)
		{
			// Line tops are assigned one after another from the anchored start.
			line[4] = box.nY;
			box.nY += line[2];
		}
		foreach (TextPiece piece in pieces)
		{
			int[] line = lines[piece.Line];
			int shift = line[3] == 1 ? (box.nRight - line[1]) / 2 - (line[0] - box.nLeft) / 2 : line[3] == 2 ? box.nRight - line[1] : 0;
			tagLOGFONTW font = piece.Font;
			HFONT__* hFont = Module1.L_WinCreateFontIndirectW(&font, 0, null);
			void* oldFont = Module1.SelectObject(hDC, hFont);
			// Runs without a colour of their own are drawn black (0).
			Module1.SetTextColor(hDC, piece.Color);
			fixed (char* pText = piece.Text)
			{
				// Text sits on the line's baseline: a line is 1.2 font heights, the font's own cell one.
				Module1.TextOutW(hDC, piece.X + shift, line[4] + line[2] - (int) (System.Math.Abs(font.lfHeight) * 1.1), pText, piece.Text.Length);
			}
			Module1.SelectObject(hDC, oldFont);
			Module1.L_WinDeleteObject(hFont, 0, null);
		}
	}

	// A font with no size gets 18 points, with no weight normal, with no face the theme's minor Latin font.
	internal unsafe static void DefaultFont(Pptx Pptx, _MYRUNPROPERTIES* pMyRunProp)
	{
		if (pMyRunProp->LogFont.lfHeight == 0)
		{
			// 1800 hundredths of a point is 18 pt, which at 96 dpi gives 1800*96/7200 = 24. The
			// value is negative so that GDI reads it as the character height.
			pMyRunProp->LogFont.lfHeight = -(int) (1800L * Pptx.Options.uYResolution / 7200L);
		}
		if (pMyRunProp->LogFont.lfWeight == 0)
		{
			pMyRunProp->LogFont.lfWeight = 400;
		}
		if (pMyRunProp->LogFont.lfFaceName[0] == '\0')
		{
			// The theme is the master's, or the presentation's when the master has none, and Arial
			// is used when no minor font is found. The name is cut to 31 characters so that it and
			// its terminator fit LOGFONT's 32-character face.
			string face = (Pptx.MyPptxSlide.PptxSlideMasterPart?.ThemePart ?? Pptx.PptxDoc.PresentationPart.ThemePart)?.Theme?.ThemeElements?.FontScheme?.MinorFont?.LatinFont?.Typeface?.Value ?? "Arial";
			Module1.CopyStringToWideCharacter(pMyRunProp->LogFont.lfFaceName, face.Length > 31 ? face.Substring(0, 31) : face);
		}
	}
}
