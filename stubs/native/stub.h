/* Stand-in for the imaging toolkit's kernel headers and the Win32 headers: the declarations shared by the files of
   libtoolkitstub (trace, UTF-16 strings, the bitmap handle, DCs and GDI objects). */
#ifndef TOOLKIT_STUB_H
#define TOOLKIT_STUB_H
#include <stdint.h>
#include <stddef.h>

/* Appends one line (fmt, printf style; newline added) to the file named by env TOOLKIT_TRACE, if set. */
void stub_trace(const char *fmt, ...);

/* UTF-16 strings (C# char*). */
size_t stub_u16len(const uint16_t *s);
/* UTF-8 copy of s (len < 0: up to the terminating 0); free() it. NULL in, "" out. */
char *stub_u16_to_utf8(const uint16_t *s, int len);
/* Writes utf8 as UTF-16 into dst (cap units incl. the 0); answers the units needed without the 0. */
size_t stub_utf8_to_u16(const char *utf8, uint16_t *dst, size_t cap);

/* The toolkit's bitmap handle (_BITMAPHANDLE in stubs/interop/Toolkit.cs has the same layout).
   Flags at offset 36 belong to the caller (the modules read bit 0); the stand-in never sets them. */
#define STUB_ORDER_RGB 0
#define STUB_ORDER_BGR 1
#define STUB_ORDER_GRAY 2
#define STUB_TOP_LEFT 1
#define STUB_BOTTOM_LEFT 4
typedef struct StubBitmap {
	uint32_t uStructSize;    /* 0 */
	int32_t Width;           /* 4 */
	int32_t Height;          /* 8 */
	int32_t BitsPerPixel;    /* 12: 1, 8, 24 or 32 */
	int32_t BytesPerLine;    /* 16: rows padded to 4 bytes */
	int32_t XResolution;     /* 20 */
	int32_t YResolution;     /* 24 */
	int32_t ViewPerspective; /* 28: STUB_TOP_LEFT or STUB_BOTTOM_LEFT */
	int32_t Order;           /* 32: STUB_ORDER_* (32 bpp BGR = B,G,R,A bytes) */
	uint32_t Flags;          /* 36 */
	uint32_t MemoryType;     /* 40 */
	uint32_t nColors;        /* 44: palette entries */
	uint8_t *Addr;           /* 48: pixels, Height * BytesPerLine bytes */
	uint64_t Size;           /* 56 */
	void *pPalette;          /* 64: nColors tagRGBQUADs */
} StubBitmap;

/* Row y counted from the top of the image, whatever the view perspective. */
uint8_t *stub_bitmap_row(StubBitmap *b, int y);
/* Sets the fields of an unallocated handle (Addr NULL) for width x height x bpp. */
void stub_bitmap_init(StubBitmap *b, int width, int height, int bpp, int order, int view);

/* GDI objects made by the stand-in (HPEN, HBRUSH, HFONT, HRGN, HPALETTE all point at one of these). */
enum { STUB_OBJ_PEN = 1, STUB_OBJ_BRUSH, STUB_OBJ_FONT, STUB_OBJ_REGION, STUB_OBJ_PALETTE, STUB_OBJ_COUNT };
typedef struct StubGdiObj {
	int type;
	int style, width;           /* pen style and width; brush style; font: lfWidth */
	uint32_t color;             /* COLORREF 0x00BBGGRR */
	int hatch;                  /* brush hatch */
	int height, weight, italic, underline, strikeout, charset, escapement; /* font */
	uint16_t face[32];          /* font face name, UTF-16 */
	int left, top, right, bottom; /* region */
} StubGdiObj;
StubGdiObj *stub_gdiobj_new(int type);

/* A DC: the HDC handed out is the libgdiplus GpGraphics (GdipCreateFromHDC reads an HDC as one); the stand-in
   keeps its own state beside it, found through stub_dc(). */
typedef struct StubDC {
	void *graphics;           /* GpGraphics*, the HDC itself */
	void *gpbitmap;           /* GpBitmap* the graphics draws on */
	StubBitmap *bitmap;       /* toolkit bitmap the DC was made on, or NULL (screen DC) */
	uint8_t *pixels;          /* 32 bpp top-down pixels libgdiplus draws on */
	int own_pixels;           /* pixels is a copy of bitmap's, written back when the DC is deleted */
	StubGdiObj *selected[STUB_OBJ_COUNT];
	uint32_t text_color, bk_color;
	int bk_mode, poly_fill_mode;
	int cur_x, cur_y;
	struct StubDC *next;
} StubDC;
StubDC *stub_dc(void *hdc); /* NULL if hdc is not one of the stand-in's DCs */
void *stub_dc_create(StubBitmap *bitmap); /* bitmap NULL: a 1x1 screen DC; answers the HDC */
int stub_dc_delete(void *hdc);
/* Ensures GdiplusStartup has run. */
void stub_gdiplus_init(void);

#endif
