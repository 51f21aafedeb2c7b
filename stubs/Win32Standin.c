/*
 * Win32Standin.c - a native stand-in for the Win32 calls the program makes that do not exist
 * under Mono on Linux:
 *   KERNEL32 private-profile (INI) calls: GetPrivateProfileString, GetPrivateProfileInt,
 *     WritePrivateProfileString (src/FileControl/IniFileControl.cs);
 *   user32 GetWindowLongW / SetWindowLongW (src/LinkerSettingPage1.cs).
 *
 * The DllImports set no CharSet, so Mono passes strings as UTF-8 char* and a StringBuilder as a
 * char buffer; nSize counts bytes here. INI files are handled as bytes (UTF-8 text passes through).
 * Behaviour kept from Win32: [section] and key=value lines, case-insensitive (ASCII) section and
 * key names, spaces/tabs trimmed around names and values, CRLF or LF files, the default when the
 * file, section or key is missing. Not done: NULL section/key enumeration or deletion, quote
 * stripping, the Windows directory for bare file names. Backslashes in a path become '/'.
 *
 * Build: gcc -shared -fPIC -O2 -o libWin32Standin.so stubs/Win32Standin.c
 */
#include <ctype.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* ---- INI files ---- */

/* The path with '\' turned into '/'. Caller frees. */
static char *unix_path(const char *path)
{
    char *p = strdup(path), *c;
    for (c = p; p && *c; c++)
        if (*c == '\\') *c = '/';
    return p;
}

/* The whole file as a NUL-terminated string, a UTF-8 BOM skipped (*bom says if there was one);
 * NULL if it cannot be read. */
static char *read_file(const char *path, size_t *len, int *bom)
{
    char *p = unix_path(path), *buf = NULL;
    FILE *f = p ? fopen(p, "rb") : NULL;
    long n;
    free(p);
    *bom = 0;
    if (!f) return NULL;
    if (fseek(f, 0, SEEK_END) == 0 && (n = ftell(f)) >= 0 && fseek(f, 0, SEEK_SET) == 0
        && (buf = malloc((size_t)n + 1)) != NULL) {
        *len = fread(buf, 1, (size_t)n, f);
        buf[*len] = '\0';
        if (*len >= 3 && memcmp(buf, "\xEF\xBB\xBF", 3) == 0) {
            memmove(buf, buf + 3, *len - 2);
            *len -= 3;
            *bom = 1;
        }
    }
    fclose(f);
    return buf;
}

/* Trim spaces/tabs from [*s, *e). */
static void trim(const char **s, const char **e)
{
    while (*s < *e && (**s == ' ' || **s == '\t')) (*s)++;
    while (*e > *s && ((*e)[-1] == ' ' || (*e)[-1] == '\t')) (*e)--;
}

static int name_eq(const char *s, const char *e, const char *name)
{
    size_t n = strlen(name);
    return (size_t)(e - s) == n && strncasecmp(s, name, n) == 0;
}

/* One pass over the file's lines. Finds the section's header line, the key's line inside it and
 * the end of the section's last non-blank line (where a new key goes). Offsets are -1 if absent;
 * for the key, ks..ke and vs..ve delimit its trimmed name and value. */
struct hit { long sec_end, key_start, key_end; const char *ks, *ke, *vs, *ve; int found_sec; };

static void find(const char *buf, const char *app, const char *key, struct hit *h)
{
    const char *line = buf;
    int in_sec = 0;
    memset(h, 0, sizeof *h);
    h->sec_end = h->key_start = h->key_end = -1;
    while (*line) {
        const char *nl = strchr(line, '\n');
        const char *end = nl ? nl + 1 : line + strlen(line);   /* past the line break */
        const char *s = line, *e = nl ? nl : end, *eq;
        if (e > s && e[-1] == '\r') e--;
        trim(&s, &e);
        if (s < e && *s == '[') {
            const char *ns = s + 1, *ne = memchr(ns, ']', (size_t)(e - ns));
            if (in_sec) break;                       /* the section ended */
            if (ne) { trim(&ns, &ne); in_sec = name_eq(ns, ne, app); }
            if (in_sec) { h->found_sec = 1; h->sec_end = end - buf; }
        } else if (in_sec && s < e) {
            h->sec_end = end - buf;
            eq = memchr(s, '=', (size_t)(e - s));
            if (eq && h->key_start < 0) {
                const char *ks = s, *ke = eq;
                trim(&ks, &ke);
                if (key && name_eq(ks, ke, key)) {
                    h->key_start = line - buf;
                    h->key_end = end - buf;
                    h->ks = ks; h->ke = ke;
                    h->vs = eq + 1; h->ve = e;
                    trim(&h->vs, &h->ve);
                }
            }
        }
        line = end;
    }
}

uint32_t GetPrivateProfileString(const char *app, const char *key, const char *def,
                                 char *ret, uint32_t nSize, const char *file)
{
    size_t len = 0, n;
    int bom;
    char *buf = (app && key && file) ? read_file(file, &len, &bom) : NULL;
    const char *vs, *ve;
    struct hit h;
    if (!ret || nSize == 0) { free(buf); return 0; }
    if (!def) def = "";
    vs = def; ve = def + strlen(def);
    if (buf) {
        find(buf, app, key, &h);
        if (h.key_start >= 0) { vs = h.vs; ve = h.ve; }
    }
    n = (size_t)(ve - vs);
    if (n > nSize - 1) {                       /* cut off, but not inside a UTF-8 character */
        n = nSize - 1;
        while (n > 0 && ((unsigned char)vs[n] & 0xC0) == 0x80) n--;
    }
    memcpy(ret, vs, n);
    ret[n] = '\0';
    free(buf);
    return (uint32_t)n;
}

/* Missing or empty: the default. Otherwise a leading [+-] decimal or 0x hex number; 0 if none. */
uint32_t GetPrivateProfileInt(const char *app, const char *key, int32_t def, const char *file)
{
    char val[64], *p = val;
    int neg = 0, base = 10, d;
    uint32_t r = 0;
    if (GetPrivateProfileString(app, key, "", val, sizeof val, file) == 0) return (uint32_t)def;
    if (*p == '+' || *p == '-') neg = (*p++ == '-');
    if (p[0] == '0' && (p[1] == 'x' || p[1] == 'X')) { base = 16; p += 2; }
    for (; *p; p++) {
        if (isdigit((unsigned char)*p)) d = *p - '0';
        else if (base == 16 && isxdigit((unsigned char)*p)) d = tolower((unsigned char)*p) - 'a' + 10;
        else break;
        r = r * (uint32_t)base + (uint32_t)d;
    }
    return neg ? (uint32_t)0 - r : r;
}

/* Replaces the key's line (as name=value), or adds the key at the end of its section, or adds the section at the
 * end of the file (creating it). Everything else is kept byte for byte. Non-zero on success. */
uint32_t WritePrivateProfileString(const char *app, const char *key, const char *value,
                                   const char *file)
{
    size_t len = 0;
    char *buf, *path;
    const char *eol, *tail;
    long cut_from, cut_to;
    struct hit h;
    FILE *f;
    int ok, bom;
    if (!app || !key || !value || !file) return 0;
    buf = read_file(file, &len, &bom);
    if (!buf) { buf = strdup(""); len = 0; }
    eol = (len == 0 || strstr(buf, "\r\n")) ? "\r\n" : "\n";
    find(buf, app, key, &h);
    if (h.key_start >= 0) { cut_from = h.key_start; cut_to = h.key_end; }
    else if (h.found_sec) { cut_from = cut_to = h.sec_end; }
    else { cut_from = cut_to = (long)len; }
    /* The text before the cut must end with a line break before anything new is put after it. */
    tail = (cut_from > 0 && buf[cut_from - 1] != '\n') ? eol : "";
    path = unix_path(file);
    f = path ? fopen(path, "wb") : NULL;
    free(path);
    if (!f) { free(buf); return 0; }
    if (bom) fputs("\xEF\xBB\xBF", f);
    fwrite(buf, 1, (size_t)cut_from, f);
    fputs(tail, f);
    if (!h.found_sec) fprintf(f, "[%s]%s", app, eol);
    if (h.key_start >= 0) fwrite(h.ks, 1, (size_t)(h.ke - h.ks), f);   /* keep the file's spelling */
    else fputs(key, f);
    fprintf(f, "=%s%s", value, eol);
    fwrite(buf + cut_to, 1, len - (size_t)cut_to, f);
    ok = (fclose(f) == 0);
    free(buf);
    return ok ? 1 : 0;
}

/* ---- user32 window longs: a plain table of (hWnd, nIndex) -> value ---- */

#define MAX_LONGS 256
static struct { intptr_t hwnd; int32_t index; int32_t value; } longs[MAX_LONGS];
static int nlongs;

static int find_long(intptr_t hwnd, int32_t index)
{
    int i;
    for (i = 0; i < nlongs; i++)
        if (longs[i].hwnd == hwnd && longs[i].index == index) return i;
    return -1;
}

int32_t GetWindowLongW(intptr_t hWnd, int32_t nIndex)
{
    int i = find_long(hWnd, nIndex);
    return i < 0 ? 0 : longs[i].value;
}

int32_t SetWindowLongW(intptr_t hWnd, int32_t nIndex, int32_t dwNewLong)
{
    int i = find_long(hWnd, nIndex);
    int32_t old = 0;
    if (i < 0 && nlongs < MAX_LONGS) {
        i = nlongs++;
        longs[i].hwnd = hWnd;
        longs[i].index = nIndex;
    }
    if (i >= 0) { old = longs[i].value; longs[i].value = dwNewLong; }
    return old;
}
