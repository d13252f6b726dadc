/* Stand-in for the imaging toolkit's kernel (memory, bitmaps, DCs, the licence check) and for the basic Win32 calls
   (kernel32 files and environment, user32/gdi32 DCs and objects, msvcrt strings) that the modules import.
   Memory, bitmap and file calls do the real work; DCs are libgdiplus Graphics on the bitmap's pixels. */
#include "stub.h"
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <fcntl.h>

/* libgdiplus (flat GDI+ API) */
typedef struct { uint32_t GdiplusVersion; void *DebugEventCallback; int SuppressBackgroundThread, SuppressExternalCodecs; } StubGdipStartupInput;
extern int GdiplusStartup(uintptr_t *token, const StubGdipStartupInput *input, void *output);
extern int GdipCreateBitmapFromScan0(int w, int h, int stride, int format, uint8_t *scan0, void **bitmap);
extern int GdipGetImageGraphicsContext(void *image, void **graphics);
extern int GdipDeleteGraphics(void *graphics);
extern int GdipDisposeImage(void *image);
#define STUB_PIXELFORMAT_32BPP_RGB 0x22009

/* ---- trace ---- */
void stub_trace(const char *fmt, ...)
{
	const char *name = getenv("TOOLKIT_TRACE");
	if (name == NULL || *name == 0) return;
	FILE *f = fopen(name, "a");
	if (f == NULL) return;
	va_list ap;
	va_start(ap, fmt);
	vfprintf(f, fmt, ap);
	va_end(ap);
	fputc('\n', f);
	fclose(f);
}

/* ---- UTF-16 ---- */
size_t stub_u16len(const uint16_t *s)
{
	size_t n = 0;
	if (s) while (s[n]) n++;
	return n;
}

char *stub_u16_to_utf8(const uint16_t *s, int len)
{
	size_t n = s == NULL ? 0 : len < 0 ? stub_u16len(s) : (size_t)len, o = 0;
	char *out = malloc(n * 3 + 1);
	for (size_t i = 0; i < n; i++) {
		uint32_t c = s[i];
		if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000)
			c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
		if (c < 0x80) out[o++] = (char)c;
		else if (c < 0x800) { out[o++] = 0xC0 | (c >> 6); out[o++] = 0x80 | (c & 0x3F); }
		else if (c < 0x10000) { out[o++] = 0xE0 | (c >> 12); out[o++] = 0x80 | ((c >> 6) & 0x3F); out[o++] = 0x80 | (c & 0x3F); }
		else { out[o++] = 0xF0 | (c >> 18); out[o++] = 0x80 | ((c >> 12) & 0x3F); out[o++] = 0x80 | ((c >> 6) & 0x3F); out[o++] = 0x80 | (c & 0x3F); }
	}
	out[o] = 0;
	return out;
}

size_t stub_utf8_to_u16(const char *utf8, uint16_t *dst, size_t cap)
{
	const unsigned char *p = (const unsigned char *)utf8;
	size_t n = 0;
	while (*p) {
		uint32_t c = *p++;
		int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
		if (more) c &= 0x3F >> more;
		while (more-- > 0 && (*p & 0xC0) == 0x80) c = (c << 6) | (*p++ & 0x3F);
		if (c >= 0x10000) {
			if (dst && n + 2 < cap) { dst[n] = 0xD800 + ((c - 0x10000) >> 10); dst[n + 1] = 0xDC00 + ((c - 0x10000) & 0x3FF); }
			n += 2;
		} else {
			if (dst && n + 1 < cap) dst[n] = (uint16_t)c;
			n++;
		}
	}
	if (dst && cap) dst[n < cap ? n : cap - 1] = 0;
	return n;
}

/* ---- memory ---- */
void *L_LocalAlloc(uint32_t uFlags, uint32_t uBytes, int line, uint16_t *file) { return calloc(1, uBytes ? uBytes : 1); }
void *L_LocalAllocInit(uint32_t count, uint32_t size, int line, uint16_t *file) { return calloc(count ? count : 1, size ? size : 1); }
void *L_LocalRealloc(void *p, uint32_t uBytes, int line, uint16_t *file) { return realloc(p, uBytes ? uBytes : 1); }
void L_LocalFree(void *p, int line, uint16_t *file) { free(p); }
void *L_MemoryCopy(void *dst, void *src, uint32_t n) { return memmove(dst, src, n); }
void L_MemorySet(void *dst, int c, uint32_t n) { memset(dst, c, n); }

/* ---- files, environment, strings ---- */
int DeleteFileA(const char *name) { return unlink(name) == 0; }

int DeleteFileW(const uint16_t *name)
{
	char *s = stub_u16_to_utf8(name, -1);
	int ok = unlink(s) == 0;
	free(s);
	return ok;
}

uint32_t GetEnvironmentVariableW(const uint16_t *name, uint16_t *buf, uint32_t size)
{
	char *s = stub_u16_to_utf8(name, -1);
	const char *v = getenv(s);
	free(s);
	if (v == NULL) return 0;
	size_t n = stub_utf8_to_u16(v, NULL, 0);
	if (buf == NULL || n + 1 > size) return (uint32_t)n + 1;
	stub_utf8_to_u16(v, buf, size);
	return (uint32_t)n;
}

int wcscpy_s(uint16_t *dst, uint32_t size, const uint16_t *src)
{
	if (dst == NULL || size == 0) return 22;
	if (src == NULL) { dst[0] = 0; return 22; }
	size_t n = stub_u16len(src);
	if (n >= size) { dst[0] = 0; return 34; }
	memcpy(dst, src, (n + 1) * 2);
	return 0;
}

/* dir\PREFXXXX.TMP (3 prefix characters, hex number); unique 0: a free number is found and the file created. */
uint32_t GetTempFileNameW(const uint16_t *dir, const uint16_t *prefix, uint32_t unique, uint16_t *out)
{
	char *d = stub_u16_to_utf8(dir, -1), *p = stub_u16_to_utf8(prefix, -1), name[4096];
	uint32_t n = unique ? unique : ((uint32_t)getpid() * 2654435761u) >> 16;
	for (int tries = 0; tries < 65536; tries++, n = (n + 1) & 0xFFFF) {
		size_t len = strlen(d);
		snprintf(name, sizeof name, "%s%s%.3s%04X.TMP", d, len && d[len - 1] == '/' ? "" : "/", p, n & 0xFFFF);
		if (unique) break;
		int fd = open(name, O_WRONLY | O_CREAT | O_EXCL, 0600);
		if (fd >= 0) { close(fd); break; }
	}
	free(d);
	free(p);
	stub_utf8_to_u16(name, out, 260);
	return n & 0xFFFF;
}

/* UTF-16 wcsstr. */
uint16_t *wcsstr(const uint16_t *s, const uint16_t *sub)
{
	size_t n = stub_u16len(sub);
	for (; *s; s++)
		if (memcmp(s, sub, n * 2) == 0) return (uint16_t *)s;
	return n == 0 ? (uint16_t *)s : NULL;
}

/* ---- licence ---- */
int L_IsSupportLocked(uint32_t uType) { return 1; }
int L_GetScreenDpiX(void) { return 96; }
int L_GetScreenDpiY(void) { return 96; }

/* ---- bitmaps ---- */
uint8_t *stub_bitmap_row(StubBitmap *b, int y)
{
	return b->Addr + (size_t)(b->ViewPerspective == STUB_BOTTOM_LEFT ? b->Height - 1 - y : y) * b->BytesPerLine;
}

void stub_bitmap_init(StubBitmap *b, int width, int height, int bpp, int order, int view)
{
	b->Width = width;
	b->Height = height;
	b->BitsPerPixel = bpp;
	b->BytesPerLine = ((width * bpp + 31) / 32) * 4;
	b->Order = order;
	b->ViewPerspective = view ? view : STUB_TOP_LEFT;
	if (b->XResolution == 0) b->XResolution = 96;
	if (b->YResolution == 0) b->YResolution = 96;
	b->nColors = bpp <= 8 ? 1u << bpp : 0;
	b->Size = (uint64_t)b->BytesPerLine * (uint64_t)height;
}

int L_InitBitmap(StubBitmap *b, uint32_t uStructSize, int width, int height, int bpp)
{
	if (b == NULL) return -1;
	memset(b, 0, sizeof *b);
	b->uStructSize = uStructSize;
	stub_bitmap_init(b, width, height, bpp, bpp == 8 ? STUB_ORDER_GRAY : STUB_ORDER_BGR, STUB_TOP_LEFT);
	return 1;
}

int L_AllocateBitmap(StubBitmap *b, uint32_t uMemory)
{
	if (b == NULL || b->Width <= 0 || b->Height <= 0) return -1;
	b->MemoryType = uMemory;
	b->Addr = calloc(1, b->Size);
	if (b->nColors && b->pPalette == NULL) {
		uint8_t *pal = calloc(b->nColors, 4); /* grey ramp */
		for (uint32_t i = 0; i < b->nColors; i++) pal[i * 4] = pal[i * 4 + 1] = pal[i * 4 + 2] = (uint8_t)(i * 255 / (b->nColors - 1));
		b->pPalette = pal;
	}
	return b->Addr ? 1 : -1;
}

int L_CreateBitmap(StubBitmap *b, uint32_t uStructSize, uint32_t uMemory, uint32_t width, uint32_t height, uint32_t bpp,
	uint32_t order, void *palette, uint32_t view, uint8_t *data, uint32_t dataSize)
{
	if (L_InitBitmap(b, uStructSize, (int)width, (int)height, (int)bpp) != 1) return -1;
	stub_bitmap_init(b, (int)width, (int)height, (int)bpp, (int)order, (int)view);
	if (palette && b->nColors) {
		b->pPalette = malloc(b->nColors * 4);
		memcpy(b->pPalette, palette, b->nColors * 4);
	}
	int ret = L_AllocateBitmap(b, uMemory);
	if (ret == 1 && data) memcpy(b->Addr, data, dataSize < b->Size ? dataSize : b->Size);
	return ret;
}

void L_FreeBitmap(StubBitmap *b)
{
	if (b == NULL) return;
	free(b->Addr);
	free(b->pPalette);
	b->Addr = NULL;
	b->pPalette = NULL;
}

int L_FillBitmap(StubBitmap *b, uint32_t color)
{
	if (b == NULL || b->Addr == NULL) return -1;
	uint8_t r = color & 0xFF, g = (color >> 8) & 0xFF, bl = (color >> 16) & 0xFF;
	int bytes = b->BitsPerPixel / 8;
	for (int y = 0; y < b->Height; y++) {
		uint8_t *p = stub_bitmap_row(b, y);
		if (bytes < 3) { memset(p, bytes ? (r * 30 + g * 59 + bl * 11) / 100 : (r | g | bl ? 0xFF : 0), b->BytesPerLine); continue; }
		for (int x = 0; x < b->Width; x++, p += bytes) {
			p[0] = b->Order == STUB_ORDER_RGB ? r : bl;
			p[1] = g;
			p[2] = b->Order == STUB_ORDER_RGB ? bl : r;
			if (bytes == 4) p[3] = 0xFF;
		}
	}
	stub_trace("L_FillBitmap %dx%d color=0x%06X", b->Width, b->Height, color);
	return 1;
}

/* ---- GDI objects ---- */
StubGdiObj *stub_gdiobj_new(int type)
{
	StubGdiObj *o = calloc(1, sizeof *o);
	o->type = type;
	return o;
}

/* ---- DCs ---- */
static StubDC *dcs;

void stub_gdiplus_init(void)
{
	static int done;
	if (done) return;
	uintptr_t token;
	StubGdipStartupInput in = { 1, NULL, 1, 0 };
	char out[32];
	GdiplusStartup(&token, &in, out);
	done = 1;
}

StubDC *stub_dc(void *hdc)
{
	for (StubDC *d = dcs; d; d = d->next)
		if (d->graphics == hdc) return d;
	return NULL;
}

/* Copies between the bitmap's pixels and the DC's 32 bpp top-down BGRx pixels. */
static void stub_dc_sync(StubDC *d, int to_dc)
{
	StubBitmap *b = d->bitmap;
	int bytes = b->BitsPerPixel / 8;
	uint8_t *pal = b->pPalette;
	for (int y = 0; y < b->Height; y++) {
		uint8_t *s = stub_bitmap_row(b, y), *p = d->pixels + (size_t)y * b->Width * 4;
		for (int x = 0; x < b->Width; x++, p += 4) {
			uint8_t *q = bytes ? s + x * bytes : NULL;
			int swap = b->Order == STUB_ORDER_RGB;
			if (to_dc) {
				if (bytes >= 3) { p[0] = q[swap ? 2 : 0]; p[1] = q[1]; p[2] = q[swap ? 0 : 2]; }
				else {
					int i = bytes ? q[0] : (s[x / 8] >> (7 - x % 8)) & 1;
					if (pal) { p[0] = pal[i * 4]; p[1] = pal[i * 4 + 1]; p[2] = pal[i * 4 + 2]; }
					else p[0] = p[1] = p[2] = (uint8_t)(bytes ? i : i * 255);
				}
				p[3] = 0xFF;
			} else if (bytes >= 3) {
				q[swap ? 2 : 0] = p[0]; q[1] = p[1]; q[swap ? 0 : 2] = p[2];
			} else {
				int gray = (p[2] * 30 + p[1] * 59 + p[0] * 11) / 100;
				if (bytes) q[0] = (uint8_t)gray;
				else if (gray >= 128) s[x / 8] |= 0x80 >> (x % 8);
				else s[x / 8] &= ~(0x80 >> (x % 8));
			}
		}
	}
}

void *stub_dc_create(StubBitmap *b)
{
	stub_gdiplus_init();
	StubDC *d = calloc(1, sizeof *d);
	int w = b ? b->Width : 1, h = b ? b->Height : 1;
	d->bitmap = b;
	d->bk_mode = 2; /* OPAQUE */
	d->bk_color = 0xFFFFFF;
	d->poly_fill_mode = 1; /* ALTERNATE */
	if (b && b->BitsPerPixel == 32 && b->ViewPerspective != STUB_BOTTOM_LEFT && b->Order != STUB_ORDER_RGB)
		d->pixels = b->Addr;
	else {
		d->pixels = calloc((size_t)w * h, 4);
		d->own_pixels = b != NULL;
		if (b) stub_dc_sync(d, 1);
	}
	if (GdipCreateBitmapFromScan0(w, h, w * 4, STUB_PIXELFORMAT_32BPP_RGB, d->pixels, &d->gpbitmap) != 0
		|| GdipGetImageGraphicsContext(d->gpbitmap, &d->graphics) != 0) {
		if (d->gpbitmap) GdipDisposeImage(d->gpbitmap);
		if (d->pixels != (b ? b->Addr : NULL)) free(d->pixels);
		free(d);
		return NULL;
	}
	d->next = dcs;
	dcs = d;
	return d->graphics;
}

int stub_dc_delete(void *hdc)
{
	for (StubDC **pp = &dcs; *pp; pp = &(*pp)->next) {
		StubDC *d = *pp;
		if (d->graphics != hdc) continue;
		*pp = d->next;
		GdipDeleteGraphics(d->graphics);
		GdipDisposeImage(d->gpbitmap);
		if (d->own_pixels) stub_dc_sync(d, 0);
		if (d->bitmap == NULL || d->own_pixels) free(d->pixels);
		free(d);
		return 1;
	}
	return 0;
}

void *L_CreateLeadDC(StubBitmap *b)
{
	if (b == NULL || b->Addr == NULL) return NULL;
	void *hdc = stub_dc_create(b);
	stub_trace("L_CreateLeadDC %dx%d bpp=%d -> %s", b->Width, b->Height, b->BitsPerPixel, hdc ? "dc" : "NULL");
	return hdc;
}

int L_DeleteLeadDC(void *hdc) { return stub_dc_delete(hdc); }

void *GetDC(void *hwnd) { return stub_dc_create(NULL); }
int ReleaseDC(void *hwnd, void *hdc) { return stub_dc_delete(hdc); }

void *SelectObject(void *hdc, void *h)
{
	StubDC *d = stub_dc(hdc);
	StubGdiObj *o = h;
	if (d == NULL || o == NULL || o->type <= 0 || o->type >= STUB_OBJ_COUNT) return NULL;
	StubGdiObj *prev = d->selected[o->type];
	d->selected[o->type] = o;
	return prev;
}

int DeleteObject(void *h)
{
	if (h == NULL) return 0;
	for (StubDC *d = dcs; d; d = d->next)
		for (int i = 0; i < STUB_OBJ_COUNT; i++)
			if (d->selected[i] == h) d->selected[i] = NULL;
	free(h);
	return 1;
}
