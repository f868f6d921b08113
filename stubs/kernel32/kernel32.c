/*
 * Stand-in for the two Windows INI-file calls that IniFile imports from "kernel32", so that the
 * settings and history .ini files can be read and written under Mono on machines that are not
 * Windows. The build compiles it to libkernel32.so beside the program. It does what IniFile asks
 * of those calls: find a key in a section (names match ignoring case), give the default when
 * either is missing, and create or update the file. A '\' in a path is read as '/', so the paths
 * the program builds as StartupPath + @"\name.ini" name the file in the program's folder.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* The whole file, for one call. */
static char *read_file(const char *path)
{
    FILE *f = fopen(path, "rb");
    char *text;
    long size;
    if (!f)
        return NULL;
    fseek(f, 0, SEEK_END);
    size = ftell(f);
    fseek(f, 0, SEEK_SET);
    text = malloc(size + 1);
    if (text) {
        size = (long)fread(text, 1, size, f);
        text[size] = '\0';
    }
    fclose(f);
    return text;
}

static char *unix_path(const char *path)
{
    char *p = strdup(path), *c;
    for (c = p; *c; c++)
        if (*c == '\\')
            *c = '/';
    return p;
}

/* Start and length of a line's text with the white space around it left out. */
static void trim(const char **s, size_t *n)
{
    while (*n && isspace((unsigned char)**s)) { (*s)++; (*n)--; }
    while (*n && isspace((unsigned char)(*s)[*n - 1])) (*n)--;
}

static int same(const char *s, size_t n, const char *name)
{
    return strlen(name) == n && strncasecmp(s, name, n) == 0;
}

/*
 * Walks the lines of text. Sets *section_end to the offset just past the last non-blank line of
 * the section (or -1 when the section is missing), and, when the key is in it, *line and *line_end
 * to its line and *value and *value_len to its trimmed value.
 */
static void find(const char *text, const char *section, const char *key, long *section_end,
                 long *line, long *line_end, const char **value, size_t *value_len)
{
    const char *p = text;
    int in_section = 0;
    *section_end = *line = *line_end = -1;
    *value = NULL;
    while (p && *p) {
        const char *eol = strchr(p, '\n'), *s = p;
        size_t n = eol ? (size_t)(eol - p) : strlen(p);
        long next = (long)(p - text + n + (eol ? 1 : 0));
        trim(&s, &n);
        if (n && *s == '[') {
            const char *close = memchr(s, ']', n), *name = s + 1;
            size_t len = close ? (size_t)(close - name) : n - 1;
            trim(&name, &len);
            in_section = same(name, len, section);
            if (in_section)
                *section_end = next;
        } else if (in_section && n) {
            const char *eq = memchr(s, '=', n), *name = s;
            size_t len = eq ? (size_t)(eq - s) : n;
            *section_end = next;
            trim(&name, &len);
            if (eq && !*value && same(name, len, key)) {
                *value = eq + 1;
                *value_len = n - (size_t)(eq + 1 - s);
                trim(value, value_len);
                *line = (long)(p - text);
                *line_end = next;
            }
        }
        p = eol ? eol + 1 : NULL;
    }
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *ret,
                            int size, const char *path)
{
    char *file = unix_path(path), *text = read_file(file);
    const char *value = def ? def : "";
    size_t len = strlen(value);
    long section_end, line, line_end;
    if (text && section && key) {
        const char *found;
        size_t found_len;
        find(text, section, key, &section_end, &line, &line_end, &found, &found_len);
        if (found) {
            value = found;
            len = found_len;
        }
    }
    if (size <= 0)
        len = 0;
    else {
        if (len > (size_t)size - 1)
            len = (size_t)size - 1;
        memcpy(ret, value, len);
        ret[len] = '\0';
    }
    free(text);
    free(file);
    return (int)len;
}

long long WritePrivateProfileString(const char *section, const char *key, const char *val,
                                    const char *path)
{
    char *file = unix_path(path), *text = read_file(file);
    const char *old = text ? text : "";
    long section_end, line, line_end, at;
    const char *found;
    size_t found_len, length = strlen(old);
    int written = 0;
    FILE *f;
    if (!section || !key || !val) {
        free(text);
        free(file);
        return 0;
    }
    find(old, section, key, &section_end, &line, &line_end, &found, &found_len);
    f = fopen(file, "wb");
    if (f) {
        if (found) {
            fwrite(old, 1, line, f);
            fprintf(f, "%s=%s\r\n", key, val);
            fputs(old + line_end, f);
        } else if (section_end >= 0) {
            at = section_end;
            fwrite(old, 1, at, f);
            if (at > 0 && old[at - 1] != '\n')
                fputs("\r\n", f);
            fprintf(f, "%s=%s\r\n", key, val);
            fputs(old + at, f);
        } else {
            fputs(old, f);
            if (length && old[length - 1] != '\n')
                fputs("\r\n", f);
            fprintf(f, "[%s]\r\n%s=%s\r\n", section, key, val);
        }
        written = fclose(f) == 0;
    }
    free(text);
    free(file);
    return written;
}
