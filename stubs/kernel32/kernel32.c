/* Stand-in for the three loader functions of Windows' kernel32 that VidGrab calls (LoadLibraryW,
 * GetProcAddress, FreeLibrary), over dlopen and dlsym. Built into libkernel32.so; the dllmap in
 * VidGrab.dll.config and VidGrabNoForm.dll.config sends kernel32.dll here. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdlib.h>
#include <string.h>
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

/* A bare name is looked up beside this library first, then by the normal search. */
void *LoadLibraryW(const char16_t *name)
{
    char *path = path_from_utf16(name);
    void *module = NULL;
    Dl_info self;
    if (!strchr(path, '/') && dladdr((void *)LoadLibraryW, &self) && self.dli_fname) {
        const char *slash = strrchr(self.dli_fname, '/');
        if (slash) {
            size_t dir = slash - self.dli_fname + 1;
            char *beside = malloc(dir + strlen(path) + 1);
            memcpy(beside, self.dli_fname, dir);
            strcpy(beside + dir, path);
            module = dlopen(beside, RTLD_NOW);
            free(beside);
        }
    }
    if (!module)
        module = dlopen(path, RTLD_NOW);
    free(path);
    return module;
}

void *GetProcAddress(void *module, const char *name)
{
    return dlsym(module, name);
}

int FreeLibrary(void *module)
{
    return dlclose(module) == 0;
}
