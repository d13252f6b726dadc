/* Stand-in for the imaging toolkit's drawing engine (ltdrw: L_Drw_*, Set/Free pens, brushes and fonts, AddDraw*,
   paths, clipping, GetDraw* metrics). A plain stand-in of a renderer: each drawing call appends one trace line with
   its arguments (stub_trace); metric calls compute from the font height and the text length. Layouts match
   stubs/interop/Ltdrw.cs; fonts are tagLOGFONTW (stubs/interop/Win32.cs). */
#include "stub.h"
#include <stdlib.h>
#include <stdio.h>
#include <string.h>

typedef struct { int type; StubBitmap *bitmap; } DrwEngine;
typedef struct { unsigned style, color; int width; } DrwPen;
typedef struct { unsigned style, color, hatch; } DrwBrush;
typedef struct { int items; } DrwPath;
typedef struct { double x, y; } DrwPoint;
typedef struct { double Height, Ascent, Descent, InternalLeading, ExternalLeading, AveCharWidth, MaxCharWidth; } DrwFontMetrics;
typedef struct { double A, B, C; } DrwCharWidth;
typedef struct { DrwPoint *pPoints; uint8_t *pTypes; int nCount; } DrwStringPath;
typedef struct {
	int32_t lfHeight, lfWidth, lfEscapement, lfOrientation, lfWeight;
	uint8_t lfItalic, lfUnderline, lfStrikeOut, lfCharSet, lfOutPrecision, lfClipPrecision, lfQuality, lfPitchAndFamily;
	uint16_t lfFaceName[32];
} DrwLogFont;

/* Pixel height of a font: |lfHeight|, 16 when unset. */
static int font_height(const DrwLogFont *lf) { return lf == NULL || lf->lfHeight == 0 ? 16 : abs(lf->lfHeight); }

static const char *pen_text(const DrwPen *p, char *buf)
{
	if (p == NULL) return "none";
	snprintf(buf, 48, "style=%u color=0x%08X width=%d", p->style, p->color, p->width);
	return buf;
}

static const char *brush_text(const DrwBrush *b, char *buf)
{
	if (b == NULL) return "none";
	snprintf(buf, 48, "style=%u color=0x%08X hatch=%u", b->style, b->color, b->hatch);
	return buf;
}

#define PB char pb[48], bb[48]

/* ---- engines ---- */
int L_Drw_GetDefaultEngine(void) { return 0; }

int L_Drw_Create(int type, DrwEngine **engine)
{
	if (engine == NULL) return -1;
	*engine = calloc(1, sizeof **engine);
	(*engine)->type = type;
	stub_trace("L_Drw_Create type=%d", type);
	return 1;
}

int L_Drw_FromBitmap(int type, DrwEngine **engine, StubBitmap *bitmap)
{
	if (engine == NULL || bitmap == NULL || bitmap->Addr == NULL) return -1;
	L_Drw_Create(type, engine);
	(*engine)->bitmap = bitmap;
	stub_trace("L_Drw_FromBitmap %dx%d bpp=%d", bitmap->Width, bitmap->Height, bitmap->BitsPerPixel);
	return 1;
}

int L_Drw_Destroy(DrwEngine *engine)
{
	stub_trace("L_Drw_Destroy");
	free(engine);
	return 1;
}

void InitEngine(DrwEngine *engine) { stub_trace("InitEngine"); }
void EndEngine(DrwEngine *engine) { stub_trace("EndEngine"); }

/* ---- pens, brushes, fonts ---- */
DrwPen *SetDrawPen(DrwEngine *e, unsigned style, unsigned color, int width, DrwPen **out)
{
	DrwPen *p = calloc(1, sizeof *p);
	p->style = style;
	p->color = color;
	p->width = width;
	if (out) *out = p;
	return p;
}

void FreeDrawPen(DrwEngine *e, DrwPen *pen, DrwPen **out)
{
	free(pen);
	if (out) *out = NULL;
}

DrwBrush *SetDrawBrush(DrwEngine *e, unsigned style, unsigned color, unsigned hatch, DrwBrush **out)
{
	DrwBrush *b = calloc(1, sizeof *b);
	b->style = style;
	b->color = color;
	b->hatch = hatch;
	if (out) *out = b;
	return b;
}

void FreeDrawBrush(DrwEngine *e, DrwBrush *brush, DrwBrush **out)
{
	free(brush);
	if (out) *out = NULL;
}

int SetDrawFont(DrwEngine *e, DrwLogFont *lf, int *font)
{
	static int next = 1;
	char *face = stub_u16_to_utf8(lf ? lf->lfFaceName : NULL, -1);
	if (font) *font = next++;
	stub_trace("SetDrawFont \"%s\" height=%d weight=%d", face, lf ? lf->lfHeight : 0, lf ? lf->lfWeight : 0);
	free(face);
	return 1;
}

void FreeDrawFont(DrwEngine *e, int font, int *out) { if (out) *out = 0; }

/* ---- metrics: an average character is half the font height wide ---- */
typedef struct { int32_t cx, cy; } DrwSize;

int GetDrawTextExtent(DrwEngine *e, const uint16_t *text, int len, DrwLogFont *lf, DrwSize *size)
{
	int h = font_height(lf);
	if (size == NULL) return -1;
	if (len < 0) len = (int)stub_u16len(text);
	size->cx = (len * h + 1) / 2;
	size->cy = h;
	return 1;
}

int GetDrawTextMetrics(DrwEngine *e, DrwLogFont *lf, DrwFontMetrics *m)
{
	double h = font_height(lf);
	if (m == NULL) return -1;
	m->Height = h;
	m->Ascent = h * 0.8;
	m->Descent = h * 0.2;
	m->InternalLeading = h * 0.1;
	m->ExternalLeading = 0;
	m->AveCharWidth = h / 2;
	m->MaxCharWidth = h;
	return 1;
}

int GetDrawABCWidths(DrwEngine *e, unsigned first, unsigned last, DrwLogFont *lf, DrwCharWidth *widths, int unused)
{
	if (widths == NULL) return -1;
	for (unsigned c = first; c <= last; c++) {
		widths[c - first].A = 0;
		widths[c - first].B = font_height(lf) / 2.0;
		widths[c - first].C = 0;
	}
	return 1;
}

/* ---- shapes ---- */
int AddDrawLine(DrwEngine *e, DrwPen *pen, double x1, double y1, double x2, double y2)
{
	PB;
	stub_trace("AddDrawLine %.1f,%.1f %.1f,%.1f pen(%s)", x1, y1, x2, y2, pen_text(pen, pb));
	return 1;
}

int AddDrawRectangle(DrwEngine *e, DrwPen *pen, DrwBrush *brush, double x, double y, double w, double h)
{
	PB;
	stub_trace("AddDrawRectangle %.1f,%.1f %.1fx%.1f pen(%s) brush(%s)", x, y, w, h, pen_text(pen, pb), brush_text(brush, bb));
	return 1;
}

int AddDrawRoundRect(DrwEngine *e, DrwPen *pen, DrwBrush *brush, double x, double y, double w, double h, double rx, double ry)
{
	PB;
	stub_trace("AddDrawRoundRect %.1f,%.1f %.1fx%.1f r=%.1f,%.1f pen(%s) brush(%s)", x, y, w, h, rx, ry, pen_text(pen, pb), brush_text(brush, bb));
	return 1;
}

int AddDrawEllipse(DrwEngine *e, DrwPen *pen, DrwBrush *brush, double x, double y, double w, double h)
{
	PB;
	stub_trace("AddDrawEllipse %.1f,%.1f %.1fx%.1f pen(%s) brush(%s)", x, y, w, h, pen_text(pen, pb), brush_text(brush, bb));
	return 1;
}

int AddDrawArc(DrwEngine *e, DrwPen *pen, double a, double b, double c, double d, double f, double g, double h, double i)
{
	PB;
	stub_trace("AddDrawArc %.1f %.1f %.1f %.1f %.1f %.1f %.1f %.1f pen(%s)", a, b, c, d, f, g, h, i, pen_text(pen, pb));
	return 1;
}

int AddDrawPie(DrwEngine *e, DrwPen *pen, DrwBrush *brush, double a, double b, double c, double d, double f, double g, double h, double i)
{
	PB;
	stub_trace("AddDrawPie %.1f %.1f %.1f %.1f %.1f %.1f %.1f %.1f pen(%s) brush(%s)", a, b, c, d, f, g, h, i, pen_text(pen, pb), brush_text(brush, bb));
	return 1;
}

static void trace_points(const char *name, const DrwPoint *pts, int count, const char *tail)
{
	char line[1024];
	int o = snprintf(line, sizeof line, "%s n=%d", name, count);
	for (int i = 0; pts && i < count && o < (int)sizeof line - 40; i++)
		o += snprintf(line + o, sizeof line - o, " %.1f,%.1f", pts[i].x, pts[i].y);
	stub_trace("%s %s", line, tail);
}

int AddDrawPolygon(DrwEngine *e, DrwPen *pen, DrwBrush *brush, DrwPoint *pts, int count, int fillMode)
{
	char tail[120];
	PB;
	snprintf(tail, sizeof tail, "pen(%s) brush(%s)", pen_text(pen, pb), brush_text(brush, bb));
	trace_points("AddDrawPolygon", pts, count, tail);
	return 1;
}

int AddDrawPolyLine(DrwEngine *e, DrwPen *pen, DrwPoint *pts, int count)
{
	char tail[60];
	PB;
	snprintf(tail, sizeof tail, "pen(%s)", pen_text(pen, pb));
	trace_points("AddDrawPolyLine", pts, count, tail);
	return 1;
}

int AddDrawPolyDraw(DrwEngine *e, DrwPen *pen, DrwBrush *brush, DrwPoint *pts, uint8_t *types, int count, int fillMode)
{
	char tail[120];
	PB;
	snprintf(tail, sizeof tail, "pen(%s) brush(%s)", pen_text(pen, pb), brush_text(brush, bb));
	trace_points("AddDrawPolyDraw", pts, count, tail);
	return 1;
}

int AddDrawText(DrwEngine *e, const uint16_t *text, int len, DrwLogFont *lf, double x, double y, double w, double h,
	unsigned color, unsigned back, int align)
{
	char *s = stub_u16_to_utf8(text, len), *face = stub_u16_to_utf8(lf ? lf->lfFaceName : NULL, -1);
	stub_trace("AddDrawText \"%s\" %.1f,%.1f %.1fx%.1f font(\"%s\" height=%d weight=%d) color=0x%08X align=%d", s, x, y, w, h,
		face, lf ? lf->lfHeight : 0, lf ? lf->lfWeight : 0, color, align);
	free(s);
	free(face);
	return 1;
}

int AddDrawImage(DrwEngine *e, StubBitmap *b, int x, int y, int w, int h, int sx, int sy, int sw, int sh)
{
	if (b == NULL) return -1;
	stub_trace("AddDrawImage %d,%d %dx%d from %d,%d %dx%d of %dx%d bpp=%d", x, y, w, h, sx, sy, sw, sh, b->Width, b->Height, b->BitsPerPixel);
	return 1;
}

/* ---- paths ---- */
DrwPath *CreateDrawPath(DrwEngine *e) { return calloc(1, sizeof(DrwPath)); }
void DeleteDrawPath(DrwEngine *e, DrwPath *path) { free(path); }

int AddDrawMovetoToPath(DrwEngine *e, DrwPath *path, int x, int y) { stub_trace("PathMoveTo %d,%d", x, y); return 1; }
int AddDrawLineToPath(DrwEngine *e, DrwPath *path, int a, int b, int c, int d, int f) { stub_trace("PathLine %d %d %d %d %d", a, b, c, d, f); return 1; }
int AddDrawEllipseToPath(DrwEngine *e, DrwPath *path, int x, int y, int w, int h) { stub_trace("PathEllipse %d,%d %dx%d", x, y, w, h); return 1; }

int AddDrawArcToPath(DrwEngine *e, DrwPath *path, int start, double a, double b, double c, double d, double f, double g, double h, double i)
{
	stub_trace("PathArc %d %.1f %.1f %.1f %.1f %.1f %.1f %.1f %.1f", start, a, b, c, d, f, g, h, i);
	return 1;
}

int AddDrawBezierToPath(DrwEngine *e, DrwPath *path, DrwPoint *pts, int count) { trace_points("PathBezier", pts, count, ""); return 1; }
int AddDrawPolygonToPath(DrwEngine *e, DrwPath *path, DrwPoint *pts, int count) { trace_points("PathPolygon", pts, count, ""); return 1; }
int AddDrawPolyDrawToPath(DrwEngine *e, DrwPath *path, DrwPoint *pts, uint8_t *types, int count, int start) { trace_points("PathPolyDraw", pts, count, ""); return 1; }
void EndDrawPath(DrwEngine *e, DrwPath *path, int close) { stub_trace("EndDrawPath close=%d", close); }

int StrokeDrawPath(DrwEngine *e, DrwPath *path, DrwPen *pen) { PB; stub_trace("StrokeDrawPath pen(%s)", pen_text(pen, pb)); return 1; }
int FillDrawPath(DrwEngine *e, DrwPath *path, DrwBrush *brush) { PB; stub_trace("FillDrawPath brush(%s)", brush_text(brush, bb)); return 1; }

int StrokeAndFillDrawPath(DrwEngine *e, DrwPath *path, DrwPen *pen, DrwBrush *brush)
{
	PB;
	stub_trace("StrokeAndFillDrawPath pen(%s) brush(%s)", pen_text(pen, pb), brush_text(brush, bb));
	return 1;
}

/* ---- clipping ---- */
void SetDrawClipPath(DrwEngine *e, DrwPath *path, int mode) { stub_trace("SetDrawClipPath mode=%d", mode); }
void FreeDrawClipPath(DrwEngine *e) { stub_trace("FreeDrawClipPath"); }
int SetDrawClipRgn(DrwEngine *e, double x, double y, double w, double h) { stub_trace("SetDrawClipRgn %.1f,%.1f %.1fx%.1f", x, y, w, h); return 1; }
void FreeDrawClipRgn(DrwEngine *e, int rgn) { stub_trace("FreeDrawClipRgn"); }

/* ---- text outlines: the box the text fills, as a closed four-point figure ---- */
int GetDrawStringPath(DrwEngine *e, DrwLogFont *lf, const uint16_t *text, int len, int x, int y, int halign, int valign,
	int flags, DrwStringPath *out)
{
	DrwSize size;
	if (out == NULL) return -1;
	GetDrawTextExtent(e, text, len, lf, &size);
	double x0 = x - (halign == 1 ? size.cx / 2.0 : halign == 2 ? size.cx : 0);
	double y0 = y - (valign == 1 ? size.cy / 2.0 : valign == 2 ? size.cy : 0);
	out->nCount = 4;
	out->pPoints = malloc(4 * sizeof(DrwPoint));
	out->pTypes = malloc(4);
	DrwPoint box[4] = { { x0, y0 }, { x0 + size.cx, y0 }, { x0 + size.cx, y0 + size.cy }, { x0, y0 + size.cy } };
	memcpy(out->pPoints, box, sizeof box);
	out->pTypes[0] = 6; /* PT_MOVETO */
	out->pTypes[1] = out->pTypes[2] = 2; /* PT_LINETO */
	out->pTypes[3] = 2 | 1; /* PT_LINETO | PT_CLOSEFIGURE */
	return 1;
}

int AddDrawStringPath(DrwEngine *e, DrwStringPath *sp, unsigned a, int b, unsigned c, unsigned d, unsigned f, unsigned g)
{
	char tail[100];
	snprintf(tail, sizeof tail, "%u %d %u %u %u %u", a, b, c, d, f, g);
	trace_points("AddDrawStringPath", sp ? sp->pPoints : NULL, sp ? sp->nCount : 0, tail);
	return 1;
}

void FreeDrawStringPath(DrwEngine *e, DrwStringPath *sp)
{
	if (sp == NULL) return;
	free(sp->pPoints);
	free(sp->pTypes);
	sp->pPoints = NULL;
	sp->pTypes = NULL;
	sp->nCount = 0;
}
