/* Stand-in for the calls only the .docx writer (DocxWriter) imports: gdi32's CreateFontIndirectA and GetTextMetricsA
   (metrics computed from the font height) and the toolkit file library's L_SaveBitmap (writes the bitmap's pixels
   to a real image file through libgdiplus). */
#include "stub.h"
#include <ctype.h>
#include <stdlib.h>
#include <string.h>

typedef struct { int32_t lfHeight, lfWidth, lfEscapement, lfOrientation, lfWeight;
	uint8_t lfItalic, lfUnderline, lfStrikeOut, lfCharSet, lfOutPrecision, lfClipPrecision, lfQuality, lfPitchAndFamily;
	char lfFaceName[32]; } StubLogFontA;
typedef struct { int32_t tmHeight, tmAscent, tmDescent, tmInternalLeading, tmExternalLeading, tmAveCharWidth,
	tmMaxCharWidth, tmWeight, tmOverhang, tmDigitizedAspectX, tmDigitizedAspectY;
	uint8_t tmFirstChar, tmLastChar, tmDefaultChar, tmBreakChar, tmItalic, tmUnderlined, tmStruckOut, tmPitchAndFamily,
	tmCharSet; } StubTextMetricA;
typedef struct { uint32_t Data1; uint16_t Data2, Data3; uint8_t Data4[8]; } StubClsid;
extern int GdipSaveImageToFile(void *image, const uint16_t *filename, const StubClsid *encoder, const void *params);

void *CreateFontIndirectA(const StubLogFontA *lf)
{
	if (lf == NULL) return NULL;
	StubGdiObj *o = stub_gdiobj_new(STUB_OBJ_FONT);
	o->height = lf->lfHeight;
	o->width = lf->lfWidth;
	o->escapement = lf->lfEscapement;
	o->weight = lf->lfWeight;
	o->italic = lf->lfItalic;
	o->underline = lf->lfUnderline;
	o->strikeout = lf->lfStrikeOut;
	o->charset = lf->lfCharSet;
	o->style = lf->lfPitchAndFamily;
	for (int i = 0; i < 31 && lf->lfFaceName[i]; i++) o->face[i] = (uint8_t)lf->lfFaceName[i];
	stub_trace("CreateFontIndirectA height=%d weight=%d face=%.32s", lf->lfHeight, lf->lfWeight, lf->lfFaceName);
	return o;
}

int GetTextMetricsA(void *hdc, StubTextMetricA *tm)
{
	StubDC *d = stub_dc(hdc);
	if (d == NULL || tm == NULL) return 0;
	StubGdiObj *f = d->selected[STUB_OBJ_FONT];
	int h = f ? abs(f->height) : 16;
	if (h == 0) h = 16;
	memset(tm, 0, sizeof *tm);
	tm->tmHeight = h;
	tm->tmAscent = (h * 4 + 2) / 5;
	tm->tmDescent = h - tm->tmAscent;
	tm->tmInternalLeading = f && f->height > 0 ? h / 5 : 0; /* a positive height is the cell height */
	tm->tmAveCharWidth = f && f->width ? abs(f->width) : (h + 1) / 2;
	tm->tmMaxCharWidth = h;
	tm->tmWeight = f && f->weight ? f->weight : 400;
	tm->tmDigitizedAspectX = tm->tmDigitizedAspectY = 96;
	tm->tmFirstChar = 32;
	tm->tmLastChar = 255;
	tm->tmDefaultChar = '?';
	tm->tmBreakChar = ' ';
	if (f) { tm->tmItalic = f->italic; tm->tmUnderlined = f->underline; tm->tmStruckOut = f->strikeout;
		tm->tmPitchAndFamily = f->style; tm->tmCharSet = f->charset; }
	stub_trace("GetTextMetricsA height=%d ascent=%d descent=%d avecharwidth=%d", tm->tmHeight, tm->tmAscent,
		tm->tmDescent, tm->tmAveCharWidth);
	return 1;
}

/* The file format follows the file name's extension (.png, .bmp, otherwise JPEG); nFormat is traced only. */
int L_SaveBitmap(const uint16_t *filename, StubBitmap *b, int nFormat, int nBits, int nQFactor, void *options)
{
	static const StubClsid jpeg = { 0x557CF401, 0x1A04, 0x11D3, { 0x9A, 0x73, 0x00, 0x00, 0xF8, 0x1E, 0xF3, 0x2E } };
	if (filename == NULL || b == NULL || b->Addr == NULL) return -1;
	char *name = stub_u16_to_utf8(filename, -1);
	size_t n = strlen(name);
	StubClsid clsid = jpeg;
	if (n > 4 && name[n - 4] == '.' && tolower(name[n - 3]) == 'p' && tolower(name[n - 2]) == 'n') clsid.Data1 = 0x557CF406;
	if (n > 4 && name[n - 4] == '.' && tolower(name[n - 3]) == 'b' && tolower(name[n - 2]) == 'm') clsid.Data1 = 0x557CF400;
	void *hdc = stub_dc_create(b);
	int status = hdc ? GdipSaveImageToFile(stub_dc(hdc)->gpbitmap, filename, &clsid, NULL) : -1;
	if (hdc) stub_dc_delete(hdc);
	stub_trace("L_SaveBitmap %s %dx%d bpp=%d format=%d bits=%d -> %d", name, b->Width, b->Height, b->BitsPerPixel,
		nFormat, nBits, status == 0 ? 1 : -1);
	free(name);
	return status == 0 ? 1 : -1;
}
