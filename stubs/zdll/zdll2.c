/* Stands in for ZDLL2.dll, the native Z39.50 client library that Z3950SearchLib
 * (Z3950Search.cs) calls through DllImport("ZDLL2.dll", CharSet.Unicode). Built as libZDLL2.so,
 * it hands the work on to Debian's YAZ (ZOOM client, CCL to RPN): one connection, one result set.
 * Strings come and go as UTF-16; entry points return 0 (or true) on success as the caller expects.
 * GetNextBriefEntry is declared by the caller but never called, so it is not here. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>
#include <yaz/zoom.h>
#include <yaz/ccl.h>
#include <yaz/wrbuf.h>

#define ERR_CHARS 1023

static ZOOM_connection conn;
static ZOOM_resultset rset;
static CCL_bibset bibset;
static int max_rec_chars = 65536;

/* UTF-16 (as the caller marshals it) to a malloc'ed UTF-8 string. */
static char *to_utf8(const uint16_t *s)
{
	size_t n = 0, o = 0;
	char *r;
	if (!s)
		return strdup("");
	while (s[n])
		n++;
	r = malloc(n * 3 + 1);
	for (size_t i = 0; i < n; i++)
	{
		uint32_t c = s[i];
		if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000)
			c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
		if (c < 0x80)
			r[o++] = c;
		else if (c < 0x800)
		{
			r[o++] = 0xC0 | (c >> 6);
			r[o++] = 0x80 | (c & 0x3F);
		}
		else if (c < 0x10000)
		{
			r[o++] = 0xE0 | (c >> 12);
			r[o++] = 0x80 | ((c >> 6) & 0x3F);
			r[o++] = 0x80 | (c & 0x3F);
		}
		else
		{
			r[o++] = 0xF0 | (c >> 18);
			r[o++] = 0x80 | ((c >> 12) & 0x3F);
			r[o++] = 0x80 | ((c >> 6) & 0x3F);
			r[o++] = 0x80 | (c & 0x3F);
		}
	}
	r[o] = 0;
	return r;
}

/* UTF-8 bytes into the caller's UTF-16 buffer, at most max characters plus the terminator. */
static int put_utf16(uint16_t *d, int max, const char *s, size_t len)
{
	const unsigned char *p = (const unsigned char *) s, *e = p + len;
	int o = 0;
	if (!d)
		return 0;
	while (p < e && o < max)
	{
		uint32_t c = *p++;
		int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
		if (more)
			c &= 0x3F >> more;
		for (; more && p < e; more--)
			c = (c << 6) | (*p++ & 0x3F);
		if (c >= 0x10000)
		{
			if (o + 2 > max)
				break;
			d[o++] = 0xD800 + ((c - 0x10000) >> 10);
			d[o++] = 0xDC00 + ((c - 0x10000) & 0x3FF);
		}
		else
			d[o++] = c;
	}
	d[o] = 0;
	return o;
}

static void put_error(uint16_t *d, const char *msg, const char *addinfo)
{
	char buf[ERR_CHARS + 1];
	snprintf(buf, sizeof buf, (addinfo && *addinfo) ? "%s: %s" : "%s", msg, addinfo);
	put_utf16(d, ERR_CHARS, buf, strlen(buf));
}

static CCL_bibset get_bibset(void)
{
	if (!bibset)
		bibset = ccl_qual_mk();
	return bibset;
}

/* Starts the qualifier set afresh from a CCL qualifier file; a relative name not found in the working
 * folder is looked up next to this library (where DefaultBib.ccl ships). */
int SetBibUseFile(const uint16_t *sFileName)
{
	char *name = to_utf8(sFileName);
	int ok;
	Dl_info info;
	ccl_qual_rm(&bibset);
	ok = 0 == ccl_qual_fname(get_bibset(), name);
	if (!ok && name[0] != '/' && dladdr((void *) SetBibUseFile, &info) && info.dli_fname)
	{
		const char *slash = strrchr(info.dli_fname, '/');
		if (slash)
		{
			char *path = malloc((slash - info.dli_fname) + strlen(name) + 2);
			sprintf(path, "%.*s/%s", (int) (slash - info.dli_fname), info.dli_fname, name);
			ok = 0 == ccl_qual_fname(bibset, path);
			free(path);
		}
	}
	free(name);
	return ok;
}

/* Defines the use qualifier, e.g. ("Local #", " u=12 s=1"). A CCL qualifier name holds no spaces,
 * and the caller queries with the spaces removed ("Local#=123"), so they are removed here too. */
int SetBibUseAttrib(const uint16_t *sName, const uint16_t *sAttrib)
{
	char *name = to_utf8(sName), *attrib = to_utf8(sAttrib), *o = name;
	const char *addinfo = 0;
	int ok;
	for (char *p = name; *p; p++)
		if (*p != ' ')
			*o++ = *p;
	*o = 0;
	ok = *name && 0 == ccl_qual_fitem2(get_bibset(), attrib, name, &addinfo);
	free(name);
	free(attrib);
	return ok;
}

int DisconnectZ(void)
{
	ZOOM_resultset_destroy(rset);
	rset = 0;
	ZOOM_connection_destroy(conn);
	conn = 0;
	return 0;
}

/* Connects and initialises (open idAuthentication "user/password"); tries 1 + retries times. */
int ConnectZ(uint16_t *szErrorMessage, const uint16_t *sHostAddress, const uint16_t *sIdAuthentication,
	int nMessageSize, int nMaxRecSize, int16_t shConnectionRetries, const uint16_t *sPortNumber)
{
	char *host = to_utf8(sHostAddress), *auth = to_utf8(sIdAuthentication), *port = to_utf8(sPortNumber);
	char num[32];
	const char *msg = "", *addinfo = "";
	int err = 0;
	ZOOM_options o = ZOOM_options_create();

	DisconnectZ();
	put_utf16(szErrorMessage, 0, "", 0);
	if (*auth)
		ZOOM_options_set(o, "user", auth);
	sprintf(num, "%d", nMessageSize);
	ZOOM_options_set(o, "preferredMessageSize", num);
	sprintf(num, "%d", nMaxRecSize);
	ZOOM_options_set(o, "maximumRecordSize", num);
	ZOOM_options_set(o, "preferredRecordSyntax", "usmarc");
	max_rec_chars = nMaxRecSize;
	for (int i = 0; i <= shConnectionRetries; i++)
	{
		ZOOM_connection_destroy(conn);
		conn = ZOOM_connection_create(o);
		ZOOM_connection_connect(conn, host, atoi(port));
		err = ZOOM_connection_error(conn, &msg, &addinfo);
		if (!err)
			break;
	}
	if (err)
	{
		put_error(szErrorMessage, msg, addinfo);
		ZOOM_connection_destroy(conn);
		conn = 0;
	}
	ZOOM_options_destroy(o);
	free(host);
	free(auth);
	free(port);
	return err;
}

/* Runs one CCL query ("Local#=123") against sDataBase; nHits gets the result-set size. */
int SearchZ(uint16_t *szErrorMessage, const uint16_t *sDataBase, const uint16_t *sQuery, int *nHits)
{
	char *db = to_utf8(sDataBase), *query = to_utf8(sQuery);
	int cerr = 0, pos = 0, err = 0;
	const char *msg = "", *addinfo = "";
	struct ccl_rpn_node *rpn;

	*nHits = 0;
	put_utf16(szErrorMessage, 0, "", 0);
	ZOOM_resultset_destroy(rset);
	rset = 0;
	if (!conn)
	{
		put_error(szErrorMessage, "Not connected", 0);
		err = -1;
	}
	else if (!(rpn = ccl_find_str(get_bibset(), query, &cerr, &pos)))
	{
		put_error(szErrorMessage, ccl_err_msg(cerr), query);
		err = -1;
	}
	else
	{
		WRBUF pqf = wrbuf_alloc();
		ccl_pquery(pqf, rpn);
		ZOOM_connection_option_set(conn, "databaseName", db);
		rset = ZOOM_connection_search_pqf(conn, wrbuf_cstr(pqf));
		err = ZOOM_connection_error(conn, &msg, &addinfo);
		if (err)
			put_error(szErrorMessage, msg, addinfo);
		else
			*nHits = (int) ZOOM_resultset_size(rset);
		wrbuf_destroy(pqf);
		ccl_rpn_delete(rpn);
	}
	free(db);
	free(query);
	return err;
}

/* Copies record nRecNumber (1-based) of the last search as a MARC (ISO 2709) string in Unicode;
 * returns the number of records copied (1) or 0. */
int RetrieveRecord(uint16_t *szRecord, int nRecNumber)
{
	ZOOM_record rec;
	const char *data, *type = "raw";
	int len = 0;

	put_utf16(szRecord, 0, "", 0);
	if (!rset || nRecNumber < 1 || (size_t) nRecNumber > ZOOM_resultset_size(rset))
		return 0;
	rec = ZOOM_resultset_record(rset, nRecNumber - 1);
	data = rec ? ZOOM_record_get(rec, type, &len) : 0;
	/* leader position 9 'a' marks UCS/UTF-8; otherwise the record is MARC-8 */
	if (data && len > 9 && data[9] != 'a')
		data = ZOOM_record_get(rec, "raw; charset=marc8,utf-8", &len);
	if (!data)
		return 0;
	put_utf16(szRecord, max_rec_chars, data, len);
	return 1;
}
