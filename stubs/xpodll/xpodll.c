/* Stands in for xpodll32.dll, the native export-connection library that Connex calls through
 * DllImport("xpodll32.dll") (ExportHandler.cs, AppDesktop.cs ExportSetHelpPath, OptionsDlg.State.cs).
 * Built as libxpodll32.so, which Mono finds next to Connex.exe.
 * Connections live in the Connects.ini the caller names: section [DefinedExportConnections] lists
 * each connection name as a key; section [<name>] holds ExportType=File (Filename=, Append=Yes|No)
 * or ExportType=TCPIP (Host=, Port=). A name that is no section of the ini is taken as a file path when it is
 * one (a macro's export names its file); a bare name that is neither (the program's "None") is no connection:
 * creating it fails, so the program opens the settings dialog.
 * A file connection writes (TransferData; appends when Append=Yes) or appends (TransferDataAppend)
 * the exported MARC 21 bytes to its file (a relative name is taken beside the ini; an empty one is
 * asked for); a TCP/IP connection connects to Host:Port, sends the bytes and closes.
 * The settings dialog is a plain Athena (Xaw) form: name, type, file name, append, host, port; OK or Return
 * saves, Cancel or Escape leaves it (a field takes the keys while the pointer is over it).
 * Strings come as UTF-8 (Mono's default marshalling); handles are small numbers; calls return
 * nonzero on success as the callers test. */
#define _GNU_SOURCE
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <stdint.h>
#include <unistd.h>
#include <netdb.h>
#include <sys/socket.h>
#include <X11/Intrinsic.h>
#include <X11/StringDefs.h>
#include <X11/Shell.h>
#include <X11/Xaw/Form.h>
#include <X11/Xaw/Label.h>
#include <X11/Xaw/Command.h>
#include <X11/Xaw/AsciiText.h>

#define LIST_SECTION "DefinedExportConnections"
#define MAX_CONN 64
#define VAL 1024

typedef struct {
	int used;
	char ini[VAL], name[VAL], type[VAL], filename[VAL], append[VAL], host[VAL], port[VAL];
} Conn;

static Conn conns[MAX_CONN];
static char help_path[VAL];

/* ---- ini file: read a value, write a value, drop a key or a section ---- */

static char *trim(char *s)
{
	char *e;
	while (*s == ' ' || *s == '\t')
		s++;
	e = s + strlen(s);
	while (e > s && (e[-1] == ' ' || e[-1] == '\t' || e[-1] == '\r' || e[-1] == '\n'))
		*--e = 0;
	return s;
}

/* Section line "[name]": 1 when it names sec (case-insensitive, as Windows ini files are). */
static int is_section(const char *line, const char *sec)
{
	char buf[VAL], *t;
	snprintf(buf, sizeof buf, "%s", line);
	t = trim(buf);
	if (*t != '[' || t[strlen(t) - 1] != ']')
		return 0;
	t[strlen(t) - 1] = 0;
	return sec == NULL || strcasecmp(trim(t + 1), sec) == 0;
}

/* Key line "key=value" of key: returns the value part, or NULL. */
static const char *key_value(const char *line, const char *key)
{
	const char *eq = strchr(line, '=');
	char buf[VAL];
	size_t n;
	if (!eq || line[0] == ';' || line[0] == '[')
		return NULL;
	n = (size_t)(eq - line) < sizeof buf - 1 ? (size_t)(eq - line) : sizeof buf - 1;
	memcpy(buf, line, n);
	buf[n] = 0;
	return strcasecmp(trim(buf), key) == 0 ? eq + 1 : NULL;
}

static int ini_read(const char *ini, const char *sec, const char *key, char *out, size_t size)
{
	FILE *f = fopen(ini, "r");
	char line[4 * VAL], val[VAL];
	int in = 0, found = 0;
	out[0] = 0;
	if (!f)
		return 0;
	while (!found && fgets(line, sizeof line, f)) {
		const char *v;
		if (strchr(line, '[') && is_section(line, NULL))
			in = is_section(line, sec);
		else if (in && key == NULL)
			found = strchr(line, '=') != NULL;
		else if (in && (v = key_value(line, key)) != NULL) {
			snprintf(val, sizeof val, "%s", v);
			snprintf(out, size, "%s", trim(val));
			found = 1;
		}
	}
	fclose(f);
	return found;
}

/* Rewrites the ini: sets sec/key to value (value NULL drops the key; key NULL drops the section). */
static int ini_write(const char *ini, const char *sec, const char *key, const char *value)
{
	FILE *f = fopen(ini, "r");
	char **lines = NULL, line[4 * VAL];
	size_t n = 0, i;
	long sec_at = -1, end_at = -1, key_at = -1, last_at = -1;
	int in = 0;
	while (f && fgets(line, sizeof line, f)) {
		lines = realloc(lines, (n + 1) * sizeof *lines);
		lines[n] = strdup(line);
		if (strchr(line, '[') && is_section(line, NULL)) {
			if (in)
				end_at = (long)n;
			in = is_section(line, sec);
			if (in)
				sec_at = (long)n;
		}
		else if (in && key && key_value(line, key))
			key_at = (long)n;
		if (in && trim(line)[0])
			last_at = (long)n;
		n++;
	}
	if (f)
		fclose(f);
	if (sec_at >= 0 && end_at < sec_at)
		end_at = (long)n;
	f = fopen(ini, "w");
	if (!f)
		return 0;
	for (i = 0; i < n; i++) {
		int in_sec = sec_at >= 0 && (long)i >= sec_at && (long)i < end_at;
		if (key == NULL && in_sec)
			continue;
		if ((long)i == key_at) {
			if (value)
				fprintf(f, "%s=%s\n", key, value);
		}
		else
			fputs(lines[i], f);
		if (lines[i][0] && lines[i][strlen(lines[i]) - 1] != '\n')
			fputc('\n', f);
		if (key && value && key_at < 0 && (long)i == last_at)
			fprintf(f, "%s=%s\n", key, value);
	}
	if (key && value && sec_at < 0)
		fprintf(f, "%s[%s]\n%s=%s\n", n ? "\n" : "", sec, key, value);
	fclose(f);
	for (i = 0; i < n; i++)
		free(lines[i]);
	free(lines);
	return 1;
}

/* ---- connections ---- */

static Conn *conn_of(int h)
{
	return h > 0 && h <= MAX_CONN && conns[h - 1].used ? &conns[h - 1] : NULL;
}

/* The caller builds some paths with Windows separators (MONO_IOMAP mends them for managed I/O only). */
static void unix_path(char *path)
{
	for (; *path; path++)
		if (*path == '\\')
			*path = '/';
}

static int conn_new(const char *ini)
{
	int i;
	for (i = 0; i < MAX_CONN; i++)
		if (!conns[i].used) {
			memset(&conns[i], 0, sizeof conns[i]);
			conns[i].used = 1;
			snprintf(conns[i].ini, VAL, "%s", ini ? ini : "");
			unix_path(conns[i].ini);
			return i + 1;
		}
	return 0;
}

/* Fills c from the ini section of its name; a name that is no section is a file path if it has a folder
 * part; 0 when it is neither. */
static int conn_load(Conn *c)
{
	if (ini_read(c->ini, c->name, NULL, c->type, VAL)) {
		ini_read(c->ini, c->name, "ExportType", c->type, VAL);
		ini_read(c->ini, c->name, "Filename", c->filename, VAL);
		ini_read(c->ini, c->name, "Append", c->append, VAL);
		ini_read(c->ini, c->name, "Host", c->host, VAL);
		ini_read(c->ini, c->name, "Port", c->port, VAL);
	}
	else if (strchr(c->name, '/') || strchr(c->name, '\\')) {
		strcpy(c->type, "File");
		snprintf(c->filename, VAL, "%s", c->name);
		strcpy(c->append, "No");
	}
	else
		return 0;
	return 1;
}

static void conn_save(Conn *c)
{
	ini_write(c->ini, LIST_SECTION, c->name, c->name);
	ini_write(c->ini, c->name, "ExportType", c->type);
	ini_write(c->ini, c->name, "Filename", c->filename);
	ini_write(c->ini, c->name, "Append", c->append);
	ini_write(c->ini, c->name, "Host", c->host);
	ini_write(c->ini, c->name, "Port", c->port);
}

static int is_tcp(const Conn *c)
{
	return strncasecmp(c->type, "TCP", 3) == 0;
}

/* ---- the settings dialog (Xaw) ---- */

enum { F_NAME, F_TYPE, F_FILE, F_APPEND, F_HOST, F_PORT, F_COUNT };
static const char *field_labels[F_COUNT] = { "Connection name", "Type (File or TCPIP)", "File name", "Append (Yes or No)", "Host", "Port" };
static int dialog_state;

static void on_button(Widget w, XtPointer client, XtPointer call)
{
	(void)w; (void)call;
	dialog_state = (int)(intptr_t)client;
}

/* Keys do the same: the caller (a menu or button click) still holds its pointer grab while the dialog is up. */
static void ok_action(Widget w, XEvent *ev, String *params, Cardinal *n)
{
	(void)w; (void)ev; (void)params; (void)n;
	dialog_state = 1;
}

static void cancel_action(Widget w, XEvent *ev, String *params, Cardinal *n)
{
	(void)w; (void)ev; (void)params; (void)n;
	dialog_state = 2;
}

/* Shows c's settings in a form; on OK copies the edited values back and returns 1. */
static int settings_dialog(Conn *c, const char *title)
{
	static int toolkit_ready;
	static XtActionsRec actions[] = { { "ok", ok_action }, { "cancel", cancel_action } };
	char *values[F_COUNT] = { c->name, c->type, c->filename, c->append, c->host, c->port };
	Widget top, form, text[F_COUNT], above = NULL, ok, cancel;
	XtAppContext app;
	Display *dpy;
	int argc = 0, i;
	if (!toolkit_ready) {
		XtToolkitInitialize();
		toolkit_ready = 1;
	}
	app = XtCreateApplicationContext();
	XtAppAddActions(app, actions, 2);
	dpy = XtOpenDisplay(app, NULL, "xpodll", "Xpodll", NULL, 0, &argc, NULL);
	if (!dpy) {
		XtDestroyApplicationContext(app);
		return 0;
	}
	top = XtVaAppCreateShell("xpodll", "Xpodll", topLevelShellWidgetClass, dpy, XtNtitle, title, NULL);
	form = XtVaCreateManagedWidget("form", formWidgetClass, top, NULL);
	for (i = 0; i < F_COUNT; i++) {
		Widget label = XtVaCreateManagedWidget("label", labelWidgetClass, form, XtNlabel, field_labels[i],
			XtNwidth, 170, XtNborderWidth, 0, XtNjustify, XtJustifyLeft, XtNfromVert, above, NULL);
		text[i] = XtVaCreateManagedWidget("text", asciiTextWidgetClass, form, XtNeditType, XawtextEdit,
			XtNstring, values[i], XtNwidth, 360, XtNfromVert, above, XtNfromHoriz, label, NULL);
		XtOverrideTranslations(text[i], XtParseTranslationTable("<Key>Return: ok()\n<Key>Escape: cancel()"));
		above = label;
	}
	ok = XtVaCreateManagedWidget("OK", commandWidgetClass, form, XtNfromVert, above, NULL);
	cancel = XtVaCreateManagedWidget("Cancel", commandWidgetClass, form, XtNfromVert, above, XtNfromHoriz, ok, NULL);
	XtAddCallback(ok, XtNcallback, on_button, (XtPointer)1);
	XtAddCallback(cancel, XtNcallback, on_button, (XtPointer)2);
	XtRealizeWidget(top);
	dialog_state = 0;
	while (dialog_state == 0) {
		XEvent ev;
		XtAppNextEvent(app, &ev);
		XtDispatchEvent(&ev);
	}
	if (dialog_state == 1)
		for (i = 0; i < F_COUNT; i++) {
			String s = NULL;
			char buf[VAL];
			XtVaGetValues(text[i], XtNstring, &s, NULL);
			snprintf(buf, VAL, "%s", s ? s : "");
			snprintf(values[i], VAL, "%s", trim(buf));
		}
	XtDestroyWidget(top);
	XtCloseDisplay(dpy);
	XtDestroyApplicationContext(app);
	return dialog_state == 1 && c->name[0] != 0;
}

/* ---- transfer ---- */

static int send_file(Conn *c, const unsigned char *data, int len, int append)
{
	char path[2 * VAL];
	FILE *f;
	size_t done;
	if (c->filename[0] == 0) {
		/* An empty file name ("prompt for file name"): ask for it, for this transfer only. */
		Conn ask = *c;
		if (!settings_dialog(&ask, "Export to file") || ask.filename[0] == 0)
			return 0;
		snprintf(c->filename, VAL, "%s", ask.filename);
		snprintf(c->append, VAL, "%s", ask.append);
	}
	unix_path(c->filename);
	if (c->filename[0] == '/' || strchr(c->ini, '/') == NULL)
		snprintf(path, sizeof path, "%s", c->filename);
	else
		snprintf(path, sizeof path, "%.*s/%s", (int)(strrchr(c->ini, '/') - c->ini), c->ini, c->filename);
	if (strncasecmp(c->append, "Y", 1) == 0)
		append = 1;
	f = fopen(path, append ? "ab" : "wb");
	if (!f)
		return 0;
	done = fwrite(data, 1, (size_t)len, f);
	return fclose(f) == 0 && done == (size_t)len;
}

static int send_tcp(Conn *c, const unsigned char *data, int len)
{
	struct addrinfo hints, *res, *ai;
	int fd = -1, sent = 0;
	memset(&hints, 0, sizeof hints);
	hints.ai_socktype = SOCK_STREAM;
	if (getaddrinfo(c->host, c->port, &hints, &res) != 0)
		return 0;
	for (ai = res; ai && fd < 0; ai = ai->ai_next) {
		fd = socket(ai->ai_family, ai->ai_socktype, ai->ai_protocol);
		if (fd >= 0 && connect(fd, ai->ai_addr, ai->ai_addrlen) != 0) {
			close(fd);
			fd = -1;
		}
	}
	freeaddrinfo(res);
	if (fd < 0)
		return 0;
	while (sent < len) {
		ssize_t n = send(fd, data + sent, (size_t)(len - sent), MSG_NOSIGNAL);
		if (n <= 0)
			break;
		sent += (int)n;
	}
	close(fd);
	return sent == len;
}

static int transfer(int h, const unsigned char *data, int len, int append)
{
	Conn *c = conn_of(h);
	if (!c || !data || len < 0)
		return 0;
	return is_tcp(c) ? send_tcp(c, data, len) : send_file(c, data, len, append);
}

/* ---- entry points ---- */

int ExportSetHelpPath(const char *sHelpPath)
{
	snprintf(help_path, sizeof help_path, "%s", sHelpPath ? sHelpPath : "");
	return 1;
}

int ExportCreateConnection(const char *sIniFile, const char *sExportConnection, int *hExportConnection)
{
	int h;
	if (!sExportConnection || !sExportConnection[0] || !(h = conn_new(sIniFile)))
		return 0;
	snprintf(conns[h - 1].name, VAL, "%s", sExportConnection);
	if (!conn_load(&conns[h - 1])) {
		conns[h - 1].used = 0;
		return 0;
	}
	*hExportConnection = h;
	return 1;
}

int ExportReleaseConnection(int hExportConnection)
{
	Conn *c = conn_of(hExportConnection);
	if (!c)
		return 0;
	c->used = 0;
	return 1;
}

int ExportGetConnectionName(int hExportConnection, char *sExportConnection)
{
	Conn *c = conn_of(hExportConnection);
	if (!c)
		return 0;
	snprintf(sExportConnection, 1024, "%s", c->name);
	return 1;
}

/* Edits the given connection, or (handle 0) the first connection the ini lists; OK saves it
 * to the ini and hands back its handle with nChanged = 1. */
int ExportEditSettings(int *nExportConnection, const char *sIniFile, int *nChanged, int hParent)
{
	Conn *c = conn_of(*nExportConnection);
	int h = 0;
	(void)hParent;
	*nChanged = 0;
	if (!c) {
		char first[VAL] = "";
		char line[4 * VAL];
		FILE *f;
		int in = 0;
		if (!(h = conn_new(sIniFile)))
			return 0;
		c = &conns[h - 1];
		f = fopen(c->ini, "r");
		while (f && !first[0] && fgets(line, sizeof line, f)) {
			if (strchr(line, '[') && is_section(line, NULL))
				in = is_section(line, LIST_SECTION);
			else if (in && strchr(line, '=') && line[0] != ';') {
				*strchr(line, '=') = 0;
				snprintf(first, VAL, "%s", trim(line));
			}
		}
		if (f)
			fclose(f);
		snprintf(c->name, VAL, "%s", first);
		if (first[0])
			conn_load(c);
		else
			strcpy(c->type, "File");
	}
	if (!settings_dialog(c, "Export connection settings")) {
		if (h)
			c->used = 0;
		return 0;
	}
	conn_save(c);
	*nExportConnection = (int)(c - conns) + 1;
	*nChanged = 1;
	return 1;
}

int ExportEditSettingsOnly(int *hExportConnection, unsigned int *nChanged, intptr_t hParent)
{
	Conn *c = conn_of(*hExportConnection);
	(void)hParent;
	*nChanged = 0;
	if (!c || !settings_dialog(c, "Export connection settings"))
		return 0;
	conn_save(c);
	*nChanged = 1;
	return 1;
}

/* Asks for a new connection's settings and adds it to the ini; the handle goes back through
 * hEnumFunctions (the caller tests it for nonzero). */
int ExportUserCreateConnection(const char *sIniFile, intptr_t hParent, intptr_t *hEnumFunctions)
{
	int h = conn_new(sIniFile);
	(void)hParent;
	if (!h)
		return 0;
	strcpy(conns[h - 1].type, "File");
	if (!settings_dialog(&conns[h - 1], "New export connection")) {
		conns[h - 1].used = 0;
		return 0;
	}
	conn_save(&conns[h - 1]);
	*hEnumFunctions = h;
	return 1;
}

int ExportDeleteConnection(const char *sIniFile, const char *sExportConnection, intptr_t hParent)
{
	char value[VAL], ini[VAL];
	(void)hParent;
	snprintf(ini, VAL, "%s", sIniFile ? sIniFile : "");
	unix_path(ini);
	if (!sExportConnection || !ini_read(ini, LIST_SECTION, sExportConnection, value, VAL))
		return 0;
	return ini_write(ini, LIST_SECTION, sExportConnection, NULL) && ini_write(ini, sExportConnection, NULL, NULL);
}

int ExportTransferData(int hExportConnection, const unsigned char *sData, int nLen, int hParent)
{
	(void)hParent;
	return transfer(hExportConnection, sData, nLen, 0);
}

int ExportTransferDataAppend(int hExportConnection, const unsigned char *sData, int nLen, int hParent)
{
	(void)hParent;
	return transfer(hExportConnection, sData, nLen, 1);
}
