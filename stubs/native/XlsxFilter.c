/* Stand-in for the calls only the .xlsx filter (XlsxFilter) imports: the toolkit kernel's bitmap processing
   (flip, reverse, resize, contrast/brightness, grey scale, auto binary), its matrix helper, and user32's GetSysColor.
   The bitmap calls do the real work on the pixels. */
#include "stub.h"
#include <stdlib.h>
#include <string.h>

typedef struct { double m11, m12, m21, m22, dx, dy; } XlsxMatrix;

void L_Matrix_Translate(XlsxMatrix *m, double dx, double dy)
{
	m->dx += dx * m->m11 + dy * m->m21;
	m->dy += dx * m->m12 + dy * m->m22;
}

/* System colours (COLOR_*) as COLORREF; those not listed answer button face grey. */
uint32_t GetSysColor(int index)
{
	switch (index) {
	case 5: return 0xFFFFFF;  /* COLOR_WINDOW */
	case 8: return 0x000000;  /* COLOR_WINDOWTEXT */
	case 13: return 0xD77800; /* COLOR_HIGHLIGHT */
	case 14: return 0xFFFFFF; /* COLOR_HIGHLIGHTTEXT */
	case 18: return 0x000000; /* COLOR_BTNTEXT */
	default: return 0xF0F0F0;
	}
}

static int bitmap_ok(StubBitmap *b) { return b != NULL && b->Addr != NULL; }

int L_FlipBitmap(StubBitmap *b)
{
	if (!bitmap_ok(b)) return -1;
	uint8_t *tmp = malloc(b->BytesPerLine);
	for (int y = 0; y < b->Height / 2; y++) {
		uint8_t *top = b->Addr + (size_t)y * b->BytesPerLine, *bottom = b->Addr + (size_t)(b->Height - 1 - y) * b->BytesPerLine;
		memcpy(tmp, top, b->BytesPerLine);
		memcpy(top, bottom, b->BytesPerLine);
		memcpy(bottom, tmp, b->BytesPerLine);
	}
	free(tmp);
	stub_trace("L_FlipBitmap %dx%d", b->Width, b->Height);
	return 1;
}

int L_ReverseBitmap(StubBitmap *b)
{
	if (!bitmap_ok(b) || b->BitsPerPixel < 8) return -1;
	int n = b->BitsPerPixel / 8;
	for (int y = 0; y < b->Height; y++) {
		uint8_t *row = b->Addr + (size_t)y * b->BytesPerLine, t[4];
		for (int x = 0; x < b->Width / 2; x++) {
			memcpy(t, row + x * n, n);
			memcpy(row + x * n, row + (b->Width - 1 - x) * n, n);
			memcpy(row + (b->Width - 1 - x) * n, t, n);
		}
	}
	stub_trace("L_ReverseBitmap %dx%d", b->Width, b->Height);
	return 1;
}

/* Nearest-neighbour resize of 8, 24 and 32 bpp bitmaps. */
int L_SizeBitmap(StubBitmap *b, int width, int height, uint32_t flags)
{
	if (!bitmap_ok(b) || b->BitsPerPixel < 8 || width <= 0 || height <= 0) return -1;
	StubBitmap old = *b;
	int n = b->BitsPerPixel / 8;
	stub_bitmap_init(b, width, height, b->BitsPerPixel, b->Order, b->ViewPerspective);
	b->Addr = calloc(1, b->Size);
	for (int y = 0; y < height; y++)
		for (int x = 0; x < width; x++)
			memcpy(b->Addr + (size_t)y * b->BytesPerLine + x * n,
				old.Addr + (size_t)(y * old.Height / height) * old.BytesPerLine + (x * old.Width / width) * n, n);
	free(old.Addr);
	stub_trace("L_SizeBitmap %dx%d -> %dx%d", old.Width, old.Height, width, height);
	return 1;
}

/* Applies f to every colour byte of an 8, 24 or 32 bpp bitmap (not to the alpha byte). */
static int map_bytes(StubBitmap *b, int (*f)(int, int, int), int p, int q)
{
	if (!bitmap_ok(b) || b->BitsPerPixel < 8) return -1;
	int n = b->BitsPerPixel / 8;
	for (int y = 0; y < b->Height; y++) {
		uint8_t *row = b->Addr + (size_t)y * b->BytesPerLine;
		for (int x = 0; x < b->Width * n; x++)
			if (n != 4 || x % 4 != 3) {
				int v = f(row[x], p, q);
				row[x] = (uint8_t)(v < 0 ? 0 : v > 255 ? 255 : v);
			}
	}
	return 1;
}

/* contrast and brightness in -1000..1000 */
static int cont_bright(int v, int contrast, int brightness) { return (int)((v - 128) * (1000.0 + contrast) / 1000.0 + 128 + brightness * 255 / 1000); }

int L_ContBrightIntBitmap(StubBitmap *b, int contrast, int brightness, int intensity, uint32_t flags)
{
	stub_trace("L_ContBrightIntBitmap contrast=%d brightness=%d", contrast, brightness);
	return map_bytes(b, cont_bright, contrast, brightness);
}

static int threshold(int v, int level, int unused) { return v >= level ? 255 : 0; }

int L_AutoBinaryBitmap(StubBitmap *b, uint32_t flags)
{
	stub_trace("L_AutoBinaryBitmap");
	return map_bytes(b, threshold, 128, 0);
}

/* Grey scale in place: each pixel's colour bytes get its luminance (the bitmap keeps its bits per pixel). */
int L_GrayScaleBitmap(StubBitmap *b, int bpp)
{
	if (!bitmap_ok(b) || b->BitsPerPixel < 24) return bitmap_ok(b) ? 1 : -1;
	int n = b->BitsPerPixel / 8, ri = b->Order == STUB_ORDER_RGB ? 0 : 2, bi = 2 - ri;
	for (int y = 0; y < b->Height; y++) {
		uint8_t *p = b->Addr + (size_t)y * b->BytesPerLine;
		for (int x = 0; x < b->Width; x++, p += n)
			p[0] = p[1] = p[2] = (uint8_t)((p[ri] * 30 + p[1] * 59 + p[bi] * 11) / 100);
	}
	stub_trace("L_GrayScaleBitmap %dx%d", b->Width, b->Height);
	return 1;
}
