/* Stand-in for SHGetFolderPath from Windows' shell32.dll, which CheckConfigurationFolder calls for
 * the common documents folder (CSIDL_COMMON_DOCUMENTS): answers $PUBLIC/Documents (Windows' own
 * PUBLIC variable), else $HOME/Public/Documents. Built as libshell32.so next to the assemblies. */
#include <stdio.h>
#include <stdlib.h>

#define CSIDL_COMMON_DOCUMENTS 0x002e
#define MAX_PATH 260
#define E_INVALIDARG 0x80070057

int SHGetFolderPath(void *owner, int folder, void *token, unsigned int flags, char *path)
{
    const char *public_folder = getenv("PUBLIC");
    const char *home = getenv("HOME");

    if (folder != CSIDL_COMMON_DOCUMENTS)
        return (int)E_INVALIDARG;
    if (public_folder != NULL && *public_folder != '\0')
        snprintf(path, MAX_PATH, "%s/Documents", public_folder);
    else
        snprintf(path, MAX_PATH, "%s/Public/Documents", home != NULL ? home : "");
    return 0;
}
