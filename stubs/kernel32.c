/* Stand-in for Windows' kernel32 on Linux: GetPrivateProfileString, reading INI files by Windows'
 * rules as far as the program needs them. A path C:\... is looked up in the folder that STUB_C_DRIVE
 * names; other paths are taken from the working folder; backslashes become slashes. */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static char *trim(char *text)
{
    char *end;
    while (isspace((unsigned char)*text))
        text++;
    end = text + strlen(text);
    while (end > text && isspace((unsigned char)end[-1]))
        *--end = '\0';
    return text;
}

static FILE *open_ini(const char *path)
{
    char full[4096];
    const char *drive = getenv("STUB_C_DRIVE");
    size_t i;
    if ((path[0] == 'c' || path[0] == 'C') && path[1] == ':')
        snprintf(full, sizeof full, "%s%s", drive ? drive : "", path + 2);
    else
        snprintf(full, sizeof full, "%s", path);
    for (i = 0; full[i]; i++)
        if (full[i] == '\\')
            full[i] = '/';
    return fopen(full, "r");
}

/* Copies the value of key in section, or def where the file, the section or the key is missing,
 * into buffer within size; returns the length copied. */
int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *buffer, int size, const char *path)
{
    char line[4096], current[4096] = "";
    const char *value = def ? def : "";
    int length;
    FILE *file = open_ini(path);
    while (file && fgets(line, sizeof line, file)) {
        char *text = trim(line), *equals;
        if (*text == '[') {
            if (strchr(text, ']'))
                *strchr(text, ']') = '\0';
            snprintf(current, sizeof current, "%s", trim(text + 1));
        } else if (strcasecmp(current, section) == 0 && (equals = strchr(text, '=')) != NULL) {
            *equals = '\0';
            if (strcasecmp(trim(text), key) == 0) {
                value = trim(equals + 1);
                break;
            }
        }
    }
    if (size <= 0)
        length = 0;
    else {
        length = (int)strlen(value) < size ? (int)strlen(value) : size - 1;
        memcpy(buffer, value, length);
        buffer[length] = '\0';
    }
    if (file)
        fclose(file);
    return length;
}
