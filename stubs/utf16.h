/* Part of the native stand-ins (stubs/kernel32, stubs/engine): turns a UTF-16 file name from C# into
 * the UTF-8 path that Linux takes. */
#include <stdlib.h>
#include <uchar.h>

/* UTF-16 to UTF-8, with backslashes turned into slashes. */
static char *path_from_utf16(const char16_t *name)
{
    size_t n = 0;
    while (name[n])
        n++;
    char *out = malloc(n * 3 + 1), *p = out;
    for (size_t i = 0; i < n; i++) {
        unsigned c = name[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n) {
            c = 0x10000 + ((c - 0xD800) << 10) + (name[++i] - 0xDC00);
            *p++ = 0xF0 | (c >> 18); *p++ = 0x80 | ((c >> 12) & 0x3F);
            *p++ = 0x80 | ((c >> 6) & 0x3F); *p++ = 0x80 | (c & 0x3F);
        } else if (c >= 0x800) {
            *p++ = 0xE0 | (c >> 12); *p++ = 0x80 | ((c >> 6) & 0x3F); *p++ = 0x80 | (c & 0x3F);
        } else if (c >= 0x80) {
            *p++ = 0xC0 | (c >> 6); *p++ = 0x80 | (c & 0x3F);
        } else {
            *p++ = c == '\\' ? '/' : (char)c;
        }
    }
    *p = 0;
    return out;
}
