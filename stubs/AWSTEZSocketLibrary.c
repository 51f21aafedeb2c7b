/*
 * AWSTEZSocketLibrary.c - a stand-in for the vendor's device library (AWSTEZSocketLibrary.dll and
 * AWSTEZSocketLibraryW.dll) and for the PLC behind it, for running the program here without either.
 * It is not the vendor library: it is written from what the program's callers need
 * (src/Communication/AWSTLibrary*.cs, EZSocketControl.cs, InstructionSequence.cs,
 * ParameterAreaControl.cs, IollDeviceSequence.cs, SequencerManager.cs, mainForm.cs listing).
 *
 * It plays the PLC side plainly: X/Y bit memory, 64K buffer words per master unit, IO-Link linker
 * images (48 words each) and IO-Link devices with ISDU objects and an event queue. Every answer is
 * computed from that state and from what the program wrote. The handshake (Y(S+10) parameter
 * access, Y(S+11) parameter read-all) completes synchronously on the rising edge of the Y bit.
 * The simulated system comes from a small config file: $AWST_STANDIN_CONFIG if set, else
 * AWSTStandin.ini beside this library; no file gives an empty system. State lives for the process;
 * AWST_Close keeps it. A test may put another system in its place with AWSTStandin_Reload.
 *
 * Build: gcc -shared -fPIC -O2 -o libAWSTEZSocketLibrary.so stubs/AWSTEZSocketLibrary.c
 * The W library name must reach this same file: a dllmap of AWSTEZSocketLibraryW.dll to
 * libAWSTEZSocketLibrary.so in the exe's .config, or libAWSTEZSocketLibraryW.so beside it (a
 * symlink, a hard link or a copy). A copy loaded under another name finds libAWSTEZSocketLibrary.so
 * in its own folder and uses that file's state, so both names always share one system.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <pthread.h>
#include <stddef.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

enum { ERR_NOT_OPEN = -12, ERR_PARAM = -14, ERR_READ = -20, ERR_WRITE = -30 };

#define MAX_MASTERS 4
#define MAX_LINKERS 136       /* connections per master: plain units and linkers */
#define MAX_OBJS    24
#define OBJ_MAX     232         /* largest ISDU object, bytes */
#define MAX_EVENTS  16
#define BITS        0x4000      /* X and Y bit memory size */

/* Linker area error codes (+16) for a command the linker could not run. */
#define E_NO_DEVICE   0x0101
#define E_BAD_COMMAND 0x0102

struct obj { uint16_t index; uint8_t sub, ro; uint16_t len; uint8_t data[OBJ_MAX]; };  /* ro: 1 read-only, 2 writes refused */

struct channel {
    int present;                        /* an IO-Link device is connected */
    int nobj;
    struct obj obj[MAX_OBJS];
    int nev;
    uint16_t ev[MAX_EVENTS];            /* pending event codes, oldest first */
    uint16_t set[9];                    /* linker settings: IN-LED, port I/O 1-4, PD pos 1 s/e, 2 s/e */
    int rd_off, wr_off;                 /* split ISDU transfer position */
    uint8_t wbuf[OBJ_MAX];              /* ISDU write being assembled */
};

struct linker { uint16_t img[48]; struct channel ch[2]; };   /* img[0] = unit ID */

struct master {
    uint16_t start;                     /* start I/O number S */
    int cpu;                            /* controlling CPU number (1..4) */
    int nlink;
    struct linker link[MAX_LINKERS];    /* connection c = index + 1 */
    uint16_t G[0x10000];                /* buffer memory */
};

struct sim {
    pthread_mutex_t mu;
    int open;
    int nmaster;
    struct master m[MAX_MASTERS];
    uint8_t X[BITS], Y[BITS];
};

/* ---- the simulated system ---- */

static uint16_t area_addr(int k) { return k < 128 ? 0x3000 + 0x30 * k : 0x5000 + 0x30 * (k - 128); }
static int table_addr(unsigned id) { return id >= 0x600 ? 0x4E00 + id - 0x600 : 0x2B00 + id - 0x200; }

static struct linker *find_linker(struct master *m, unsigned id, int *k)
{
    for (int i = 0; i < m->nlink; i++)
        if (m->link[i].img[0] == id) { *k = i; return &m->link[i]; }
    return NULL;
}

/* The linker's own status bits: device present (+2 b10/b11), event pending (+39 b8). */
static void linker_status(struct linker *l)
{
    l->img[2] = (l->img[2] & ~0x0C00) | (l->ch[0].present ? 0x0400 : 0) | (l->ch[1].present ? 0x0800 : 0);
    l->img[39] = (l->img[39] & ~0x0100) | (l->ch[0].nev || l->ch[1].nev ? 0x0100 : 0);
}

/* Parameter read-all: every image into its area, the count at 0x2400 and the address table. */
static void read_all(struct master *m)
{
    m->G[0x2400] = m->nlink;
    for (int k = 0; k < m->nlink; k++) {
        struct linker *l = &m->link[k];
        int t = table_addr(l->img[0]);
        linker_status(l);
        memcpy(&m->G[area_addr(k)], l->img, sizeof l->img);
        if (t >= 0 && t < 0x10000) m->G[t] = area_addr(k);
    }
}

static struct obj *find_obj(struct channel *c, unsigned index, unsigned sub, uint16_t *err)
{
    *err = 0x8011;                                      /* index not available */
    for (int i = 0; i < c->nobj; i++) {
        if (c->obj[i].index != index) continue;
        if (c->obj[i].sub == sub) return &c->obj[i];
        *err = 0x8012;                                  /* subindex not available */
    }
    return NULL;
}

/* Response bytes into +6..+15, high byte first. */
static void put_bytes(uint16_t *img, const uint8_t *b, int n)
{
    memset(&img[6], 0, 10 * sizeof *img);
    for (int i = 0; i < n && i < 20; i++) img[6 + i / 2] |= b[i] << (i % 2 ? 0 : 8);
}

/* Position in ch.set[] of a setting write code (the read code is this + 0x0A), or -1. */
static int setting_slot(int w)
{
    switch (w) {
    case 0x07: return 0;                                            /* IN-LED */
    case 0x09: case 0x0A: case 0x0B: case 0x0C: return w - 0x08;    /* port I/O numbers 1-4 */
    case 0x0E: return 5;                                            /* PD position 1 start, end */
    case 0x0F: return 7;                                            /* PD position 2 start, end */
    }
    return -1;
}

/* Runs the command in +17 on its channel (CH1 codes = CH0 codes + 0x30); answer in +5.., +16. */
static void run_command(struct linker *l)
{
    uint16_t *img = l->img;
    int cmd = img[17] & 0xFF, ch = cmd >= 0x31, c = cmd - 0x30 * ch;
    int total = img[2] & 0xFF, start = img[17] & 0x0100, split = (img[17] >> 9) & 0x1F;
    struct channel *C = &l->ch[ch];
    struct obj *o = NULL;
    uint16_t err = 0;
    int slot, off, n;

    if (c == 0x01 || c == 0x02 || c == 0x03 || c == 0x1C) {
        if (!C->present) { img[16] = E_NO_DEVICE; return; }
        if (c != 0x03) o = find_obj(C, img[3], img[4] & 0xFF, &err);
    }
    switch (c) {
    case 0x1C:                                          /* size of an ISDU object */
        img[5] = o ? 0 : 0x280C;
        img[6] = o ? o->len : err;
        break;
    case 0x01:                                          /* ISDU read, whole or split */
        if (!o) { img[5] = 0x280C; img[6] = err; break; }
        if (split == 0) { off = 0; n = total ? total : o->len; }
        else { if (start) C->rd_off = 0; off = C->rd_off; n = split; }
        if (n > 20) n = 20;
        if (split) C->rd_off = off + n;
        {
            uint8_t b[20] = {0};
            for (int i = 0; i < n; i++) b[i] = off + i < o->len ? o->data[off + i] : 0;
            put_bytes(img, b, n);
        }
        img[5] = 0;
        break;
    case 0x02:                                          /* ISDU write; data in +5..+14 */
        if (split == 0) { off = 0; n = total; }
        else { if (start) C->wr_off = 0; off = C->wr_off; n = split; }
        if (n > 20) n = 20;
        if (off + n > OBJ_MAX) n = OBJ_MAX - off;
        for (int i = 0; i < n; i++) C->wbuf[off + i] = img[5 + i / 2] >> (i % 2 ? 0 : 8);
        C->wr_off = off + n;
        img[5] = img[6] = 0;
        if (C->wr_off >= total) {                       /* all bytes arrived: commit */
            if (!o) { img[5] = 0x280C; img[6] = err; }
            else if (o->ro == 1) { img[5] = 0x280C; img[6] = 0x8023; }
            else if (o->ro) img[6] = 0x8030;           /* only the subcode: value out of range */
            else { o->len = total; memcpy(o->data, C->wbuf, total); }
        }
        break;
    case 0x03:                                          /* event read: codes at +7, +9 .. +15 */
        n = C->nev < 5 ? C->nev : 5;
        memset(&img[5], 0, 11 * sizeof *img);
        for (int i = 0; i < n; i++) img[7 + 2 * i] = C->ev[i];
        C->nev -= n;
        memmove(C->ev, C->ev + n, C->nev * sizeof *C->ev);
        break;
    default:
        if ((slot = setting_slot(c)) >= 0) {            /* linker setting write */
            C->set[slot] = img[5];
            if (c == 0x0E || c == 0x0F) C->set[slot + 1] = img[6];
            img[5] = img[6] = 0;
        } else if ((slot = setting_slot(c - 0x0A)) >= 0) {  /* read back a setting */
            img[5] = 0;
            img[6] = C->set[slot];
            if (c == 0x18 || c == 0x19) img[7] = C->set[slot + 1];
        } else {
            img[16] = E_BAD_COMMAND;
            return;
        }
    }
    img[16] = 0;
}

/* Parameter access: G0x2850 = direction (1 area -> linker, 0 linker -> area), G0x2851 = unit ID. */
static int param_access(struct master *m)
{
    int k, dir = m->G[0x2850];
    struct linker *l = find_linker(m, m->G[0x2851], &k);
    uint16_t *area;

    if (!l || dir > 1) return 0;
    area = &m->G[area_addr(k)];
    if (dir == 1) {
        for (int i = 1; i <= 38; i++) {
            uint16_t own = i == 2 ? 0x3C00 : i == 4 ? 0xC000 : 0;   /* bits the linker keeps */
            l->img[i] = (area[i] & ~own) | (l->img[i] & own);
        }
        l->img[18] &= ~0x2000;                          /* parameter change taken */
        if (l->img[18] & 0x1000) {                      /* command trigger */
            run_command(l);
            l->img[18] &= ~0x1000;
            l->img[2] &= ~0x2000;
        }
        linker_status(l);
    } else {
        linker_status(l);
        memcpy(area, l->img, sizeof l->img);
    }
    return 1;
}

/* A Y bit write; the handshake runs on the edges of Y(S+10) and Y(S+11). */
static void set_y(struct sim *s, unsigned a, int v)
{
    int old = s->Y[a];
    s->Y[a] = v;
    if (old == v) return;
    for (int i = 0; i < s->nmaster; i++) {
        struct master *m = &s->m[i];
        unsigned S = m->start, off = a - S;
        if (a < S || (off != 0x10 && off != 0x11)) continue;
        if (v) {
            int ok = 1;
            if (off == 0x10) ok = param_access(m);
            else read_all(m);
            s->X[S + 0x11] = 1;                         /* done */
            s->X[S + 0x12] = !ok;                       /* access error */
        } else {
            s->X[S + 0x11] = s->X[S + 0x12] = 0;
        }
    }
}

/* ---- the config file ---- */

static char *trim(char *p)
{
    char *e;
    while (*p == ' ' || *p == '\t') p++;
    e = p + strlen(p);
    while (e > p && (e[-1] == ' ' || e[-1] == '\t' || e[-1] == '\r' || e[-1] == '\n')) *--e = 0;
    return p;
}

static int nums(const char *p, unsigned long *v, int max, int base)
{
    int n = 0;
    char *e;
    while (n < max) {
        unsigned long x = strtoul(p, &e, base);
        if (e == p) break;
        v[n++] = x;
        p = e;
    }
    return n;
}

static void load_config(struct sim *s, const char *path)
{
    FILE *f = fopen(path, "r");
    char buf[1024], *p, *key, *val;
    struct master *m = NULL;
    struct linker *l = NULL;
    struct channel *c = NULL;
    int sect = 0, lineno = 0;
    unsigned long v[OBJ_MAX];

    if (!f) {
        fprintf(stderr, "AWSTStandin: no config %s, the system is empty\n", path);
        return;
    }
    while (fgets(buf, sizeof buf, f)) {
        int q = 0;
        lineno++;
        for (p = buf; *p; p++) {                        /* ; or # outside quotes starts a comment */
            if (*p == '"') q = !q;
            else if (!q && (*p == ';' || *p == '#')) { *p = 0; break; }
        }
        p = trim(buf);
        if (!*p) continue;
        if (*p == '[') {
            sect = 0;
            if (!strncasecmp(p, "[master]", 8) && s->nmaster < MAX_MASTERS) {
                m = &s->m[s->nmaster++], m->cpu = 1, l = NULL, sect = 1;
            } else if (!strncasecmp(p, "[linker]", 8) && m && m->nlink < MAX_LINKERS) {
                l = &m->link[m->nlink++], sect = 2;
            } else if (!strncasecmp(p, "[device]", 8) && l) {
                c = NULL, sect = 3;
            } else {
                fprintf(stderr, "AWSTStandin: %s:%d: section ignored: %s\n", path, lineno, p);
            }
            continue;
        }
        if (!(val = strchr(p, '='))) goto bad;
        *val++ = 0;
        key = trim(p);
        val = trim(val);
        if (sect == 1 && !strcasecmp(key, "start")) {
            unsigned long st = strtoul(val, NULL, 16);
            if (st > BITS - 0x20) goto bad;
            m->start = st;
        } else if (sect == 1 && !strcasecmp(key, "cpu")) {
            m->cpu = strtoul(val, NULL, 0);
        } else if (sect == 1 && !strcasecmp(key, "units")) {      /* plain units, ID = connection - 1 */
            for (unsigned long n = strtoul(val, NULL, 0); n-- && m->nlink < MAX_LINKERS; m->nlink++)
                m->link[m->nlink].img[0] = m->nlink;
        } else if (sect == 1 && !strncasecmp(key, "buf.", 4)) {
            m->G[strtoul(key + 4, NULL, 16) & 0xFFFF] = strtoul(val, NULL, 0);
        } else if (sect == 2 && !strcasecmp(key, "id")) {
            l->img[0] = strtoul(val, NULL, 0);
        } else if (sect == 2 && !strcasecmp(key, "model")) {
            l->img[44] = strtoul(val, NULL, 0);
        } else if (sect == 2 && !strcasecmp(key, "version")) {
            l->img[45] = strtoul(val, NULL, 0);
        } else if (sect == 2 && (key[0] == 'w' || key[0] == 'W') && key[1] >= '0' && key[1] <= '9') {
            int i = atoi(key + 1);
            if (i < 1 || i > 47) goto bad;
            l->img[i] = strtoul(val, NULL, 0);
        } else if (sect == 2 && !strncasecmp(key, "ch", 2) && (key[2] == '0' || key[2] == '1') && key[3] == '.') {
            struct channel *C = &l->ch[key[2] - '0'];
            const char *what = key + 4;
            int slot = !strcasecmp(what, "inled") ? 0 : !strcasecmp(what, "port") ? 1 :
                       !strcasecmp(what, "pd1") ? 5 : !strcasecmp(what, "pd2") ? 7 : -1;
            int n = nums(val, v, slot == 1 ? 4 : slot == 0 ? 1 : 2, 0);
            if (slot < 0) goto bad;
            for (int i = 0; i < n; i++) C->set[slot + i] = v[i];
        } else if (sect == 3 && !strcasecmp(key, "ch")) {
            c = &l->ch[strtoul(val, NULL, 0) & 1];
            c->present = 1;
        } else if (sect == 3 && c && !strcasecmp(key, "obj") && c->nobj < MAX_OBJS) {
            /* obj = IIII:SS ro|rw|rv "text" | hex bytes */
            struct obj *o = &c->obj[c->nobj];
            char *e;
            o->index = strtoul(val, &e, 16);
            if (*e != ':') goto bad;
            o->sub = strtoul(e + 1, &e, 16);
            e = trim(e);
            if (strncasecmp(e, "ro", 2) && strncasecmp(e, "rw", 2) && strncasecmp(e, "rv", 2)) goto bad;
            o->ro = (e[1] | 0x20) == 'o' ? 1 : (e[1] | 0x20) == 'v' ? 2 : 0;
            e = trim(e + 2);
            if (*e == '"') {
                char *q2 = strchr(e + 1, '"');
                o->len = q2 ? (size_t)(q2 - e - 1) : strlen(e + 1);
                if (o->len > OBJ_MAX) o->len = OBJ_MAX;
                memcpy(o->data, e + 1, o->len);
            } else {
                o->len = nums(e, v, OBJ_MAX, 16);
                for (int i = 0; i < o->len; i++) o->data[i] = v[i];
            }
            c->nobj++;
        } else if (sect == 3 && c && !strcasecmp(key, "event") && c->nev < MAX_EVENTS) {
            c->ev[c->nev++] = strtoul(val, NULL, 0);
        } else {
            goto bad;
        }
        continue;
bad:
        fprintf(stderr, "AWSTStandin: %s:%d: line ignored\n", path, lineno);
    }
    fclose(f);
    for (int i = 0; i < s->nmaster; i++) {              /* power-up: module ready, areas filled */
        s->X[s->m[i].start + 0x0B] = 1;
        read_all(&s->m[i]);
    }
}

/* ---- the one shared state ---- */

static struct sim *own_state;
static pthread_mutex_t own_mu = PTHREAD_MUTEX_INITIALIZER;
static char own_config[4096];          /* the config file read at start */

/* This file's own state, created (and the config loaded) on first use. Exported so that a copy of
 * this library loaded under another name can use the state of libAWSTEZSocketLibrary.so. */
__attribute__((visibility("default"))) void *AWSTStandin_State(void)
{
    pthread_mutex_lock(&own_mu);
    if (!own_state) {
        char path[4096];
        const char *env = getenv("AWST_STANDIN_CONFIG");
        Dl_info di;
        own_state = calloc(1, sizeof *own_state);
        pthread_mutex_init(&own_state->mu, NULL);
        if (env && *env) {
            snprintf(path, sizeof path, "%s", env);
        } else {
            char *slash;
            dladdr((void *)AWSTStandin_State, &di);
            snprintf(path, sizeof path, "%s", di.dli_fname ? di.dli_fname : "");
            slash = strrchr(path, '/');
            snprintf(slash ? slash + 1 : path, sizeof path - (slash ? slash + 1 - path : 0), "AWSTStandin.ini");
        }
        snprintf(own_config, sizeof own_config, "%s", path);
        load_config(own_state, path);
    }
    pthread_mutex_unlock(&own_mu);
    return own_state;
}

/* The state of libAWSTEZSocketLibrary.so in this library's folder (this file itself when it is
 * that file or a link to it), else this file's own. */
static struct sim *state(void)
{
    static struct sim *s;
    if (!s) {
        char path[4096], *slash;
        Dl_info di;
        void *h, *(*f)(void) = NULL;
        dladdr((void *)state, &di);
        snprintf(path, sizeof path, "%s", di.dli_fname ? di.dli_fname : "");
        slash = strrchr(path, '/');
        snprintf(slash ? slash + 1 : path, sizeof path - (slash ? slash + 1 - path : 0), "libAWSTEZSocketLibrary.so");
        if ((h = dlopen(path, RTLD_NOW | RTLD_LOCAL))) f = (void *(*)(void))dlsym(h, "AWSTStandin_State");
        s = f ? f() : AWSTStandin_State();
    }
    return s;
}

/* ---- device access ---- */

/* Device name: narrow = bytes, wide = UTF-16LE; len counts characters including trailing NULs. */
static int dev_name(const void *dev, uint32_t len, int wide, char *out, int size)
{
    int i;
    if (!dev) return -1;
    for (i = 0; i < (int)len && i < size - 1; i++) {
        unsigned ch = wide ? ((const uint16_t *)dev)[i] : ((const uint8_t *)dev)[i];
        if (!ch) break;
        if (ch > 0x7E) return -1;
        out[i] = ch;
    }
    out[i] = 0;
    return i ? 0 : -1;
}

/* Read (write = 0) or write points of a device. Read elements: 8 bytes wide, 4 bytes narrow;
 * write elements: 8 bytes. Buffer memory U<n hex>\G<m dec>: one word per point. Bits X/Y<hex>:
 * a read point is the 16 bits from addr + 16j; a write point sets bit addr + j from bit 0. */
static int access_dev(const void *dev, uint32_t len, void *data, uint32_t points, int wide, int write)
{
    struct sim *s = state();
    char name[64], *e;
    int ret = 0;

    if (dev_name(dev, len, wide, name, sizeof name) || !data || !points) return ERR_PARAM;
    pthread_mutex_lock(&s->mu);
    if (!s->open) {
        ret = ERR_NOT_OPEN;
    } else if (name[0] == 'U' || name[0] == 'u') {
        unsigned long n = strtoul(name + 1, &e, 16), g;
        struct master *m = NULL;
        for (int i = 0; i < s->nmaster; i++)
            if (s->m[i].start >> 4 == n) m = &s->m[i];
        char *digits = e + 2;
        if (e == name + 1 || e[0] != '\\' || (e[1] | 0x20) != 'g' || e[2] < '0' || e[2] > '9') {
            ret = ERR_PARAM;
        } else if (g = strtoul(digits, &e, 10), *e || g + points > 0x10000) {
            ret = ERR_PARAM;
        } else if (!m) {
            ret = write ? ERR_WRITE : ERR_READ;
        } else {
            for (uint32_t j = 0; j < points; j++) {
                if (write) m->G[g + j] = (uint16_t)((const int64_t *)data)[j];
                else if (wide) ((int64_t *)data)[j] = m->G[g + j];
                else ((int32_t *)data)[j] = m->G[g + j];
            }
        }
    } else if (name[0] == 'X' || name[0] == 'x' || name[0] == 'Y' || name[0] == 'y') {
        int isy = (name[0] | 0x20) == 'y';
        unsigned long a = strtoul(name + 1, &e, 16);
        uint8_t *mem = isy ? s->Y : s->X;
        if (e == name + 1 || *e || a + (write ? points : 16 * points) > BITS) {
            ret = ERR_PARAM;
        } else {
            for (uint32_t j = 0; j < points; j++) {
                if (write) {
                    int bit = ((const int64_t *)data)[j] & 1;
                    if (isy) set_y(s, a + j, bit);
                    else mem[a + j] = bit;
                } else {
                    uint16_t w = 0;
                    for (int b = 0; b < 16; b++) w |= mem[a + 16 * j + b] << b;
                    if (wide) ((int64_t *)data)[j] = w;
                    else ((int32_t *)data)[j] = w;
                }
            }
        }
    } else {
        ret = ERR_PARAM;
    }
    pthread_mutex_unlock(&s->mu);
    return ret;
}

/* Open block: int32 lStructSize first; len must equal it (136 bytes on 64-bit). */
static int do_open(const void *p, uint32_t len)
{
    struct sim *s = state();
    if (!p || len < 64 || *(const int32_t *)p != (int32_t)len) return ERR_PARAM;
    pthread_mutex_lock(&s->mu);
    s->open = 1;
    pthread_mutex_unlock(&s->mu);
    return 0;
}

static int do_close(void)
{
    struct sim *s = state();
    int ret;
    pthread_mutex_lock(&s->mu);
    ret = s->open ? 0 : ERR_NOT_OPEN;
    s->open = 0;
    pthread_mutex_unlock(&s->mu);
    return ret;
}

#define EXPORT __attribute__((visibility("default")))

/* For tests: replaces the simulated system by the one in the config file path (NULL or "": the
 * file read at start), as at power-up; an open connection stays open. */
EXPORT int AWSTStandin_Reload(const char *path)
{
    struct sim *s = state();
    pthread_mutex_lock(&s->mu);
    memset(&s->nmaster, 0, sizeof *s - offsetof(struct sim, nmaster));
    load_config(s, path && *path ? path : own_config);
    pthread_mutex_unlock(&s->mu);
    return 0;
}

EXPORT int AWST_Open(void *p, uint32_t len) { return do_open(p, len); }
EXPORT int AWST_OpenW(void *p, uint32_t len) { return do_open(p, len); }
EXPORT int AWST_Close(void) { return do_close(); }
EXPORT int AWST_CloseW(void) { return do_close(); }
EXPORT int AWST_Read(void *dev, uint32_t len, void *data, uint32_t points) { return access_dev(dev, len, data, points, 0, 0); }
EXPORT int AWST_ReadW(void *dev, uint32_t len, void *data, uint32_t points) { return access_dev(dev, len, data, points, 1, 0); }
EXPORT int AWST_Write(void *dev, uint32_t len, void *data, uint32_t points) { return access_dev(dev, len, data, points, 0, 1); }
EXPORT int AWST_WriteW(void *dev, uint32_t len, void *data, uint32_t points) { return access_dev(dev, len, data, points, 1, 1); }

/* Q-style listing. Request: int32 lDesignatedData (48), lStartUnitNumber, lReadSize, ...
 * io[k] = S >> 4, code[k] = 0xEB60 for a master unit; words past the last module are 0. */
EXPORT int AWST_GetSystemConstruction(uint16_t *io, uint16_t *code, void *req, uint32_t reqLen)
{
    struct sim *s = state();
    const int32_t *r = req;
    int ret = 0;
    pthread_mutex_lock(&s->mu);
    if (!s->open) ret = ERR_NOT_OPEN;
    else if (!io || !code || !r || reqLen < 12 || r[0] != 48 || r[1] < 0 || r[2] < 0 || r[2] > 64) ret = ERR_PARAM;
    else
        for (int k = 0; k < r[2]; k++) {
            int i = r[1] + k;
            io[k] = i < s->nmaster ? s->m[i].start >> 4 : 0;
            code[k] = i < s->nmaster ? 0xEB60 : 0;
        }
    pthread_mutex_unlock(&s->mu);
    return ret;
}

/* Q-style multi-CPU listing. Request: int32 lDesignatedData (2), start, size, ...
 * status[k] bits 15..14 = controlling CPU number - 1. */
EXPORT int AWST_GetSystemStatus(uint16_t *status, void *req, uint32_t reqLen)
{
    struct sim *s = state();
    const int32_t *r = req;
    int ret = 0;
    pthread_mutex_lock(&s->mu);
    if (!s->open) ret = ERR_NOT_OPEN;
    else if (!status || !r || reqLen < 12 || r[0] != 2 || r[1] < 0 || r[2] < 0 || r[2] > 64) ret = ERR_PARAM;
    else
        for (int k = 0; k < r[2]; k++) {
            int i = r[1] + k;
            status[k] = i < s->nmaster ? ((s->m[i].cpu - 1) & 3) << 14 : 0;
        }
    pthread_mutex_unlock(&s->mu);
    return ret;
}

/* R-style listing. Request: uint16 wSystemInformationNo, offset, size, option, option data[4].
 * Answer: 65 words, word 0 = number of entries, entries from word 1:
 * 563 = S >> 4, 818 = model code (0x7C05 master unit), 561 = bits 11..8 CPU number - 1. */
EXPORT int AWST_SystemInformationData(uint16_t *out, void *req, uint32_t reqLen)
{
    struct sim *s = state();
    const uint16_t *r = req;
    int ret = 0;
    pthread_mutex_lock(&s->mu);
    if (!s->open) ret = ERR_NOT_OPEN;
    else if (!out || !r || reqLen < 8 || (r[0] != 563 && r[0] != 818 && r[0] != 561)) ret = ERR_PARAM;
    else {
        memset(out, 0, 65 * sizeof *out);
        out[0] = s->nmaster;
        for (int i = 0; i < s->nmaster; i++)
            out[1 + i] = r[0] == 563 ? s->m[i].start >> 4 : r[0] == 818 ? 0x7C05 : ((s->m[i].cpu - 1) & 0xF) << 8;
    }
    pthread_mutex_unlock(&s->mu);
    return ret;
}
