/*
 * Stand-in for the profile API of kernel32.dll (WritePrivateProfileString and
 * GetPrivateProfileString, CharSet.Unicode) that src/IniFile.cs calls; not the original code.
 *
 * Strings arrive as UTF-16 and are kept as UTF-8 on disk. Sections "[name]" and "key=value"
 * lines match without regard to case; values are trimmed. A path written with '\' has it turned
 * into '/', "." components dropped, and each component that does not exist as written is
 * looked up without regard to case (as MONO_IOMAP=all does).
 */
#define _GNU_SOURCE
#include <ctype.h>
#include <dirent.h>
#include <iconv.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>

#define EXPORT __attribute__((visibility("default")))
#define MAX_TEXT 4096

/* Converts with iconv; returns the bytes written to out */
static size_t convert(const char *to, const char *from, const void *in, size_t in_len,
                      void *out, size_t out_len)
{
    char *src = (char *)in, *dst = out;
    iconv_t cd = iconv_open(to, from);

    if (cd == (iconv_t)-1)
        return 0;
    iconv(cd, &src, &in_len, &dst, &out_len);        /* stops at a full buffer or bad input */
    iconv_close(cd);
    return (size_t)(dst - (char *)out);
}

/* UTF-16 (NUL-terminated) to a new UTF-8 string; NULL stays NULL */
static char *from_utf16(const uint16_t *w)
{
    size_t n = 0;
    char *s;

    if (!w)
        return NULL;
    while (w[n])
        n++;
    if ((s = calloc(1, n * 3 + 1)))
        convert("UTF-8", "UTF-16LE", w, n * 2, s, n * 3);
    return s;
}

/* A '\'-separated path to a Linux path, resolved case-insensitively where needed */
static char *resolve_path(const char *win)
{
    char *path = strdup(win), *out, *comp, *save = NULL;
    struct stat st;
    size_t len;

    if (!path)
        return NULL;
    for (char *p = path; *p; p++)
        if (*p == '\\')
            *p = '/';
    len = strlen(path) + 2;
    if (!(out = calloc(1, len))) {
        free(path);
        return NULL;
    }
    if (path[0] == '/')
        strcpy(out, "/");
    for (comp = strtok_r(path, "/", &save); comp; comp = strtok_r(NULL, "/", &save)) {
        size_t base = strlen(out);
        if (strcmp(comp, ".") == 0)
            continue;
        if (base && out[base - 1] != '/')
            out[base++] = '/';
        strcpy(out + base, comp);
        if (stat(out[0] ? out : ".", &st) == 0 || strcmp(comp, "..") == 0)
            continue;
        out[base] = 0;                                /* look for another spelling */
        DIR *d = opendir(base ? out : ".");
        struct dirent *e;
        while (d && (e = readdir(d)))
            if (strcasecmp(e->d_name, comp) == 0) {
                comp = e->d_name;                     /* same length, only case differs */
                break;
            }
        strcpy(out + base, comp);
        if (d)
            closedir(d);
    }
    free(path);
    return out;
}

static char *trim(char *s)
{
    char *end;

    while (isspace((unsigned char)*s))
        s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1]))
        *--end = 0;
    return s;
}

/* The file as an array of lines without line ends */
struct ini {
    char **line;
    int count;
    int crlf;
};

static void ini_load(struct ini *ini, const char *path)
{
    char buf[MAX_TEXT];
    FILE *f = fopen(path, "r");

    memset(ini, 0, sizeof *ini);
    while (f && fgets(buf, sizeof buf, f)) {
        size_t n = strcspn(buf, "\r\n");
        ini->crlf |= buf[n] == '\r';
        buf[n] = 0;
        char **grown = realloc(ini->line, (ini->count + 1) * sizeof *grown);
        if (!grown)
            break;
        ini->line = grown;
        ini->line[ini->count++] = strdup(buf);
    }
    if (f)
        fclose(f);
}

static void ini_free(struct ini *ini)
{
    for (int i = 0; i < ini->count; i++)
        free(ini->line[i]);
    free(ini->line);
}

/* Section name of a "[name]" line, or NULL; the line is copied into buf */
static char *section_of(const char *line, char *buf)
{
    char *s, *end;

    snprintf(buf, MAX_TEXT, "%s", line);
    s = trim(buf);
    if (*s != '[' || !(end = strchr(s, ']')))
        return NULL;
    *end = 0;
    return trim(s + 1);
}

/* Finds the section: its header line in *first, the line after its last line in *end */
static int find_section(const struct ini *ini, const char *section, int *first, int *end)
{
    char buf[MAX_TEXT], *name;

    for (int i = 0; i < ini->count; i++) {
        if (!(name = section_of(ini->line[i], buf)) || strcasecmp(name, section) != 0)
            continue;
        *first = i;
        for (*end = i + 1; *end < ini->count && !section_of(ini->line[*end], buf); ++*end)
            ;
        return 1;
    }
    return 0;
}

/* Line index of key within the section lines first+1..end-1, value trimmed into value */
static int find_key(const struct ini *ini, int first, int end, const char *key, char *value)
{
    char buf[MAX_TEXT], *eq;

    for (int i = first + 1; i < end; i++) {
        snprintf(buf, sizeof buf, "%s", ini->line[i]);
        if (!(eq = strchr(buf, '=')))
            continue;
        *eq = 0;
        if (strcasecmp(trim(buf), key) == 0) {
            if (value)
                snprintf(value, MAX_TEXT, "%s", trim(eq + 1));
            return i;
        }
    }
    return -1;
}

static void ini_remove(struct ini *ini, int from, int count)
{
    for (int i = from; i < from + count; i++)
        free(ini->line[i]);
    memmove(ini->line + from, ini->line + from + count,
            (ini->count - from - count) * sizeof *ini->line);
    ini->count -= count;
}

static int ini_insert(struct ini *ini, int at, const char *text)
{
    char **grown = realloc(ini->line, (ini->count + 1) * sizeof *grown);

    if (!grown)
        return 0;
    ini->line = grown;
    memmove(ini->line + at + 1, ini->line + at, (ini->count - at) * sizeof *ini->line);
    ini->line[at] = strdup(text);
    ini->count++;
    return 1;
}

static int ini_save(const struct ini *ini, const char *path)
{
    FILE *f = fopen(path, "w");

    if (!f)
        return 0;
    for (int i = 0; i < ini->count; i++)
        fprintf(f, "%s%s", ini->line[i], ini->crlf ? "\r\n" : "\n");
    return fclose(f) == 0;
}

/* Value NULL deletes the key, key NULL deletes the section. Returns nonzero on success. */
EXPORT int64_t WritePrivateProfileString(const uint16_t *wsection, const uint16_t *wkey,
                                         const uint16_t *wvalue, const uint16_t *wpath)
{
    char *section = from_utf16(wsection), *key = from_utf16(wkey);
    char *value = from_utf16(wvalue), *winpath = from_utf16(wpath);
    char *path = winpath ? resolve_path(winpath) : NULL;
    char line[2 * MAX_TEXT], header[MAX_TEXT];
    struct ini ini;
    int ok = 0, first, end, at;

    if (section && path) {
        ini_load(&ini, path);
        int found = find_section(&ini, section, &first, &end);
        ok = 1;
        if (!key) {
            if (found)
                ini_remove(&ini, first, end - first);
        } else if (!value) {
            if (found && (at = find_key(&ini, first, end, key, NULL)) >= 0)
                ini_remove(&ini, at, 1);
        } else {
            snprintf(line, sizeof line, "%s=%s", trim(key), trim(value));
            if (!found) {
                snprintf(header, sizeof header, "[%s]", trim(section));
                ok = ini_insert(&ini, ini.count, header) && ini_insert(&ini, ini.count, line);
            } else if ((at = find_key(&ini, first, end, key, NULL)) >= 0) {
                free(ini.line[at]);
                ini.line[at] = strdup(line);
            } else {
                while (end > first + 1 && trim(ini.line[end - 1])[0] == 0)
                    end--;                            /* before the section's trailing blanks */
                ok = ini_insert(&ini, end, line);
            }
        }
        ok = ok && ini_save(&ini, path);
        ini_free(&ini);
    }
    free(section), free(key), free(value), free(winpath), free(path);
    return ok;
}

/* Copies at most size-1 characters and a NUL into ret; returns the characters copied */
EXPORT int32_t GetPrivateProfileString(const uint16_t *wsection, const uint16_t *wkey,
                                       const uint16_t *wdefault, uint16_t *ret, int32_t size,
                                       const uint16_t *wpath)
{
    char *section = from_utf16(wsection), *key = from_utf16(wkey);
    char *def = from_utf16(wdefault), *winpath = from_utf16(wpath);
    char *path = winpath ? resolve_path(winpath) : NULL;
    char value[MAX_TEXT];
    const char *result = def ? trim(def) : "";
    struct ini ini;
    int first, end, count = 0;

    if (section && key && path) {
        ini_load(&ini, path);
        if (find_section(&ini, section, &first, &end) &&
            find_key(&ini, first, end, key, value) >= 0) {
            size_t n = strlen(value);
            if (n >= 2 && (value[0] == '"' || value[0] == '\'') && value[n - 1] == value[0]) {
                value[n - 1] = 0;                     /* matching quotes are dropped */
                memmove(value, value + 1, n - 1);
            }
            result = value;
        }
        ini_free(&ini);
    }
    if (ret && size > 0) {
        count = (int)(convert("UTF-16LE", "UTF-8", result, strlen(result), ret,
                              (size_t)(size - 1) * 2) / 2);
        ret[count] = 0;
    }
    free(section), free(key), free(def), free(winpath), free(path);
    return count;
}
