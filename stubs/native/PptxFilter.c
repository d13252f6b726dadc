/* Stand-in for the calls only the .pptx filter (PptxFilter) imports: gdi32 drawing (shapes, lines, paths, text,
   BitBlt), user32 FillRect, kernel32 GetTempPathW, the toolkit's Win* object makers and redirected file calls,
   and the C++ runtime's operator new/delete. Each drawing call appends a trace line; the drawing itself is done
   with libgdiplus on the DC's Graphics. Text metrics come from the font height and the text length. */
#include "stub.h"
#include <fcntl.h>
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

/* libgdiplus (flat GDI+ API) */
typedef struct { float X, Y, Width, Height; } StubRectF;
typedef struct { int X, Y; } StubPoint;
extern int GdipCreatePen1(uint32_t argb, float width, int unit, void **pen);
extern int GdipSetPenDashStyle(void *pen, int style);
extern int GdipDeletePen(void *pen);
extern int GdipCreateSolidFill(uint32_t argb, void **brush);
extern int GdipCreateHatchBrush(int style, uint32_t fore, uint32_t back, void **brush);
extern int GdipDeleteBrush(void *brush);
extern int GdipCreatePath(int fillMode, void **path);
extern int GdipDeletePath(void *path);
extern int GdipAddPathLineI(void *path, int x1, int y1, int x2, int y2);
extern int GdipAddPathBezierI(void *path, int x1, int y1, int x2, int y2, int x3, int y3, int x4, int y4);
extern int GdipAddPathArcI(void *path, int x, int y, int w, int h, float start, float sweep);
extern int GdipAddPathEllipseI(void *path, int x, int y, int w, int h);
extern int GdipAddPathPolygonI(void *path, const StubPoint *points, int count);
extern int GdipStartPathFigure(void *path);
extern int GdipClosePathFigure(void *path);
extern int GdipFillPath(void *graphics, void *brush, void *path);
extern int GdipDrawPath(void *graphics, void *pen, void *path);
extern int GdipCreateFontFamilyFromName(const uint16_t *name, void *collection, void **family);
extern int GdipGetGenericFontFamilySansSerif(void **family);
extern int GdipDeleteFontFamily(void *family);
extern int GdipCreateFont(void *family, float size, int style, int unit, void **font);
extern int GdipDeleteFont(void *font);
extern int GdipDrawString(void *graphics, const uint16_t *text, int length, void *font, const StubRectF *rect, void *format, void *brush);
extern int GdipDrawImageRectRectI(void *graphics, void *image, int dx, int dy, int dw, int dh, int sx, int sy, int sw, int sh,
	int unit, void *attributes, void *callback, void *data);

int DeleteObject(void *h); /* core.c */

#define ARGB(c) (0xFF000000u | ((c) & 0xFFu) << 16 | ((c) & 0xFF00u) | ((c) >> 16 & 0xFFu))

typedef struct { uint32_t lbStyle, lbColor; uintptr_t lbHatch; } StubLogBrush;
typedef struct {
	int32_t lfHeight, lfWidth, lfEscapement, lfOrientation, lfWeight;
	uint8_t lfItalic, lfUnderline, lfStrikeOut, lfCharSet, lfOut, lfClip, lfQuality, lfPitch;
	uint16_t lfFaceName[32];
} StubLogFontW;
typedef struct { int32_t left, top, right, bottom; } StubRect;

/* The DC's pen (black, 1 pixel if none is selected); NULL for PS_NULL. */
static void *dc_pen(StubDC *d)
{
	StubGdiObj *o = d->selected[STUB_OBJ_PEN];
	void *pen = NULL;
	if (o && (o->style & 0xF) == 5) return NULL;
	GdipCreatePen1(ARGB(o ? o->color : 0), (float)(o && o->width > 0 ? o->width : 1), 2, &pen);
	if (pen && o && (o->style & 0xF) >= 1 && (o->style & 0xF) <= 4) GdipSetPenDashStyle(pen, o->style & 0xF);
	return pen;
}

/* A brush for o (white if none); NULL for BS_NULL. Hatches draw over the background colour when the mode is OPAQUE. */
static void *make_brush(StubDC *d, StubGdiObj *o)
{
	void *brush = NULL;
	if (o && o->style == 1) return NULL;
	if (o && o->style == 2)
		GdipCreateHatchBrush(o->hatch, ARGB(o->color), d->bk_mode == 2 ? ARGB(d->bk_color) : 0, &brush);
	else
		GdipCreateSolidFill(ARGB(o ? o->color : 0xFFFFFF), &brush);
	return brush;
}

/* Fills (with the selected brush) and outlines (with the selected pen) a path, then deletes it. */
static void fill_and_stroke(StubDC *d, void *path, int fill, int stroke)
{
	void *brush = fill ? make_brush(d, d->selected[STUB_OBJ_BRUSH]) : NULL, *pen = stroke ? dc_pen(d) : NULL;
	if (brush) { GdipFillPath(d->graphics, brush, path); GdipDeleteBrush(brush); }
	if (pen) { GdipDrawPath(d->graphics, pen, path); GdipDeletePen(pen); }
	GdipDeletePath(path);
}

static void *new_path(void) { void *path = NULL; GdipCreatePath(0, &path); return path; }

/* ---- objects ---- */
void *L_WinCreateBrushIndirect(const StubLogBrush *lb, int line, uint16_t *file)
{
	StubGdiObj *o = stub_gdiobj_new(STUB_OBJ_BRUSH);
	o->style = (int)lb->lbStyle; o->color = lb->lbColor; o->hatch = (int)lb->lbHatch;
	stub_trace("CreateBrush style=%d color=%06X hatch=%d", o->style, o->color, o->hatch);
	return o;
}

void *L_WinExtCreatePen(uint32_t style, uint32_t width, const StubLogBrush *lb, uint32_t count, const uint32_t *styles, int line, uint16_t *file)
{
	StubGdiObj *o = stub_gdiobj_new(STUB_OBJ_PEN);
	o->style = (int)style; o->width = (int)width; o->color = lb ? lb->lbColor : 0;
	stub_trace("CreatePen style=%d width=%d color=%06X", o->style & 0xF, o->width, o->color);
	return o;
}

void *L_WinCreateFontIndirectW(const StubLogFontW *lf, int line, uint16_t *file)
{
	StubGdiObj *o = stub_gdiobj_new(STUB_OBJ_FONT);
	o->height = lf->lfHeight; o->width = lf->lfWidth; o->weight = lf->lfWeight; o->italic = lf->lfItalic;
	o->underline = lf->lfUnderline; o->strikeout = lf->lfStrikeOut; o->charset = lf->lfCharSet; o->escapement = lf->lfEscapement;
	memcpy(o->face, lf->lfFaceName, sizeof o->face);
	o->face[31] = 0;
	return o;
}

int L_WinDeleteObject(void *h, int line, uint16_t *file) { return DeleteObject(h); }

/* ---- DC state ---- */
uint32_t SetTextColor(void *hdc, uint32_t color)
{
	StubDC *d = stub_dc(hdc);
	if (!d) return 0xFFFFFFFF;
	uint32_t old = d->text_color; d->text_color = color; return old;
}

uint32_t SetBkColor(void *hdc, uint32_t color)
{
	StubDC *d = stub_dc(hdc);
	if (!d) return 0xFFFFFFFF;
	uint32_t old = d->bk_color; d->bk_color = color; return old;
}

int SetBkMode(void *hdc, int mode)
{
	StubDC *d = stub_dc(hdc);
	if (!d) return 0;
	int old = d->bk_mode; d->bk_mode = mode; return old;
}

/* ---- shapes ---- */
int FillRect(void *hdc, const StubRect *r, void *hbrush)
{
	StubDC *d = stub_dc(hdc);
	stub_trace("FillRect %d,%d,%d,%d", r->left, r->top, r->right, r->bottom);
	if (!d) return 0;
	void *path = new_path(), *brush = make_brush(d, hbrush);
	GdipAddPathLineI(path, r->left, r->top, r->right, r->top);
	GdipAddPathLineI(path, r->right, r->bottom, r->left, r->bottom);
	if (brush) { GdipFillPath(d->graphics, brush, path); GdipDeleteBrush(brush); }
	GdipDeletePath(path);
	return 1;
}

int Rectangle(void *hdc, int l, int t, int r, int b)
{
	StubDC *d = stub_dc(hdc);
	stub_trace("Rectangle %d,%d,%d,%d", l, t, r, b);
	if (!d) return 0;
	void *path = new_path();
	GdipAddPathLineI(path, l, t, r - 1, t);
	GdipAddPathLineI(path, r - 1, b - 1, l, b - 1);
	GdipClosePathFigure(path);
	fill_and_stroke(d, path, 1, 1);
	return 1;
}

int Ellipse(void *hdc, int l, int t, int r, int b)
{
	StubDC *d = stub_dc(hdc);
	stub_trace("Ellipse %d,%d,%d,%d", l, t, r, b);
	if (!d) return 0;
	void *path = new_path();
	GdipAddPathEllipseI(path, l, t, r - l - 1, b - t - 1);
	fill_and_stroke(d, path, 1, 1);
	return 1;
}

int RoundRect(void *hdc, int l, int t, int r, int b, int w, int h)
{
	StubDC *d = stub_dc(hdc);
	stub_trace("RoundRect %d,%d,%d,%d %d,%d", l, t, r, b, w, h);
	if (!d) return 0;
	void *path = new_path();
	if (w < 1) w = 1;
	if (h < 1) h = 1;
	GdipAddPathArcI(path, l, t, w, h, 180, 90);
	GdipAddPathArcI(path, r - 1 - w, t, w, h, 270, 90);
	GdipAddPathArcI(path, r - 1 - w, b - 1 - h, w, h, 0, 90);
	GdipAddPathArcI(path, l, b - 1 - h, w, h, 90, 90);
	GdipClosePathFigure(path);
	fill_and_stroke(d, path, 1, 1);
	return 1;
}

int Polygon(void *hdc, const StubPoint *pts, int n)
{
	StubDC *d = stub_dc(hdc);
	char buf[512]; int len = 0;
	for (int i = 0; i < n && len < 480; i++) len += snprintf(buf + len, sizeof buf - len, " %d,%d", pts[i].X, pts[i].Y);
	buf[len] = 0;
	stub_trace("Polygon%s", buf);
	if (!d) return 0;
	void *path = new_path();
	GdipAddPathPolygonI(path, pts, n);
	fill_and_stroke(d, path, 1, 1);
	return 1;
}

/* Arc: counter-clockwise from the start radial to the end radial of the ellipse in the box. */
int Arc(void *hdc, int l, int t, int r, int b, int x1, int y1, int x2, int y2)
{
	StubDC *d = stub_dc(hdc);
	stub_trace("Arc %d,%d,%d,%d from %d,%d to %d,%d", l, t, r, b, x1, y1, x2, y2);
	if (!d) return 0;
	double cx = (l + r) / 2.0, cy = (t + b) / 2.0;
	double a1 = atan2(y1 - cy, x1 - cx) * 180 / 3.14159265358979, a2 = atan2(y2 - cy, x2 - cx) * 180 / 3.14159265358979;
	double sweep = a1 - a2;
	if (sweep <= 0) sweep += 360;
	void *path = new_path();
	GdipAddPathArcI(path, l, t, r - l, b - t, (float)a1, (float)-sweep);
	fill_and_stroke(d, path, 0, 1);
	return 1;
}

/* ---- lines and paths: one open path per process, started by BeginPath ---- */
static void *open_path, *done_path, *path_dc;

int MoveToEx(void *hdc, int x, int y, StubPoint *old)
{
	StubDC *d = stub_dc(hdc);
	if (!d) return 0;
	if (old) { old->X = d->cur_x; old->Y = d->cur_y; }
	d->cur_x = x; d->cur_y = y;
	if (open_path && path_dc == hdc) GdipStartPathFigure(open_path);
	else stub_trace("MoveTo %d,%d", x, y);
	return 1;
}

int LineTo(void *hdc, int x, int y)
{
	StubDC *d = stub_dc(hdc);
	if (!d) return 0;
	if (open_path && path_dc == hdc) GdipAddPathLineI(open_path, d->cur_x, d->cur_y, x, y);
	else {
		stub_trace("LineTo %d,%d", x, y);
		void *path = new_path();
		GdipAddPathLineI(path, d->cur_x, d->cur_y, x, y);
		fill_and_stroke(d, path, 0, 1);
	}
	d->cur_x = x; d->cur_y = y;
	return 1;
}

int PolyBezierTo(void *hdc, const StubPoint *pts, uint32_t n)
{
	StubDC *d = stub_dc(hdc);
	if (!d || !open_path || path_dc != hdc) return 0;
	for (uint32_t i = 0; i + 2 < n; i += 3) {
		GdipAddPathBezierI(open_path, d->cur_x, d->cur_y, pts[i].X, pts[i].Y, pts[i + 1].X, pts[i + 1].Y, pts[i + 2].X, pts[i + 2].Y);
		d->cur_x = pts[i + 2].X; d->cur_y = pts[i + 2].Y;
	}
	return 1;
}

int BeginPath(void *hdc)
{
	if (!stub_dc(hdc)) return 0;
	if (open_path) GdipDeletePath(open_path);
	if (done_path) GdipDeletePath(done_path);
	done_path = NULL;
	open_path = new_path();
	path_dc = hdc;
	return 1;
}

int CloseFigure(void *hdc) { return open_path && path_dc == hdc && GdipClosePathFigure(open_path) == 0; }

int EndPath(void *hdc)
{
	if (!open_path || path_dc != hdc) return 0;
	done_path = open_path;
	open_path = NULL;
	return 1;
}

static int draw_path(void *hdc, const char *name, int fill, int stroke)
{
	StubDC *d = stub_dc(hdc);
	stub_trace("%s", name);
	if (!d || !done_path || path_dc != hdc) return 0;
	fill_and_stroke(d, done_path, fill, stroke);
	done_path = NULL;
	return 1;
}

int StrokeAndFillPath(void *hdc) { return draw_path(hdc, "StrokeAndFillPath", 1, 1); }
int FillPath(void *hdc) { return draw_path(hdc, "FillPath", 1, 0); }
int StrokePath(void *hdc) { return draw_path(hdc, "StrokePath", 0, 1); }

/* ---- text ---- */
int GetTextExtentPoint32W(void *hdc, const uint16_t *s, int n, int32_t *size)
{
	StubDC *d = stub_dc(hdc);
	StubGdiObj *f = d ? d->selected[STUB_OBJ_FONT] : NULL;
	int h = f && f->height ? abs(f->height) : 16;
	size[0] = n * h / 2;
	size[1] = h;
	return 1;
}

int TextOutW(void *hdc, int x, int y, const uint16_t *s, int n)
{
	StubDC *d = stub_dc(hdc);
	StubGdiObj *f = d ? d->selected[STUB_OBJ_FONT] : NULL;
	char *text = stub_u16_to_utf8(s, n), *face = stub_u16_to_utf8(f ? f->face : NULL, -1);
	int h = f && f->height ? abs(f->height) : 16;
	stub_trace("TextOut %d,%d \"%s\" font=%s h=%d w=%d color=%06X", x, y, text, face, h, f ? f->weight : 400, d ? d->text_color : 0);
	free(text);
	free(face);
	if (!d) return 0;
	void *family = NULL, *font = NULL, *brush = NULL;
	if (!f || GdipCreateFontFamilyFromName(f->face, NULL, &family) != 0) GdipGetGenericFontFamilySansSerif(&family);
	int style = (f && f->weight >= 700 ? 1 : 0) | (f && f->italic ? 2 : 0) | (f && f->underline ? 4 : 0) | (f && f->strikeout ? 8 : 0);
	if (family && GdipCreateFont(family, (float)h, style, 2, &font) == 0) {
		StubRectF rect = { (float)x, (float)y, 0, 0 };
		GdipCreateSolidFill(ARGB(d->text_color), &brush);
		GdipDrawString(d->graphics, s, n, font, &rect, NULL, brush);
		GdipDeleteBrush(brush);
		GdipDeleteFont(font);
	}
	if (family) GdipDeleteFontFamily(family);
	return 1;
}

/* ---- bitmaps between DCs ---- */
int BitBlt(void *hdc, int x, int y, int w, int h, void *src, int sx, int sy, uint32_t rop)
{
	StubDC *d = stub_dc(hdc), *s = stub_dc(src);
	stub_trace("BitBlt %d,%d %dx%d from %d,%d rop=%08X", x, y, w, h, sx, sy, rop);
	if (!d || !s) return 0;
	return GdipDrawImageRectRectI(d->graphics, s->gpbitmap, x, y, w, h, sx, sy, w, h, 2, NULL, NULL, NULL) == 0;
}

/* ---- files ---- */
uint32_t GetTempPathW(uint32_t size, uint16_t *buf)
{
	const char *dir = getenv("TMPDIR");
	char path[1024];
	snprintf(path, sizeof path, "%s/", dir && *dir ? dir : "/tmp");
	size_t n = stub_utf8_to_u16(path, buf, size);
	return n < size ? (uint32_t)n : (uint32_t)n + 1;
}

/* Windows open flags (_O_WRONLY 1, _O_RDWR 2, _O_APPEND 8, _O_CREAT 0x100, _O_TRUNC 0x200, _O_EXCL 0x400); -1 on failure. */
void *L_RedirectedOpen(const uint16_t *name, int flags, int mode)
{
	char *path = stub_u16_to_utf8(name, -1);
	int f = (flags & 3) == 1 ? O_WRONLY : (flags & 3) == 2 ? O_RDWR : O_RDONLY;
	if (flags & 8) f |= O_APPEND;
	if (flags & 0x100) f |= O_CREAT;
	if (flags & 0x200) f |= O_TRUNC;
	if (flags & 0x400) f |= O_EXCL;
	int fd = open(path, f, 0644);
	stub_trace("L_RedirectedOpen %s -> %d", path, fd);
	free(path);
	return (void *)(intptr_t)fd;
}

uint32_t L_RedirectedWrite(void *h, const uint8_t *buf, uint32_t n)
{
	ssize_t done = write((int)(intptr_t)h, buf, n);
	return done < 0 ? 0xFFFFFFFFu : (uint32_t)done;
}

int L_RedirectedClose(void *h) { return close((int)(intptr_t)h) == 0; }

/* ---- C++ runtime: operator new and delete ---- */
void *new(uint32_t n) { return malloc(n ? n : 1); }
void delete(void *p) { free(p); }
