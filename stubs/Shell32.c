/*
 * Stand-in for Windows' Shell32.dll: only SHGetKnownFolderPath, which the download window asks
 * for the Downloads folder. Answers $HOME/Downloads (created if missing) as a UTF-16 string
 * from malloc, which Mono's Marshal.FreeCoTaskMem frees.
 */
#include <stdint.h>
#include <stdlib.h>
#include <stdio.h>
#include <string.h>
#include <sys/stat.h>

int SHGetKnownFolderPath(const void *rfid, unsigned flags, void *token, uint16_t **path)
{
    char dir[4096];
    const char *home = getenv("HOME");
    snprintf(dir, sizeof dir, "%s/Downloads", home ? home : ".");
    mkdir(dir, 0755);
    size_t n = strlen(dir);
    uint16_t *w = malloc((n + 1) * sizeof(uint16_t));
    for (size_t i = 0; i <= n; i++)
        w[i] = (unsigned char)dir[i];
    *path = w;
    return 0;
}
