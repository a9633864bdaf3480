/* Stands in for ediction.dll, the CJK dictionary and code lookup that Connex calls through
 * DllImport("ediction.dll") in AppDesktop.cs: GetCharacters (CJK entry toolbar, UTF-16 strings)
 * and DoDictionary (Tools > CJKE Dictionary). Built as libediction.so, which Mono finds next to
 * Connex.exe. Its data is ediction.tbl beside the library: the EACC/Unicode pairs of ORGveltarix's
 * ORG.veltarix.LocalCharConverter.EaccTables, written by gentable.cs.
 * A code is hexadecimal: six digits are an EACC code (all characters the table gives for it),
 * four or five digits (or U+...) a Unicode code point, more digits no character. Other input is a reading: the characters of
 * the table whose Unihan reading (Debian's unicode-data: kMandarin pinyin without tone marks,
 * kJapaneseOn/kJapaneseKun, kCangjie codes) it is; without that package readings find nothing.
 * Unihan has no Wade-Giles or McCune-Reischauer readings, so those romanisations find nothing.
 * DoDictionary shows a plain Athena (Xaw) window over the same lookup; the record font name is not
 * an X font name, so the window shows UTF-8 text in X's fixed font set (C.UTF-8 while it is open). */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <locale.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>
#include <bzlib.h>
#include <X11/Intrinsic.h>
#include <X11/StringDefs.h>
#include <X11/Shell.h>
#include <X11/Xaw/Form.h>
#include <X11/Xaw/Label.h>
#include <X11/Xaw/Command.h>
#include <X11/Xaw/AsciiText.h>
#include <X11/Xaw/Text.h>

#define MAX_OUT 9998

static uint32_t *eacc, *uni;
static int count = -1;
static unsigned char known[0x110000 / 8];

typedef struct {
	char key[24];
	uint32_t u;
} Reading;

static Reading *readings;
static int reading_count = -1, reading_cap;

/* Loads ediction.tbl from the library's own folder (once). */
static void load(void)
{
	Dl_info info;
	char path[4096], *slash;
	FILE *f;
	unsigned int e, u;
	int cap = 0;
	if (count >= 0)
		return;
	count = 0;
	if (!dladdr((void *)load, &info) || !info.dli_fname)
		return;
	snprintf(path, sizeof path - 16, "%s", info.dli_fname);
	slash = strrchr(path, '/');
	strcpy(slash ? slash + 1 : path, "ediction.tbl");
	f = fopen(path, "r");
	while (f && fscanf(f, "%x %x", &e, &u) == 2) {
		if (count == cap) {
			cap = cap ? cap * 2 : 16384;
			eacc = realloc(eacc, cap * sizeof *eacc);
			uni = realloc(uni, cap * sizeof *uni);
		}
		eacc[count] = e;
		uni[count++] = u;
		if (u < 0x110000)
			known[u / 8] |= (unsigned char)(1 << (u % 8));
	}
	if (f)
		fclose(f);
}

/* A reading in upper-case ASCII: pinyin tone marks dropped (u with diaeresis as U). */
static void fold(const char *in, char *out, size_t size)
{
	static const char *marked[] = { "A\u0101\u00e1\u01ce\u00e0", "E\u0113\u00e9\u011b\u00e8\u00ea\u1ebf\u1ec1", "I\u012b\u00ed\u01d0\u00ec",
		"O\u014d\u00f3\u01d2\u00f2", "U\u016b\u00fa\u01d4\u00f9\u00fc\u01d6\u01d8\u01da\u01dc", "M\u1e3f", "N\u0144\u0148\u01f9", NULL };
	size_t n = 0;
	while (*in && n + 1 < size) {
		unsigned char c = (unsigned char)*in;
		if (c < 0x80) {
			if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z'))
				out[n++] = (char)(c & ~0x20);
			in++;
		}
		else {
			int len = c >= 0xF0 ? 4 : c >= 0xE0 ? 3 : 2, i;
			for (i = 0; marked[i]; i++) {
				const char *m;
				for (m = marked[i] + 1; *m; m += ((unsigned char)*m >= 0xE0 ? 3 : 2))
					if (strncmp(m, in, (size_t)len) == 0)
						break;
				if (*m) {
					out[n++] = marked[i][0];
					break;
				}
			}
			for (i = 0; i < len && *in; i++)
				in++;
		}
	}
	out[n] = 0;
}

/* Adds the readings of one Unihan line ("U+4E2D<TAB>kMandarin<TAB>zhong") for a character of the table. */
static void add_line(char *line)
{
	static const char *fields[] = { "kMandarin", "kJapaneseOn", "kJapaneseKun", "kCangjie", NULL };
	char *field, *value, *word, *save;
	unsigned int u;
	int i;
	if (sscanf(line, "U+%x", &u) != 1 || u >= 0x110000 || !(known[u / 8] & (1 << (u % 8))))
		return;
	if (!(field = strchr(line, '\t')) || !(value = strchr(field + 1, '\t')))
		return;
	*value++ = 0;
	for (i = 0; fields[i] && strcmp(field + 1, fields[i]) != 0; i++)
		;
	if (!fields[i])
		return;
	for (word = strtok_r(value, " ", &save); word; word = strtok_r(NULL, " ", &save)) {
		if (reading_count == reading_cap) {
			reading_cap = reading_cap ? reading_cap * 2 : 65536;
			readings = realloc(readings, reading_cap * sizeof *readings);
		}
		fold(word, readings[reading_count].key, sizeof readings[reading_count].key);
		readings[reading_count++].u = u;
	}
}

/* Loads the readings from Debian's unicode-data (bzip2 text files), once. */
static void load_readings(void)
{
	static const char *files[] = { "/usr/share/unicode/Unihan_Readings.txt.bz2", "/usr/share/unicode/Unihan_DictionaryLikeData.txt.bz2", NULL };
	int i;
	if (reading_count >= 0)
		return;
	reading_count = 0;
	for (i = 0; files[i]; i++) {
		FILE *f = fopen(files[i], "rb");
		int err = BZ_OK, have = 0, got;
		char buf[65536 + 1];
		BZFILE *bz = f ? BZ2_bzReadOpen(&err, f, 0, 0, NULL, 0) : NULL;
		while (bz && err == BZ_OK && (got = BZ2_bzRead(&err, bz, buf + have, 65536 - have)) >= 0) {
			char *line = buf, *nl;
			have += got;
			buf[have] = 0;
			while ((nl = strchr(line, '\n')) != NULL) {
				*nl = 0;
				add_line(line);
				line = nl + 1;
			}
			have -= (int)(line - buf);
			memmove(buf, line, (size_t)have);
			if (err != BZ_OK || have >= 65536)
				break;
		}
		if (bz)
			BZ2_bzReadClose(&err, bz);
		if (f)
			fclose(f);
	}
}

static int compare_u32(const void *a, const void *b)
{
	uint32_t x = *(const uint32_t *)a, y = *(const uint32_t *)b;
	return x < y ? -1 : x > y;
}

/* Characters whose reading is the (upper-case) input, in code point order, each once. */
static int lookup_reading(const char *code, uint32_t *out, int max)
{
	char key[24];
	int i, n = 0, m = 0;
	fold(code, key, sizeof key);
	if (!key[0])
		return 0;
	load_readings();
	for (i = 0; i < reading_count && n < max; i++)
		if (strcmp(readings[i].key, key) == 0)
			out[n++] = readings[i].u;
	qsort(out, (size_t)n, sizeof *out, compare_u32);
	for (i = 0; i < n; i++)
		if (m == 0 || out[m - 1] != out[i])
			out[m++] = out[i];
	return m;
}

/* Parses the code (ASCII hex, optional "U+", spaces ignored): returns its digit count, or 0. */
static int parse_code(const char *in, uint32_t *value)
{
	int digits = 0;
	*value = 0;
	while (*in == ' ')
		in++;
	if ((in[0] == 'U' || in[0] == 'u') && in[1] == '+')
		in += 2;
	for (; *in; in++) {
		int d;
		if (*in == ' ')
			continue;
		if (*in >= '0' && *in <= '9')
			d = *in - '0';
		else if (*in >= 'A' && *in <= 'F')
			d = *in - 'A' + 10;
		else if (*in >= 'a' && *in <= 'f')
			d = *in - 'a' + 10;
		else
			return 0;
		if (++digits > 6)
			continue;	/* counted only: a code of more digits is no code */
		*value = *value * 16 + (uint32_t)d;
	}
	return digits;
}

/* Candidate code points of a code into out (at most max); returns how many. */
static int lookup(const char *code, uint32_t *out, int max)
{
	uint32_t value;
	int digits = parse_code(code, &value), n = 0, lo = 0, hi;
	load();
	if (digits == 6) {
		hi = count;
		while (lo < hi) {
			int mid = (lo + hi) / 2;
			if (eacc[mid] < value)
				lo = mid + 1;
			else
				hi = mid;
		}
		for (; lo < count && eacc[lo] == value && n < max; lo++)
			out[n++] = uni[lo];
	}
	if (n == 0 && digits >= 4 && digits <= 6 && value > 0 && value <= 0x10FFFF && (value < 0xD800 || value > 0xDFFF) && max > 0)
		out[n++] = value;
	if (n == 0 && digits < 4)
		n = lookup_reading(code, out, max);
	return n;
}

/* The EACC code of a code point, or 0. */
static uint32_t eacc_of(uint32_t u)
{
	int i;
	for (i = 0; i < count; i++)
		if (uni[i] == u)
			return eacc[i];
	return 0;
}

int GetCharacters(uint16_t *szOutputCharacters, const uint16_t *sInputCode)
{
	char code[64];
	uint32_t found[MAX_OUT];
	int i, n, len = 0;
	for (i = 0; sInputCode && sInputCode[i] && i < (int)sizeof code - 1; i++)
		code[i] = sInputCode[i] < 128 ? (char)sInputCode[i] : '?';
	code[i] = 0;
	n = lookup(code, found, MAX_OUT);
	for (i = 0; i < n; i++) {
		uint32_t u = found[i];
		if (u >= 0x10000 && len + 2 <= MAX_OUT) {
			szOutputCharacters[len++] = (uint16_t)(0xD800 + ((u - 0x10000) >> 10));
			szOutputCharacters[len++] = (uint16_t)(0xDC00 + ((u - 0x10000) & 0x3FF));
		}
		else if (u < 0x10000 && len + 1 <= MAX_OUT)
			szOutputCharacters[len++] = (uint16_t)u;
	}
	szOutputCharacters[len] = 0;
	return n;
}

/* ---- the dictionary window ---- */

static Widget input_text, result_text;
static int window_open;

static void put_utf8(char **p, uint32_t u)
{
	unsigned char *s = (unsigned char *)*p;
	if (u < 0x80)
		*s++ = (unsigned char)u;
	else if (u < 0x800) {
		*s++ = (unsigned char)(0xC0 | (u >> 6));
		*s++ = (unsigned char)(0x80 | (u & 0x3F));
	}
	else if (u < 0x10000) {
		*s++ = (unsigned char)(0xE0 | (u >> 12));
		*s++ = (unsigned char)(0x80 | ((u >> 6) & 0x3F));
		*s++ = (unsigned char)(0x80 | (u & 0x3F));
	}
	else {
		*s++ = (unsigned char)(0xF0 | (u >> 18));
		*s++ = (unsigned char)(0x80 | ((u >> 12) & 0x3F));
		*s++ = (unsigned char)(0x80 | ((u >> 6) & 0x3F));
		*s++ = (unsigned char)(0x80 | (u & 0x3F));
	}
	*p = (char *)s;
}

static void do_lookup(void)
{
	static char result[64 * 256];
	uint32_t found[256];
	String code = NULL;
	char *p = result;
	int i, n;
	XtVaGetValues(input_text, XtNstring, &code, NULL);
	n = lookup(code ? code : "", found, 256);
	*p = 0;
	for (i = 0; i < n; i++) {
		uint32_t e = eacc_of(found[i]);
		put_utf8(&p, found[i]);
		p += sprintf(p, "  U+%04X", (unsigned)found[i]);
		p += e ? sprintf(p, "  EACC %06X\n", (unsigned)e) : sprintf(p, "\n");
	}
	if (n == 0)
		strcpy(result, "No characters for this code.");
	XtVaSetValues(result_text, XtNstring, result, NULL);
}

static void on_lookup(Widget w, XtPointer client, XtPointer call)
{
	(void)w; (void)client; (void)call;
	do_lookup();
}

static void lookup_action(Widget w, XEvent *ev, String *params, Cardinal *n)
{
	(void)w; (void)ev; (void)params; (void)n;
	do_lookup();
}

static void on_close(Widget w, XtPointer client, XtPointer call)
{
	(void)w; (void)client; (void)call;
	window_open = 0;
}

/* Escape in the code field closes, as the Close button does. */
static void close_action(Widget w, XEvent *ev, String *params, Cardinal *n)
{
	(void)w; (void)ev; (void)params; (void)n;
	window_open = 0;
}

/* The multibyte (international) text source of Debian's libXaw does not move in its scans, so the code field's own
 * deleting and moving keys (BackSpace, Delete, arrows, Home/End, the Ctrl keys) do nothing: these do the same at
 * explicit positions (the code is ASCII, a position is a byte): b(ack), d(elete), k(ill to end), l(eft), r(ight), h(ome), e(nd). */
static void edit_action(Widget w, XEvent *ev, String *params, Cardinal *n)
{
	XawTextBlock none = { 0, 0, "", FMT8BIT };
	String s = NULL;
	XawTextPosition pos = XawTextGetInsertionPoint(w), len, from, to;
	char op = *n > 0 ? params[0][0] : 0;
	(void)ev;
	XtVaGetValues(w, XtNstring, &s, NULL);
	len = s ? (XawTextPosition)strlen(s) : 0;
	from = op == 'b' ? pos - 1 : pos;
	to = op == 'd' ? pos + 1 : op == 'k' ? len : pos;
	if (from >= 0 && to <= len && from < to)
		XawTextReplace(w, from, to, &none);
	else if (op == 'l' || op == 'r' || op == 'h' || op == 'e')
		XawTextSetInsertionPoint(w, op == 'h' ? 0 : op == 'e' ? len : op == 'l' ? (pos > 0 ? pos - 1 : 0) : (pos < len ? pos + 1 : len));
}

int DoDictionary(const char *sFontName, const char *sHelpPath)
{
	static int toolkit_ready;
	static XtActionsRec actions[] = { { "lookup", lookup_action }, { "close", close_action }, { "edit", edit_action } };
	/* One connection for the process: Xt keeps Xaw's converted text cursor (XtCacheAll, keyed by the Screen pointer)
	 * after its display closes, so a new display whose Screen reused that address got a dead cursor (BadCursor, no text widgets). */
	static XtAppContext app;
	static Display *dpy;
	Widget top, form, label, look, close_button;
	static String fallback[] = { "*international: True", "*fontSet: -*-fixed-medium-r-normal--18-*-*-*-*-*-*-*,*", NULL };
	char *old_locale = strdup(setlocale(LC_CTYPE, NULL));
	int argc = 0;
	Atom wm_delete;
	(void)sFontName; (void)sHelpPath;
	setlocale(LC_CTYPE, "C.UTF-8");
	if (!toolkit_ready) {
		XtToolkitInitialize();
		toolkit_ready = 1;
	}
	if (!dpy) {
		app = XtCreateApplicationContext();
		XtAppAddActions(app, actions, 3);
		XtAppSetFallbackResources(app, fallback);
		dpy = XtOpenDisplay(app, NULL, "ediction", "Ediction", NULL, 0, &argc, NULL);
	}
	if (!dpy) {
		XtDestroyApplicationContext(app);
		setlocale(LC_CTYPE, old_locale);
		free(old_locale);
		return 0;
	}
	top = XtVaAppCreateShell("ediction", "Ediction", topLevelShellWidgetClass, dpy, XtNtitle, "CJK Dictionary", NULL);
	form = XtVaCreateManagedWidget("form", formWidgetClass, top, NULL);
	label = XtVaCreateManagedWidget("label", labelWidgetClass, form, XtNlabel, "Code (EACC or Unicode hex; Return, Esc)", XtNborderWidth, 0, NULL);
	input_text = XtVaCreateManagedWidget("code", asciiTextWidgetClass, form, XtNeditType, XawtextEdit,
		XtNwidth, 160, XtNfromHoriz, label, NULL);
	XtOverrideTranslations(input_text, XtParseTranslationTable("<Key>Return: lookup()\n<Key>Escape: close()\n"
		"<Key>BackSpace: edit(b)\nCtrl<Key>h: edit(b)\n<Key>Delete: edit(d)\nCtrl<Key>d: edit(d)\nCtrl<Key>k: edit(k)\n"
		"<Key>Left: edit(l)\nCtrl<Key>b: edit(l)\n<Key>Right: edit(r)\nCtrl<Key>f: edit(r)\n"
		"<Key>Home: edit(h)\nCtrl<Key>a: edit(h)\n<Key>End: edit(e)\nCtrl<Key>e: edit(e)"));
	look = XtVaCreateManagedWidget("Look up", commandWidgetClass, form, XtNfromHoriz, input_text, NULL);
	result_text = XtVaCreateManagedWidget("result", asciiTextWidgetClass, form,
		XtNeditType, XawtextRead, XtNwidth, 440, XtNheight, 260, XtNfromVert, label,
		XtNscrollVertical, XawtextScrollWhenNeeded, NULL);
	close_button = XtVaCreateManagedWidget("Close", commandWidgetClass, form, XtNfromVert, result_text, NULL);
	XtAddCallback(look, XtNcallback, on_lookup, NULL);
	XtAddCallback(close_button, XtNcallback, on_close, NULL);
	XtRealizeWidget(top);
	/* The title bar's close asks (WM_DELETE_WINDOW) rather than letting the window manager cut the kept connection. */
	XtOverrideTranslations(top, XtParseTranslationTable("<Message>WM_PROTOCOLS: close()"));
	wm_delete = XInternAtom(dpy, "WM_DELETE_WINDOW", False);
	XSetWMProtocols(dpy, XtWindow(top), &wm_delete, 1);
	window_open = 1;
	while (window_open) {
		XEvent ev;
		XtAppNextEvent(app, &ev);
		XtDispatchEvent(&ev);
	}
	XtDestroyWidget(top);
	XFlush(dpy);
	setlocale(LC_CTYPE, old_locale);
	free(old_locale);
	return 1;
}
