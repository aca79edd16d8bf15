/*
 * Stand-in for the Windows DLL functions VeldeTro calls through DllImport, for Mono on Linux:
 *   kernel32.dll  GetPrivateProfileString, WritePrivateProfileString  (Utils.GetEntry / SetEntry)
 *   winmm.dll     timeBeginPeriod, timeEndPeriod                      (MainWindow)
 *   user32.dll    GetWindowLong, SetWindowLong, SetWindowPos          (MainWindow, MDI client frame)
 *   shell32.dll   SHGetFolderPath                                     (csfLicenseIn.GetSharedDocsFolder)
 * Built into libwinapi.so; VeldeTro.exe.config maps the DllImports here with <dllmap>.
 * Strings arrive as UTF-8 char* (CharSet.Ansi / default under Mono on Linux).
 */
#include <ctype.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <pwd.h>
#include <unistd.h>

/* ------------------------------------------------------------------ ini files (kernel32) */

/* The program passes Windows-style paths ("/root\Rheonik\VeldeTro\x.ini"); MONO_IOMAP=all
 * turns each '\' into '/', and so does this, so both open the same file. */
static char *unix_path(const char *path)
{
    char *p = strdup(path), *c;
    for (c = p; *c; c++)
        if (*c == '\\')
            *c = '/';
    return p;
}

typedef struct { char **line; int n, cap; const char *eol; } ini_t;

static void ini_insert(ini_t *f, int at, char *s)
{
    if (f->n == f->cap) {
        f->cap = f->cap ? f->cap * 2 : 64;
        f->line = realloc(f->line, f->cap * sizeof(char *));
    }
    memmove(f->line + at + 1, f->line + at, (f->n - at) * sizeof(char *));
    f->line[at] = s;
    f->n++;
}

static void ini_remove(ini_t *f, int at)
{
    free(f->line[at]);
    memmove(f->line + at, f->line + at + 1, (f->n - at - 1) * sizeof(char *));
    f->n--;
}

/* Reads the file into lines (without line ends); returns 0 when it cannot be opened. */
static int ini_load(ini_t *f, const char *path)
{
    FILE *fp = fopen(path, "rb");
    char *buf = NULL, *s, *e;
    long len;

    memset(f, 0, sizeof(*f));
    f->eol = "\r\n";
    if (!fp)
        return 0;
    fseek(fp, 0, SEEK_END);
    len = ftell(fp);
    fseek(fp, 0, SEEK_SET);
    buf = malloc(len + 1);
    len = (long)fread(buf, 1, len, fp);
    buf[len] = 0;
    fclose(fp);
    if (memchr(buf, '\n', len) && !strstr(buf, "\r\n"))
        f->eol = "\n";
    for (s = buf; *s; s = e + 1) {
        e = strchr(s, '\n');
        if (!e)
            e = s + strlen(s);
        ini_insert(f, f->n, strndup(s, (e > s && e[-1] == '\r') ? e - s - 1 : e - s));
        if (!*e)
            break;
    }
    free(buf);
    return 1;
}

static void ini_free(ini_t *f)
{
    while (f->n)
        ini_remove(f, f->n - 1);
    free(f->line);
}

/* s[0..n) without blanks at either end; returns the start, *len the new length. */
static const char *trim_n(const char *s, size_t n, size_t *len)
{
    while (n > 0 && (*s == ' ' || *s == '\t')) {
        s++;
        n--;
    }
    while (n > 0 && (s[n - 1] == ' ' || s[n - 1] == '\t'))
        n--;
    *len = n;
    return s;
}

static const char *trim(const char *s, size_t *len)
{
    return trim_n(s, strlen(s), len);
}

/* 1 when the line is a section header; name and len give the name in brackets. */
static int is_section(const char *line, const char **name, size_t *len)
{
    size_t l;
    const char *s = trim(line, &l), *close;
    if (l < 2 || s[0] != '[' || !(close = memchr(s, ']', l)))
        return 0;
    *name = trim_n(s + 1, close - s - 1, len);
    return 1;
}

static int same(const char *a, size_t alen, const char *b)
{
    return alen == strlen(b) && strncasecmp(a, b, alen) == 0;
}

/* Index of the header of section app, or -1. */
static int find_section(ini_t *f, const char *app)
{
    int i;
    for (i = 0; i < f->n; i++) {
        const char *name;
        size_t len;
        if (is_section(f->line[i], &name, &len) && same(name, len, app))
            return i;
    }
    return -1;
}

/* One past the last line of the section whose header is at sec. */
static int section_end(ini_t *f, int sec)
{
    int i;
    for (i = sec + 1; i < f->n; i++) {
        const char *name;
        size_t len;
        if (is_section(f->line[i], &name, &len))
            return i;
    }
    return f->n;
}

/* Line of key inside the section at sec, or -1; *val points to the raw value. */
static int find_key(ini_t *f, int sec, const char *key, const char **val)
{
    int i, end = section_end(f, sec);
    for (i = sec + 1; i < end; i++) {
        const char *s = f->line[i], *eq = strchr(s, '='), *k;
        size_t klen;
        if (!eq || *s == ';')
            continue;
        k = trim_n(s, eq - s, &klen);
        if (same(k, klen, key)) {
            *val = eq + 1;
            return i;
        }
    }
    return -1;
}

/* Copies len bytes of src into a buffer of size chars, cut at a UTF-8 boundary; returns chars copied. */
static uint32_t copy_out(char *dst, uint32_t size, const char *src, size_t len)
{
    if (size == 0)
        return 0;
    if (len > size - 1) {
        len = size - 1;
        while (len > 0 && ((unsigned char)src[len] & 0xC0) == 0x80)
            len--;
    }
    memcpy(dst, src, len);
    dst[len] = 0;
    return (uint32_t)len;
}

uint32_t GetPrivateProfileString(const char *lpAppName, const char *lpKeyName, const char *lpDefault,
                                 char *lpReturnedString, uint32_t nSize, const char *lpFileName)
{
    ini_t f;
    char *path = unix_path(lpFileName);
    const char *val = NULL;
    size_t len;
    uint32_t n;
    int sec;

    if (!lpDefault)
        lpDefault = "";
    ini_load(&f, path);
    free(path);
    if (lpAppName && lpKeyName && (sec = find_section(&f, lpAppName)) >= 0 &&
        find_key(&f, sec, lpKeyName, &val) >= 0) {
        val = trim(val, &len);
        if (len >= 2 && (val[0] == '"' || val[0] == '\'') && val[len - 1] == val[0]) {
            val++;
            len -= 2;
        }
        n = copy_out(lpReturnedString, nSize, val, len);
    } else {
        len = strlen(lpDefault);
        while (len > 0 && lpDefault[len - 1] == ' ')
            len--;
        n = copy_out(lpReturnedString, nSize, lpDefault, len);
    }
    ini_free(&f);
    return n;
}

/* lpString NULL deletes the key, lpKeyName NULL deletes the section. Nonzero on success. */
int WritePrivateProfileString(const char *lpAppName, const char *lpKeyName, const char *lpString,
                              const char *lpFileName)
{
    ini_t f;
    char *path, *line;
    const char *val;
    int sec, key, end, i, ok = 1;
    FILE *fp;

    if (!lpAppName || !lpFileName)
        return 0;
    path = unix_path(lpFileName);
    ini_load(&f, path);
    sec = find_section(&f, lpAppName);
    if (!lpKeyName) {
        if (sec >= 0)
            for (end = section_end(&f, sec); end > sec; end--)
                ini_remove(&f, sec);
    } else if (sec < 0) {
        if (lpString) {
            line = malloc(strlen(lpAppName) + 3);
            sprintf(line, "[%s]", lpAppName);
            ini_insert(&f, f.n, line);
            sec = f.n - 1;
        }
    }
    if (lpKeyName && sec >= 0) {
        key = find_key(&f, sec, lpKeyName, &val);
        if (!lpString) {
            if (key >= 0)
                ini_remove(&f, key);
        } else {
            line = malloc(strlen(lpKeyName) + strlen(lpString) + 2);
            sprintf(line, "%s=%s", lpKeyName, lpString);
            if (key >= 0) {
                free(f.line[key]);
                f.line[key] = line;
            } else {
                /* after the last non-blank line of the section */
                for (end = section_end(&f, sec); end > sec + 1 && !f.line[end - 1][0]; end--)
                    ;
                ini_insert(&f, end, line);
            }
        }
    }
    fp = fopen(path, "wb");
    if (!fp)
        ok = 0;
    else {
        for (i = 0; i < f.n; i++)
            if (fputs(f.line[i], fp) < 0 || fputs(f.eol, fp) < 0)
                ok = 0;
        if (fclose(fp) != 0)
            ok = 0;
    }
    free(path);
    ini_free(&f);
    return ok;
}

/* ------------------------------------------------------------------ timer resolution (winmm) */

#define TIMERR_NOERROR 0
#define TIMERR_NOCANDO 97
#define PERIOD_MAX 1000

/* Linux timers already run at well under 1 ms, so a period needs no setting; what is kept is
 * the begin/end pairing: an end without a matching begin fails as it does on Windows. */
static unsigned int periods_begun[PERIOD_MAX + 1];

uint32_t timeBeginPeriod(uint32_t uPeriod)
{
    if (uPeriod < 1 || uPeriod > PERIOD_MAX)
        return TIMERR_NOCANDO;
    periods_begun[uPeriod]++;
    return TIMERR_NOERROR;
}

uint32_t timeEndPeriod(uint32_t uPeriod)
{
    if (uPeriod < 1 || uPeriod > PERIOD_MAX || periods_begun[uPeriod] == 0)
        return TIMERR_NOCANDO;
    periods_begun[uPeriod]--;
    return TIMERR_NOERROR;
}

/* ------------------------------------------------------------------ window longs (user32) */

/* Mono's X11 windows have no Win32 styles; the values set are kept per window and index so
 * that GetWindowLong returns what SetWindowLong stored (0 for a value never set). */
#define WL_SLOTS 64
static struct { intptr_t hwnd; int32_t index, value; } wl[WL_SLOTS];
static int wl_used, wl_next;

static int wl_slot(intptr_t hwnd, int32_t index, int create)
{
    int i;
    for (i = 0; i < wl_used; i++)
        if (wl[i].hwnd == hwnd && wl[i].index == index)
            return i;
    if (!create)
        return -1;
    i = wl_used < WL_SLOTS ? wl_used++ : (wl_next++ % WL_SLOTS);
    wl[i].hwnd = hwnd;
    wl[i].index = index;
    wl[i].value = 0;
    return i;
}

int32_t GetWindowLong(intptr_t hWnd, int32_t nIndex)
{
    int i = wl_slot(hWnd, nIndex, 0);
    return i < 0 ? 0 : wl[i].value;
}

int32_t SetWindowLong(intptr_t hWnd, int32_t nIndex, int32_t dwNewLong)
{
    int i = wl_slot(hWnd, nIndex, 1);
    int32_t old = wl[i].value;
    wl[i].value = dwNewLong;
    return old;
}

/* The program only calls it with SWP_NOMOVE|SWP_NOSIZE|SWP_NOZORDER|SWP_FRAMECHANGED...
 * to have a changed style take effect: nothing moves, so there is nothing to do. */
int32_t SetWindowPos(intptr_t hWnd, intptr_t hWndInsertAfter, int32_t X, int32_t Y, int32_t cx, int32_t cy,
                     uint32_t uFlags)
{
    return 1;
}

/* ------------------------------------------------------------------ special folders (shell32) */

#define CSIDL_PERSONAL 0x05
#define CSIDL_COMMON_DOCUMENTS 0x2e
#define S_OK 0
#define E_FAIL ((int32_t)0x80004005)
#define E_INVALIDARG ((int32_t)0x80070057)
#define MAX_PATH 260

/* Both folders are the user's home folder, the one Mono gives for SpecialFolder.Personal
 * (there is no writable folder shared by all users). pszPath holds MAX_PATH chars. */
int32_t SHGetFolderPath(intptr_t hwndOwner, int32_t nFolder, intptr_t hToken, uint32_t dwFlags, char *pszPath)
{
    const char *home = getenv("HOME");
    struct passwd *pw;

    if (pszPath)
        pszPath[0] = 0;
    switch (nFolder & 0xff) {
    case CSIDL_PERSONAL:
    case CSIDL_COMMON_DOCUMENTS:
        break;
    default:
        return E_INVALIDARG;
    }
    if ((!home || !*home) && (pw = getpwuid(getuid())))
        home = pw->pw_dir;
    if (!pszPath || !home || strlen(home) >= MAX_PATH || access(home, F_OK) != 0)
        return E_FAIL;
    strcpy(pszPath, home);
    return S_OK;
}
