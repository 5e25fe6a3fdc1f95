/*
 * Stand-in for Windows' User32.DLL under Mono: exports SendMessage only.
 * Mono finds this file as libUser32.DLL.so beside the assemblies that import "User32.DLL".
 * Each call is handed to User32Stub.SendMessageStub.SendMessage (User32Stub.dll, in the same
 * folder), which answers from the real control. Build:
 *   gcc -shared -fPIC $(pkg-config --cflags mono-2) -o libUser32.DLL.so libUser32.c
 * No -lmono: the mono process that loads this library exports the embedding API.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <libgen.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <mono/jit/jit.h>
#include <mono/metadata/appdomain.h>
#include <mono/metadata/assembly.h>
#include <mono/metadata/class.h>
#include <mono/metadata/object.h>

typedef int32_t (*ManagedSendMessage)(void *hWnd, uint32_t msg, int32_t wParam, int32_t lParam, MonoException **exc);

static ManagedSendMessage managed;

static ManagedSendMessage find_managed(void)
{
    Dl_info info;
    char dir[4096];
    char path[4200];
    MonoAssembly *assembly;
    MonoClass *klass;
    MonoMethod *method;

    if (!dladdr((void *)find_managed, &info) || info.dli_fname == NULL)
        return NULL;
    strncpy(dir, info.dli_fname, sizeof(dir) - 1);
    dir[sizeof(dir) - 1] = '\0';
    snprintf(path, sizeof(path), "%s/User32Stub.dll", dirname(dir));

    assembly = mono_domain_assembly_open(mono_domain_get(), path);
    if (assembly == NULL)
        return NULL;
    klass = mono_class_from_name(mono_assembly_get_image(assembly), "User32Stub", "SendMessageStub");
    if (klass == NULL)
        return NULL;
    method = mono_class_get_method_from_name(klass, "SendMessage", 4);
    if (method == NULL)
        return NULL;
    return (ManagedSendMessage)mono_method_get_unmanaged_thunk(method);
}

/* One import passes int wParam/lParam, the other IntPtr: read pointer-sized, keep the low 32 bits. */
int32_t SendMessage(void *hWnd, uint32_t msg, intptr_t wParam, intptr_t lParam)
{
    MonoException *exc = NULL;
    int32_t result;

    if (managed == NULL)
        managed = find_managed();
    if (managed == NULL)
        return 0;
    result = managed(hWnd, msg, (int32_t)wParam, (int32_t)lParam, &exc);
    return exc == NULL ? result : 0;
}
