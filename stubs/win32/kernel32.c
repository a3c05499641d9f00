/*
 * Stand-in for the Windows API under Mono: the kernel32 profile (INI file) functions that
 * WinAPI.Kernel declares, built into libkernel32.so, which Mono loads for kernel32.dll.
 * Strings are UTF-16, as CharSet.Unicode hands them over; the files are read and written as
 * UTF-8, one [section] or key=value a line. Other lines stay as they are.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef uint16_t WCHAR;

/* UTF-16 to a new UTF-8 string; NULL stays NULL. */
static char *to_utf8(const WCHAR *w)
{
    size_t n = 0, i = 0, o = 0;
    char *s;
    if (w == NULL)
        return NULL;
    while (w[n])
        n++;
    s = malloc(n * 3 + 1);
    for (i = 0; i < n; i++) {
        uint32_t c = w[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && w[i + 1] >= 0xDC00 && w[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (w[++i] - 0xDC00);
        if (c < 0x80) {
            s[o++] = (char)c;
        } else if (c < 0x800) {
            s[o++] = (char)(0xC0 | (c >> 6));
            s[o++] = (char)(0x80 | (c & 0x3F));
        } else if (c < 0x10000) {
            s[o++] = (char)(0xE0 | (c >> 12));
            s[o++] = (char)(0x80 | ((c >> 6) & 0x3F));
            s[o++] = (char)(0x80 | (c & 0x3F));
        } else {
            s[o++] = (char)(0xF0 | (c >> 18));
            s[o++] = (char)(0x80 | ((c >> 12) & 0x3F));
            s[o++] = (char)(0x80 | ((c >> 6) & 0x3F));
            s[o++] = (char)(0x80 | (c & 0x3F));
        }
    }
    s[o] = 0;
    return s;
}

/* Appends UTF-8 text s to the UTF-16 buffer at *pos, at most room characters. */
static void put_utf16(WCHAR *buf, int *pos, int room, const char *s)
{
    const unsigned char *p = (const unsigned char *)s;
    while (*p && *pos < room) {
        uint32_t c = *p++;
        if (c >= 0xF0) {
            c = ((c & 0x07) << 18) | ((p[0] & 0x3F) << 12) | ((p[1] & 0x3F) << 6) | (p[2] & 0x3F);
            p += 3;
        } else if (c >= 0xE0) {
            c = ((c & 0x0F) << 12) | ((p[0] & 0x3F) << 6) | (p[1] & 0x3F);
            p += 2;
        } else if (c >= 0xC0) {
            c = ((c & 0x1F) << 6) | (p[0] & 0x3F);
            p += 1;
        }
        if (c >= 0x10000) {
            if (*pos + 1 >= room)
                break;
            c -= 0x10000;
            buf[(*pos)++] = (WCHAR)(0xD800 + (c >> 10));
            c = 0xDC00 + (c & 0x3FF);
        }
        buf[(*pos)++] = (WCHAR)c;
    }
}

/* The file as lines, each without its line end. */
typedef struct {
    char **line;
    int count;
} Lines;

static void add_line(Lines *f, int at, const char *text)
{
    f->line = realloc(f->line, sizeof(char *) * (f->count + 1));
    memmove(&f->line[at + 1], &f->line[at], sizeof(char *) * (f->count - at));
    f->line[at] = strdup(text);
    f->count++;
}

static void remove_line(Lines *f, int at)
{
    free(f->line[at]);
    memmove(&f->line[at], &f->line[at + 1], sizeof(char *) * (f->count - at - 1));
    f->count--;
}

static int read_lines(const char *path, Lines *f)
{
    FILE *fp = fopen(path, "rb");
    char *text;
    long size;
    char *p, *e;
    f->line = NULL;
    f->count = 0;
    if (fp == NULL)
        return 0;
    fseek(fp, 0, SEEK_END);
    size = ftell(fp);
    fseek(fp, 0, SEEK_SET);
    text = malloc(size + 1);
    size = (long)fread(text, 1, size, fp);
    text[size] = 0;
    fclose(fp);
    for (p = text; *p; p = e) {
        e = strchr(p, '\n');
        if (e == NULL)
            e = p + strlen(p);
        {
            size_t n = e - p;
            char *l = malloc(n + 1);
            memcpy(l, p, n);
            l[n] = 0;
            if (n > 0 && l[n - 1] == '\r')
                l[n - 1] = 0;
            add_line(f, f->count, l);
            free(l);
        }
        if (*e == '\n')
            e++;
    }
    free(text);
    return 1;
}

static int write_lines(const char *path, Lines *f)
{
    FILE *fp = fopen(path, "wb");
    int i;
    if (fp == NULL)
        return 0;
    for (i = 0; i < f->count; i++)
        fprintf(fp, "%s\r\n", f->line[i]);
    fclose(fp);
    return 1;
}

static void free_lines(Lines *f)
{
    int i;
    for (i = 0; i < f->count; i++)
        free(f->line[i]);
    free(f->line);
}

/* Trims blanks (and a UTF-8 byte-order mark) on both ends in place. */
static char *trim(char *s)
{
    char *e;
    if (strncmp(s, "\xEF\xBB\xBF", 3) == 0)
        s += 3;
    while (*s == ' ' || *s == '\t')
        s++;
    e = s + strlen(s);
    while (e > s && (e[-1] == ' ' || e[-1] == '\t'))
        *--e = 0;
    return s;
}

/* The name of a [section] line into name (trimmed), or 0 where the line is no section. */
static int section_of(const char *line, char *name, size_t size)
{
    char tmp[1024];
    char *s, *e;
    snprintf(tmp, sizeof(tmp), "%s", line);
    s = trim(tmp);
    if (*s != '[' || (e = strchr(s, ']')) == NULL)
        return 0;
    *e = 0;
    snprintf(name, size, "%s", trim(s + 1));
    return 1;
}

/* The key of a key=value line into key (trimmed) and a pointer to its value, or NULL. */
static const char *key_of(const char *line, char *key, size_t size)
{
    char tmp[1024];
    const char *eq = strchr(line, '=');
    size_t n;
    if (eq == NULL || line[0] == ';' || line[0] == '#')
        return NULL;
    n = eq - line;
    if (n >= sizeof(tmp))
        n = sizeof(tmp) - 1;
    memcpy(tmp, line, n);
    tmp[n] = 0;
    snprintf(key, size, "%s", trim(tmp));
    return eq + 1;
}

/* Index of the section's line, or -1. */
static int find_section(Lines *f, const char *section)
{
    char name[1024];
    int i;
    for (i = 0; i < f->count; i++)
        if (section_of(f->line[i], name, sizeof(name)) && strcasecmp(name, section) == 0)
            return i;
    return -1;
}

/* Index just past the section's last line. */
static int section_end(Lines *f, int start)
{
    char name[1024];
    int i;
    for (i = start + 1; i < f->count; i++)
        if (section_of(f->line[i], name, sizeof(name)))
            break;
    return i;
}

/* Ends the result with a NUL (a list that is empty with two) and returns the count before it. */
static int finish(WCHAR *buf, int pos, int size, int list)
{
    if (size <= 0)
        return 0;
    if (pos > size - 1)
        pos = size - 1;
    buf[pos] = 0;
    if (list && pos == 0 && size > 1)
        buf[1] = 0;
    return pos;
}

int GetPrivateProfileString(const WCHAR *lpAppName, const WCHAR *lpKeyName, const WCHAR *lpDefault,
                            WCHAR *lpReturnedString, int nSize, const WCHAR *lpFileName)
{
    char *path = to_utf8(lpFileName), *section = to_utf8(lpAppName), *key = to_utf8(lpKeyName);
    char *def = to_utf8(lpDefault);
    char name[1024];
    const char *value = NULL;
    char *found = NULL;
    int pos = 0, list = (key == NULL), start, end, i;
    Lines f;

    read_lines(path, &f);
    start = (section != NULL) ? find_section(&f, section) : -1;
    if (start >= 0) {
        end = section_end(&f, start);
        for (i = start + 1; i < end; i++) {
            if ((value = key_of(f.line[i], name, sizeof(name))) == NULL)
                continue;
            if (list) {
                put_utf16(lpReturnedString, &pos, nSize - 2, name);
                if (pos < nSize - 1)
                    lpReturnedString[pos++] = 0;
            } else if (strcasecmp(name, key) == 0) {
                found = strdup(value);
                break;
            }
        }
    }
    if (!list) {
        if (found == NULL && def != NULL)
            found = strdup(def);
        if (found != NULL)
            put_utf16(lpReturnedString, &pos, nSize - 1, trim(found));
    }
    pos = finish(lpReturnedString, pos, nSize, list);
    free(found);
    free_lines(&f);
    free(path);
    free(section);
    free(key);
    free(def);
    return pos;
}

int GetPrivateProfileSectionNames(WCHAR *lpszReturnBuffer, int nSize, const WCHAR *lpFileName)
{
    char *path = to_utf8(lpFileName);
    char name[1024];
    int pos = 0, i;
    Lines f;

    read_lines(path, &f);
    for (i = 0; i < f.count; i++) {
        if (!section_of(f.line[i], name, sizeof(name)))
            continue;
        put_utf16(lpszReturnBuffer, &pos, nSize - 2, name);
        if (pos < nSize - 1)
            lpszReturnBuffer[pos++] = 0;
    }
    pos = finish(lpszReturnBuffer, pos, nSize, 1);
    free_lines(&f);
    free(path);
    return pos;
}

int WritePrivateProfileString(const WCHAR *lpAppName, const WCHAR *lpKeyName, const WCHAR *lpString,
                              const WCHAR *lpFileName)
{
    char *path, *section, *key, *value, *line;
    char name[1024];
    int start, end, i, ok;
    Lines f;

    /* Nothing is cached here, so a flush has nothing to do. */
    if (lpAppName == NULL && lpKeyName == NULL && lpString == NULL)
        return 1;
    if (lpAppName == NULL || lpFileName == NULL)
        return 0;
    path = to_utf8(lpFileName);
    section = to_utf8(lpAppName);
    key = to_utf8(lpKeyName);
    value = to_utf8(lpString);
    read_lines(path, &f);

    start = find_section(&f, section);
    if (key == NULL) {
        if (start >= 0) {
            end = section_end(&f, start);
            while (end-- > start)
                remove_line(&f, start);
        }
    } else {
        if (start < 0 && value != NULL) {
            line = malloc(strlen(section) + 3);
            sprintf(line, "[%s]", section);
            add_line(&f, f.count, line);
            free(line);
            start = f.count - 1;
        }
        if (start >= 0) {
            end = section_end(&f, start);
            for (i = start + 1; i < end; i++)
                if (key_of(f.line[i], name, sizeof(name)) != NULL && strcasecmp(name, key) == 0)
                    break;
            if (i < end)
                remove_line(&f, i);
            else
                i = end;
            if (value != NULL) {
                line = malloc(strlen(key) + strlen(value) + 2);
                sprintf(line, "%s=%s", key, value);
                add_line(&f, i, line);
                free(line);
            }
        }
    }
    ok = write_lines(path, &f);
    free_lines(&f);
    free(path);
    free(section);
    free(key);
    free(value);
    return ok;
}
