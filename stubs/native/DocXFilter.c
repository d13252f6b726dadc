/* Stand-in for the calls only the .docx filter (DocXFilter) imports: the C runtime's wcschr and wcsrchr on UTF-16
   strings. They are exported as stub_wcschr16/stub_wcsrchr16 (the module names them by EntryPoint) so that they do
   not take the place of the C library's own wchar_t functions inside this library. */
#include "stub.h"

uint16_t *stub_wcschr16(uint16_t *s, uint16_t c)
{
	for (;; s++) {
		if (*s == c) return s;
		if (*s == 0) return NULL;
	}
}

uint16_t *stub_wcsrchr16(uint16_t *s, uint16_t c)
{
	uint16_t *last = NULL;
	for (;; s++) {
		if (*s == c) last = s;
		if (*s == 0) return last;
	}
}
