/* Stands in for ediction.dll, the CJK dictionary and code lookup that 004_Connex calls through
 * DllImport("ediction.dll") in AppDesktop.cs: GetCharacters (CJK entry toolbar, UTF-16 strings)
 * and DoDictionary (Tools > CJKE Dictionary). Built as libediction.so, which Mono finds next to
 * Connex.exe. Its data is ediction.tbl beside the library: the EACC/Unicode pairs of 003's
 * ORG.veltarix.LocalCharConverter.EaccTables, written by gentable.cs.
 * A code is hexadecimal: six digits are an EACC code (all characters the table gives for it),
 * four or five digits (or U+...) a Unicode code point. Romanised readings are not looked up: no
 * served data package gives them in the input methods' romanisations, so such input finds nothing.
 * DoDictionary shows a plain Athena (Xaw) window over the same lookup; the record font name is not
 * an X font name, so the window shows UTF-8 text in X's fixed font set (C.UTF-8 while it is open). */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <locale.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>
#include <X11/Intrinsic.h>
#include <X11/StringDefs.h>
#include <X11/Shell.h>
#include <X11/Xaw/Form.h>
#include <X11/Xaw/Label.h>
#include <X11/Xaw/Command.h>
#include <X11/Xaw/AsciiText.h>

#define MAX_OUT 9998

static uint32_t *eacc, *uni;
static int count = -1;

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
	}
	if (f)
		fclose(f);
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
			return 0;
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
	if (n == 0 && digits >= 4 && value > 0 && value <= 0x10FFFF && (value < 0xD800 || value > 0xDFFF) && max > 0)
		out[n++] = value;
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

int DoDictionary(const char *sFontName, const char *sHelpPath)
{
	static int toolkit_ready;
	static XtActionsRec actions[] = { { "lookup", lookup_action } };
	XtAppContext app;
	Display *dpy;
	Widget top, form, label, look, close_button;
	static String fallback[] = { "*international: True", "*fontSet: -*-fixed-medium-r-normal--18-*-*-*-*-*-*-*,*", NULL };
	char *old_locale = strdup(setlocale(LC_CTYPE, NULL));
	int argc = 0;
	(void)sFontName; (void)sHelpPath;
	setlocale(LC_CTYPE, "C.UTF-8");
	if (!toolkit_ready) {
		XtToolkitInitialize();
		toolkit_ready = 1;
	}
	app = XtCreateApplicationContext();
	XtAppAddActions(app, actions, 1);
	XtAppSetFallbackResources(app, fallback);
	dpy = XtOpenDisplay(app, NULL, "ediction", "Ediction", NULL, 0, &argc, NULL);
	if (!dpy) {
		XtDestroyApplicationContext(app);
		setlocale(LC_CTYPE, old_locale);
		free(old_locale);
		return 0;
	}
	top = XtVaAppCreateShell("ediction", "Ediction", topLevelShellWidgetClass, dpy, XtNtitle, "CJK Dictionary", NULL);
	form = XtVaCreateManagedWidget("form", formWidgetClass, top, NULL);
	label = XtVaCreateManagedWidget("label", labelWidgetClass, form, XtNlabel, "Code (EACC or Unicode hex)", XtNborderWidth, 0, NULL);
	input_text = XtVaCreateManagedWidget("code", asciiTextWidgetClass, form, XtNeditType, XawtextEdit,
		XtNwidth, 160, XtNfromHoriz, label, NULL);
	XtOverrideTranslations(input_text, XtParseTranslationTable("<Key>Return: lookup()"));
	look = XtVaCreateManagedWidget("Look up", commandWidgetClass, form, XtNfromHoriz, input_text, NULL);
	result_text = XtVaCreateManagedWidget("result", asciiTextWidgetClass, form,
		XtNeditType, XawtextRead, XtNwidth, 440, XtNheight, 260, XtNfromVert, label,
		XtNscrollVertical, XawtextScrollWhenNeeded, NULL);
	close_button = XtVaCreateManagedWidget("Close", commandWidgetClass, form, XtNfromVert, result_text, NULL);
	XtAddCallback(look, XtNcallback, on_lookup, NULL);
	XtAddCallback(close_button, XtNcallback, on_close, NULL);
	XtRealizeWidget(top);
	window_open = 1;
	while (window_open) {
		XEvent ev;
		XtAppNextEvent(app, &ev);
		XtDispatchEvent(&ev);
	}
	XtDestroyWidget(top);
	XtCloseDisplay(dpy);
	XtDestroyApplicationContext(app);
	setlocale(LC_CTYPE, old_locale);
	free(old_locale);
	return 1;
}
