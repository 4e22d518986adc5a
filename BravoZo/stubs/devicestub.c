/* Stand-in for the touch device and for the Windows APIs the program reaches it through
 * (hid.dll, setupapi.dll, kernel32.dll, user32.dll), for Linux/Mono where neither exists.
 * Built into libdevicestub.so beside BravoZo.exe; the dllmaps in BravoZo.exe.config,
 * RenleRel.dll.config and DALRETIX.dll.config point the DLL names here.
 * The simulated device is described by the text file named by BRAVOZO_DEVICE (see
 * device.example); without it the device is absent. Replies are built from that file and the
 * commands received; every report written is appended to the log file, firmware pages to the
 * image file. Strings from C# are UTF-16 (uint16_t); BOOL is int; handles are small integers. */
#define _POSIX_C_SOURCE 200809L
#include <errno.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

typedef struct { int h, gen, readable, n, head; unsigned char q[32][64]; int qlen[32]; } File;
typedef struct { int h, signaled, failed, count, pend; unsigned char *buf; int len; } Event;
typedef struct { int kind; File f; Event e; } Slot; /* kind 0 free, 1 file, 2 event */

static struct {
	char path[256], log[512], image[512], sep[32];
	int vid, pid, version, inlen, outlen, ready, flag, serial[3], firmware[4], platform, model[2];
	int mode, pen_status, pen_signal, tubes, chunk, signal, weak[64], nweak, weak_signal, interval;
	int ack, status, restart_ms, layout[59], nlayout;
} cfg;
static int loaded, gen, streaming, touching, restarted;
static double back_at;
static Slot slots[256];
static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t cv = PTHREAD_COND_INITIALIZER;

static double now_ms(void)
{
	struct timespec t;
	clock_gettime(CLOCK_MONOTONIC, &t);
	return t.tv_sec * 1000.0 + t.tv_nsec / 1e6;
}

static int present(void) { return loaded && now_ms() >= back_at; }

/* The current path: after a restart the device comes back with its firmware version in it. */
static void cur_path(char *out)
{
	const int *v = cfg.firmware;
	if (!restarted) { strcpy(out, cfg.path); return; }
	sprintf(out, "%s&", cfg.path);
	if (v[0]) sprintf(out + strlen(out), "%d", v[0]);
	sprintf(out + strlen(out), "%d%s%d%s%d", v[1], cfg.sep, v[2], cfg.sep, v[3]);
}

static void *producer(void *arg);

/* Reads the device file once it exists: `key = value` lines, lists of numbers, # comments. */
static void load(void)
{
	static const struct { const char *k; int *p; int max, *n; } keys[] = {
		{"vid", &cfg.vid, 1}, {"pid", &cfg.pid, 1}, {"version", &cfg.version, 1},
		{"input_length", &cfg.inlen, 1}, {"output_length", &cfg.outlen, 1},
		{"ready", &cfg.ready, 1}, {"flag", &cfg.flag, 1}, {"serial", cfg.serial, 3},
		{"firmware", cfg.firmware, 4}, {"platform", &cfg.platform, 1}, {"model", cfg.model, 2},
		{"mode", &cfg.mode, 1}, {"pen_status", &cfg.pen_status, 1},
		{"pen_signal", &cfg.pen_signal, 1}, {"tubes", &cfg.tubes, 1}, {"chunk", &cfg.chunk, 1},
		{"signal", &cfg.signal, 1}, {"weak", cfg.weak, 64, &cfg.nweak},
		{"weak_signal", &cfg.weak_signal, 1}, {"interval_ms", &cfg.interval, 1},
		{"upgrade_ack", &cfg.ack, 1}, {"upgrade_status", &cfg.status, 1},
		{"restart_ms", &cfg.restart_ms, 1}, {"layout", cfg.layout, 59, &cfg.nlayout}};
	char line[1024], *k, *v, *e;
	const char *name = getenv("BRAVOZO_DEVICE");
	FILE *f = name ? fopen(name, "r") : NULL;
	pthread_t t;
	if (loaded || !f) return;
	cfg.inlen = cfg.outlen = 64;
	cfg.chunk = 59;
	cfg.interval = 100;
	strcpy(cfg.sep, ".");
	while (fgets(line, sizeof line, f)) {
		for (e = line; *e && !(*e == '#' && (e == line || e[-1] == ' ' || e[-1] == '\t')); e++) ;
		*e = 0; /* a comment starts a line or follows a blank: paths hold '#' */
		if (!(v = strchr(line, '='))) continue;
		*v++ = 0;
		k = strtok(line, " \t");
		v += strspn(v, " \t");
		v[strcspn(v, "\r\n")] = 0;
		for (e = v + strlen(v); e > v && (e[-1] == ' ' || e[-1] == '\t'); ) *--e = 0;
		if (!k) continue;
		if (!strcmp(k, "path")) snprintf(cfg.path, sizeof cfg.path, "%s", v);
		else if (!strcmp(k, "log")) snprintf(cfg.log, sizeof cfg.log, "%s", v);
		else if (!strcmp(k, "image")) snprintf(cfg.image, sizeof cfg.image, "%s", v);
		else if (!strcmp(k, "version_sep")) snprintf(cfg.sep, sizeof cfg.sep, "%s", v);
		else for (size_t i = 0; i < sizeof keys / sizeof keys[0]; i++) {
			if (strcmp(k, keys[i].k)) continue;
			int n = 0;
			for (char *s = v; n < keys[i].max && *s; n++) {
				keys[i].p[n] = (int)strtol(s, &e, 0);
				if (e == s) break;
				s = e + strspn(e, " \t,");
			}
			if (keys[i].n) *keys[i].n = n;
		}
	}
	fclose(f);
	loaded = 1;
	pthread_create(&t, NULL, producer, NULL);
	pthread_detach(t);
}

static int slot_new(int kind)
{
	for (int i = 1; i < 256; i++)
		if (!slots[i].kind) { memset(&slots[i], 0, sizeof slots[i]); slots[i].kind = kind; return i; }
	return -1;
}

static Slot *slot_get(intptr_t h, int kind)
{
	return h > 0 && h < 256 && slots[h].kind == kind ? &slots[h] : NULL;
}

/* Queues one input report (bytes after the report ID 6) on every open readable handle. */
static void send_report(const unsigned char *b, int n)
{
	for (int i = 1; i < 256; i++) {
		File *f = &slots[i].f;
		if (slots[i].kind != 1 || !f->readable || f->gen != gen) continue;
		if (f->n == 32) { f->head = (f->head + 1) % 32; f->n--; }
		int at = (f->head + f->n++) % 32;
		memset(f->q[at], 0, 64);
		f->q[at][0] = 6;
		memcpy(f->q[at] + 1, b, n < 63 ? n : 63);
		f->qlen[at] = cfg.inlen < 64 ? cfg.inlen : 64;
	}
	pthread_cond_broadcast(&cv);
}

#define REPLY(...) do { unsigned char r_[] = {__VA_ARGS__}; send_report(r_, sizeof r_); } while (0)

/* One frame of tube signals every interval while streaming; pen signal while touch is active. */
static void *producer(void *arg)
{
	unsigned char r[63], frame[4096];
	(void)arg;
	for (;;) {
		struct timespec d = {cfg.interval / 1000, cfg.interval % 1000 * 1000000L};
		nanosleep(&d, NULL);
		pthread_mutex_lock(&mu);
		if (present() && streaming) {
			int t = cfg.tubes < 4096 ? cfg.tubes : 4096, c = cfg.chunk < 59 ? cfg.chunk : 59;
			memset(frame, cfg.signal, t);
			for (int i = 0; i < cfg.nweak; i++)
				if (cfg.weak[i] >= 0 && cfg.weak[i] < t) frame[cfg.weak[i]] = cfg.weak_signal;
			for (int seq = 0; c > 0 && seq * c < t; seq++) {
				int n = t - seq * c < c ? t - seq * c : c;
				r[0] = 0x1B; r[1] = 0; r[2] = seq; r[3] = n;
				memcpy(r + 4, frame + seq * c, n);
				send_report(r, 4 + n);
			}
		}
		if (present() && touching) REPLY(0x1F, cfg.pen_signal);
		pthread_mutex_unlock(&mu);
	}
	return NULL;
}

/* The device's answer to one output report b[0..n). */
static void command(const unsigned char *b, int n)
{
	FILE *f;
	if (cfg.log[0] && (f = fopen(cfg.log, "a"))) {
		for (int i = 0; i < n; i++) fprintf(f, i ? " %02X" : "%02X", b[i]);
		fputc('\n', f);
		fclose(f);
	}
	switch (b[1]) {
	case 0x1B: streaming = 1; break;
	case 0x1C: streaming = 0; break;
	case 0x21: REPLY(0x21, cfg.ready); break;
	case 0x22: REPLY(0x22, cfg.flag == 0 || cfg.flag == 1, 0xA1, 0x11, cfg.flag == 1 ? 0x11 : 0x10); break;
	case 0x23: REPLY(0x23, cfg.serial[0], cfg.serial[1], cfg.serial[2]); break;
	case 0x24: REPLY(0x24, cfg.pen_status); break;
	case 0x1F: touching = 1; REPLY(0x1F, 1); break;
	case 0x20: touching = 0; REPLY(0x20, 1); break;
	case 0xAE: REPLY(0xAE, cfg.mode); break;
	case 0xFE: cfg.mode = b[2]; break;
	case 0xE9: /* version, then the chip platform and model reports that follow it */
		REPLY(0xE9, 0, 0, 0, 0, 0, cfg.firmware[0], cfg.firmware[1], cfg.firmware[2], cfg.firmware[3], 0);
		REPLY(0xAB, cfg.platform);
		REPLY(0xAC, cfg.model[0], cfg.model[1]);
		break;
	case 0x18: {
		unsigned char r[63] = {0x18};
		for (int i = 0; i < cfg.nlayout; i++) r[1 + i] = cfg.layout[i];
		send_report(r, 1 + cfg.nlayout);
		REPLY(0xAB, cfg.platform); /* the unsolicited chip platform and model follow the connect */
		REPLY(0xAC, cfg.model[0], cfg.model[1]);
		break;
	}
	case 0xE6: REPLY(0xE6, cfg.status); break;
	case 0xE4: case 0xE7: /* page p = b5 + 256 b6, 56 bytes from b7 */
		if (cfg.image[0] && n >= 63 && (f = fopen(cfg.image, b[5] || b[6] ? "r+b" : "wb"))) {
			fseek(f, (b[5] + 256L * b[6]) * 56, SEEK_SET);
			fwrite(b + 7, 1, 56, f);
			fclose(f);
		}
		/* fall through */
	case 0xE1: case 0xE2: case 0xE5:
		if (cfg.ack) send_report(b + 1, n - 1);
		break;
	case 0xE0: /* restart: old handles die, the device is away for restart_ms */
		gen++;
		streaming = touching = 0;
		restarted = 1;
		back_at = now_ms() + cfg.restart_ms;
		break;
	}
}

/* ---- hid.dll ---- */
typedef struct { uint32_t a; uint16_t b, c; uint8_t d[8]; } GUID;

void HidD_GetHidGuid(GUID *g)
{
	GUID hid = {0x4D1E55B2, 0xF16F, 0x11CF, {0x88, 0xCB, 0x00, 0x11, 0x11, 0x00, 0x00, 0x30}};
	*g = hid;
}

int HidD_GetPreparsedData(intptr_t h, void **pp) { (void)h; *pp = &cfg; return 1; }
int HidD_FreePreparsedData(void *pp) { (void)pp; return 1; }

int HidP_GetCaps(void *pp, int16_t *caps)
{
	(void)pp;
	memset(caps, 0, 64);
	caps[2] = cfg.inlen;
	caps[3] = cfg.outlen;
	return 0x110000;
}

int HidD_GetAttributes(intptr_t h, uint16_t *a)
{
	(void)h;
	a[2] = cfg.vid; a[3] = cfg.pid; a[4] = cfg.version;
	return 1;
}

/* ---- setupapi.dll ---- */
intptr_t SetupDiGetClassDevs(void *g, void *e, void *w, int flags)
{
	(void)g; (void)e; (void)w; (void)flags;
	pthread_mutex_lock(&mu);
	load();
	pthread_mutex_unlock(&mu);
	return 1;
}

int SetupDiEnumDeviceInfo(intptr_t set, int i, void *d) { (void)set; (void)d; return i == 0 && present(); }
int SetupDiEnumDeviceInterfaces(intptr_t set, void *d, void *g, int i, void *id) { (void)set; (void)d; (void)g; (void)id; return i == 0 && present(); }
int SetupDiDestroyDeviceInfoList(intptr_t set) { (void)set; return 1; }

int SetupDiGetDeviceInterfaceDetail(intptr_t set, void *id, unsigned char *detail, int size, int *required, void *d)
{
	char p[512];
	(void)set; (void)id; (void)size; (void)d;
	cur_path(p);
	if (!detail) { *required = 4 + 2 * (int)(strlen(p) + 1); errno = 122; return 0; }
	uint16_t *w = (uint16_t *)(detail + 4);
	int i = 0;
	for (; p[i] && i < 255; i++) w[i] = (unsigned char)p[i];
	w[i] = 0;
	return 1;
}

/* ---- kernel32.dll ---- */
intptr_t CreateFile(const uint16_t *name, uint32_t access, int share, void *sa, int disp, int flags, void *t)
{
	char p[512];
	int i = 0, h = -1;
	(void)share; (void)sa; (void)disp; (void)flags; (void)t;
	pthread_mutex_lock(&mu);
	load();
	cur_path(p);
	while (p[i] && name[i] == (unsigned char)p[i]) i++;
	if (present() && !p[i] && !name[i] && (h = slot_new(1)) > 0) {
		slots[h].f.gen = gen;
		slots[h].f.readable = (access & 0x80000000u) != 0;
	} else errno = 2;
	pthread_mutex_unlock(&mu);
	return h;
}

intptr_t CreateEvent(void *sa, int manual, int initial, const uint16_t *name)
{
	(void)sa; (void)manual; (void)name;
	pthread_mutex_lock(&mu);
	int h = slot_new(2);
	if (h > 0) slots[h].e.signaled = initial;
	pthread_mutex_unlock(&mu);
	return h > 0 ? h : 0;
}

int CloseHandle(intptr_t h)
{
	pthread_mutex_lock(&mu);
	int ok = slot_get(h, 1) || slot_get(h, 2);
	if (ok) slots[h].kind = 0;
	pthread_mutex_unlock(&mu);
	return ok;
}

/* Overlapped: the event handle sits at offset 24 of the OVERLAPPED structure. */
static Event *ov_event(void *ov) { Slot *s = slot_get(*(intptr_t *)((char *)ov + 24), 2); return s ? &s->e : NULL; }

int WriteFile(intptr_t h, const unsigned char *b, uint32_t n, uint32_t *written, void *ov)
{
	pthread_mutex_lock(&mu);
	Slot *s = slot_get(h, 1);
	Event *e = ov_event(ov);
	int ok = s && s->f.gen == gen && present();
	if (ok) command(b, (int)n);
	if (written) *written = ok ? n : 0;
	if (e && s) { e->signaled = ok; e->failed = !ok; e->count = ok ? (int)n : 0; } /* no handle: event untouched */
	pthread_cond_broadcast(&cv);
	pthread_mutex_unlock(&mu);
	return ok;
}

static int take(File *f, unsigned char *buf, int len)
{
	int n = f->qlen[f->head] < len ? f->qlen[f->head] : len;
	memcpy(buf, f->q[f->head], n);
	f->head = (f->head + 1) % 32;
	f->n--;
	return n;
}

int ReadFile(intptr_t h, unsigned char *buf, uint32_t len, uint32_t *got, void *ov)
{
	pthread_mutex_lock(&mu);
	Slot *s = slot_get(h, 1);
	Event *e = ov_event(ov);
	int ok = 0;
	if (got) *got = 0;
	if (s && e && s->f.n) {
		e->count = take(&s->f, buf, (int)len);
		if (got) *got = e->count;
		e->signaled = ok = 1;
	} else if (s && s->f.gen != gen) { /* the device is gone: fails at once, nothing pends */
		if (e) e->signaled = 0;
		errno = 1167;
	} else if (e) {
		e->signaled = e->count = 0;
		e->failed = !s;
		e->pend = (int)h; e->buf = buf; e->len = (int)len;
		errno = 997;
	}
	pthread_mutex_unlock(&mu);
	return ok;
}

/* A pending read is completed here, on the caller's thread, never after a timeout or cancel. */
uint32_t WaitForSingleObject(intptr_t h, int ms)
{
	double end = now_ms() + ms;
	uint32_t r = 258;
	pthread_mutex_lock(&mu);
	for (Slot *s; (s = slot_get(h, 2)); ) {
		Event *e = &s->e;
		Slot *f = e->pend ? slot_get(e->pend, 1) : NULL;
		if (e->failed || (e->pend && (!f || f->f.gen != gen))) { r = 0xFFFFFFFFu; break; }
		if (f && f->f.n) { e->count = take(&f->f, e->buf, e->len); e->pend = 0; e->signaled = 1; }
		if (e->signaled) { e->signaled = 0; r = 0; break; }
		if (ms >= 0 && now_ms() >= end) break;
		struct timespec t;
		clock_gettime(CLOCK_REALTIME, &t);
		t.tv_nsec += 20 * 1000000L;
		if (t.tv_nsec >= 1000000000L) { t.tv_sec++; t.tv_nsec -= 1000000000L; }
		pthread_cond_timedwait(&cv, &mu, &t);
	}
	pthread_mutex_unlock(&mu);
	return r;
}

int GetOverlappedResult(intptr_t h, void *ov, uint32_t *n, int wait)
{
	(void)h; (void)wait;
	pthread_mutex_lock(&mu);
	Event *e = ov_event(ov);
	*n = e ? (uint32_t)e->count : 0;
	pthread_mutex_unlock(&mu);
	return e && e->count > 0; /* nothing transferred: the operation failed or never started */
}

int CancelIoEx(intptr_t h, void *ov)
{
	(void)h;
	pthread_mutex_lock(&mu);
	Event *e = ov_event(ov);
	if (e) e->pend = 0;
	pthread_mutex_unlock(&mu);
	return e != NULL;
}

uint32_t GetTickCount(void) { return (uint32_t)(uint64_t)now_ms(); }

/* ---- user32.dll: window calls Mono's WinForms has no use for ---- */
int ReleaseCapture(void) { return 1; }
intptr_t SendMessage(void *w, int m, intptr_t wp, intptr_t lp) { (void)w; (void)m; (void)wp; (void)lp; return 0; }
intptr_t SendMessageA(void *w, int m, intptr_t wp, intptr_t lp) { return SendMessage(w, m, wp, lp); }
intptr_t SendMessageW(void *w, int m, intptr_t wp, intptr_t lp) { return SendMessage(w, m, wp, lp); }
int GetWindowLong(void *w, int i) { (void)w; (void)i; return 0; }
int SetWindowLong(void *w, int i, int v) { (void)w; (void)i; (void)v; return 0; }
