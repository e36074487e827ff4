/* Stand-in for the three loader functions of Windows' kernel32 that VidGrab calls (LoadLibraryW,
 * GetProcAddress, FreeLibrary), over dlopen and dlsym. Built into libkernel32.so; the dllmap in
 * VidGrab.dll.config and VidGrabNoForm.dll.config sends kernel32.dll here. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdlib.h>
#include <string.h>
#include <uchar.h>
#include "../utf16.h"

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
