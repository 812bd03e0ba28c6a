/* Stand-in for Windows' kernel32 GetShortPathName, for Mono on Linux, which has no 8.3 names:
   the short name of an existing path is the path itself. */
#include <errno.h>
#include <string.h>
#include <unistd.h>

int GetShortPathName(const char *path, char *shortPath, int length)
{
    int size = strlen(path);
    if (access(path, F_OK) != 0)
    {
        errno = 2;
        return 0;
    }
    if (size >= length)
    {
        return size + 1;
    }
    memcpy(shortPath, path, size + 1);
    return size;
}
