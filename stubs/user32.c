/* Stand-in for Windows' user32 on Linux: a window is a file named by its title in the folder that
 * STUB_WINDOWS names. FindWindow gives it a handle; SendMessage with WM_COPYDATA appends the
 * message's dwData (in hex) and data bytes to that file, a line a message, readable with cat. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define WM_COPYDATA 0x4A
#define MAX_WINDOWS 64

typedef struct {
    intptr_t dwData;
    int cbData;
    void *lpData;
} COPYDATASTRUCT;

static char *windows[MAX_WINDOWS];
static int window_count;

/* The handle of the window titled windowName, 0 where there is none; className is not used. */
int FindWindow(const char *className, const char *windowName)
{
    char path[4096];
    const char *folder = getenv("STUB_WINDOWS");
    int i;
    (void)className;
    if (windowName == NULL || folder == NULL)
        return 0;
    snprintf(path, sizeof path, "%s/%s", folder, windowName);
    if (access(path, F_OK) != 0)
        return 0;
    for (i = 0; i < window_count; i++)
        if (strcmp(windows[i], path) == 0)
            return i + 1;
    if (window_count == MAX_WINDOWS)
        return 0;
    windows[window_count] = strdup(path);
    return ++window_count;
}

/* Delivers WM_COPYDATA to the window's file; the data's trailing zero bytes are left out. */
int SendMessage(int hWnd, int msg, int wParam, COPYDATASTRUCT *copyData)
{
    FILE *file;
    int length;
    (void)wParam;
    if (msg != WM_COPYDATA || hWnd < 1 || hWnd > window_count || copyData == NULL)
        return 0;
    file = fopen(windows[hWnd - 1], "ab");
    if (file == NULL)
        return 0;
    length = copyData->cbData;
    while (length > 0 && ((const char *)copyData->lpData)[length - 1] == '\0')
        length--;
    fprintf(file, "0x%lx ", (long)copyData->dwData);
    fwrite(copyData->lpData, 1, length, file);
    fputc('\n', file);
    fclose(file);
    return 1;
}
