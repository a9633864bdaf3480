#!/usr/bin/env python3
# Stands in for the web services the client calls (they cannot be had here): metadata extraction
# (SOAP), record crosswalk (SOAP), ECS cataloging (SOAP), the CONTENTdm collection list (HTTP GET)
# and a page server for the pages extraction reads (Remoting's proxies: src/WebReference.cs,
# src/crosswalk.cs, src/ECSCataloging.cs); record validation (SOAP RPC/encoded, DataLib
# src/DataLib/WebReference/ValidationService.cs), Classify (HTTP GET, Connex src/Classify.cs; its web page
# /classify/ui, src/ClassifyForm.cs), the help pages (data/pages: WebLinks.xml UsefulLinks, FieldHelpLinks) and
# Arabic/Persian transliteration (SOAP, TemplateEditor src/zalteza).
# Listens on 127.0.0.1 only.
#   python3 stubs/services/services.py [--port 8081] [--data stubs/services/data] [--store DIR]
# --store is where the ECS records live while the server runs (a copy of data/ecs; default: a new
# temporary folder), so returned records never change the shipped data.
import argparse
import base64
import html
import html.parser
import unicodedata
import os
import re
import shutil
import sys
import tempfile
import threading
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

SOAP = 'http://schemas.xmlsoap.org/soap/envelope/'
XSI = 'http://www.w3.org/2001/XMLSchema-instance'
NS_EXTRACT = 'urn:extraction.metadata.veltarix.org'
NS_CROSSWALK = 'urn:crosswalk.veltarix.org'
NS_ECS = 'urn:ecs.cataloging.veltarix.org'
MARCXML = 'http://www.loc.gov/MARC21/slim'
CDF_OPEN = '<CDFRec xmlns="http://schemas.veltarix.org/CDF/Bib" >'


def esc(s):
    return (s or '').replace('&', '&amp;').replace('<', '&lt;').replace('>', '&gt;').replace('"', '&quot;')


def local(tag):
    return tag.rsplit('}', 1)[-1]


def child(el, name):
    for c in el:
        if local(c.tag) == name:
            return c
    return None


def children(el, name):
    return [c for c in el if local(c.tag) == name]


def text(el, name):
    c = child(el, name)
    return (c.text or '') if c is not None else None


# ---------------------------------------------------------------- users (Basic auth, CONTENTdm)

class Users:
    def __init__(self, path):
        self.users = {}
        with open(path, encoding='utf-8') as f:
            for line in f:
                line = line.strip()
                if line and not line.startswith('#'):
                    autho, password = line.split(None, 1)
                    self.users[autho] = password

    def check(self, autho, password):
        return autho in self.users and self.users[autho] == password


def decrypt(s):
    """UtilityLib.Encrypt.deCryptStr: '+-+' then the text reversed, letters rot13, digits rot5."""
    if s is None or not s.startswith('+-+'):
        return s
    out = []
    for ch in reversed(s[3:]):
        if 'a' <= ch <= 'z':
            ch = chr((ord(ch) - 97 + 13) % 26 + 97)
        elif 'A' <= ch <= 'Z':
            ch = chr((ord(ch) - 65 + 13) % 26 + 65)
        elif '0' <= ch <= '9':
            ch = chr((ord(ch) - 48 + 5) % 10 + 48)
        out.append(ch)
    return ''.join(out)


# ---------------------------------------------------------------- MARC record model and formats
# A record is {'leader': str, 'fields': [(tag, data)] for control fields, (tag, i1, i2, [(code, value)])}.

def new_record(leader=None):
    return {'leader': leader or '     nam a22     3u 4500', 'fields': []}


def iso2709_write(rec):
    body, directory = b'', b''
    for f in rec['fields']:
        if len(f) == 2:
            data = f[1].encode('utf-8') + b'\x1e'
        else:
            data = (f[1] + f[2]).encode('utf-8') + b''.join(
                b'\x1f' + c.encode('utf-8') + v.encode('utf-8') for c, v in f[3]) + b'\x1e'
        directory += f[0].encode() + b'%04d%05d' % (len(data), len(body))
        body += data
    directory += b'\x1e'
    base = 24 + len(directory)
    total = base + len(body) + 1
    leader = rec['leader'].ljust(24)[:24]
    leader = '%05d' % total + leader[5:9] + 'a22' + '%05d' % base + leader[17:20] + '4500'
    return leader.encode() + directory + body + b'\x1d'


def iso2709_read(data):
    leader = data[:24].decode('ascii', 'replace')
    base = int(leader[12:17])
    rec = new_record(leader)
    d = data[24:base - 1]
    for i in range(0, len(d) - 11, 12):
        tag = d[i:i + 3].decode()
        ln, start = int(d[i + 3:i + 7]), int(d[i + 7:i + 12])
        field = data[base + start:base + start + ln].rstrip(b'\x1e')
        if tag < '010':
            rec['fields'].append((tag, field.decode('utf-8', 'replace')))
        else:
            parts = field.split(b'\x1f')
            ind = parts[0].decode('utf-8', 'replace').ljust(2)
            subs = [(p[:1].decode(), p[1:].decode('utf-8', 'replace')) for p in parts[1:] if p]
            rec['fields'].append((tag, ind[0], ind[1], subs))
    return rec


def marcxml_read(root):
    if local(root.tag) == 'collection':
        root = child(root, 'record')
    rec = new_record(text(root, 'leader'))
    for el in root:
        name = local(el.tag)
        if name == 'controlfield':
            rec['fields'].append((el.get('tag'), el.text or ''))
        elif name == 'datafield':
            rec['fields'].append((el.get('tag'), el.get('ind1', ' '), el.get('ind2', ' '),
                                  [(s.get('code'), s.text or '') for s in children(el, 'subfield')]))
    return rec


def marcxml_write(rec):
    out = ['<record xmlns="%s"><leader>%s</leader>' % (MARCXML, esc(rec['leader']))]
    for f in rec['fields']:
        if len(f) == 2:
            out.append('<controlfield tag="%s">%s</controlfield>' % (f[0], esc(f[1])))
        else:
            out.append('<datafield tag="%s" ind1="%s" ind2="%s">' % (f[0], esc(f[1]), esc(f[2])) + ''.join(
                '<subfield code="%s">%s</subfield>' % (esc(c), esc(v)) for c, v in f[3]) + '</datafield>')
    out.append('</record>')
    return ''.join(out)


def cdf_value(el):
    d = child(el, 'd')
    return (d.text if d is not None else el.text) or ''


def cdf_read(root):
    """CDF: leader <a>, control fields <cNNN>, variable fields <vNNN i1 i2> with subfields <sX><d>..</d></sX>."""
    a = child(root, 'a')
    rec = new_record(cdf_value(a) if a is not None else None)
    for el in root:
        name = local(el.tag)
        if re.fullmatch(r'c\d\d\d', name):
            rec['fields'].append((name[1:], cdf_value(el)))
        elif re.fullmatch(r'v\d\d\d', name):
            subs = [(local(s.tag)[1:], cdf_value(s)) for s in el if re.fullmatch(r's[0-9a-z]', local(s.tag))]
            rec['fields'].append((name[1:], el.get('i1', ' '), el.get('i2', ' '), subs))
    return rec


def cdf_write(rec):
    # A record without a control number (001) is a new record to the client, which gives it its own
    # leader, 001 and 008; only identified records carry them here.
    known = any(f[0] == '001' for f in rec['fields'])
    out = [CDF_OPEN]
    if known and rec['leader'].strip():
        out.append('<a>%s</a>' % esc(rec['leader']))
    for f in rec['fields']:
        if len(f) == 2:
            if not known:
                continue
            out.append('<c%s>%s</c%s>' % (f[0], esc(f[1]), f[0]))
        else:
            out.append('<v%s i1="%s" i2="%s">' % (f[0], esc(f[1]), esc(f[2])) + ''.join(
                '<s%s><d>%s</d></s%s>' % (c, esc(v), c) for c, v in f[3]) + '</v%s>' % f[0])
    out.append('</CDFRec>')
    return ''.join(out)


# Dublin Core element <-> MARC field (the common MARC-to-DC crosswalk).
DC_MARC = [('title', '245', 'a'), ('creator', '100', 'a'), ('contributor', '700', 'a'), ('subject', '650', 'a'),
           ('description', '520', 'a'), ('publisher', '260', 'b'), ('date', '260', 'c'), ('type', '655', 'a'),
           ('format', '856', 'q'), ('identifier', '856', 'u'), ('language', '546', 'a'),
           ('relation', '787', 't'), ('coverage', '500', 'a'), ('rights', '540', 'a')]
NS_DC = 'http://purl.org/dc/elements/1.1/'


def dc_write(rec):
    out = ['<record xmlns:dc="%s">' % NS_DC]
    for f in rec['fields']:
        if len(f) == 4:
            for name, tag, code in DC_MARC:
                if f[0] == tag:
                    for c, v in f[3]:
                        if c == code:
                            out.append('<dc:%s>%s</dc:%s>' % (name, esc(v.rstrip(' /:;,.')), name))
    out.append('</record>')
    return ''.join(out)


def dc_read(root):
    rec = new_record()
    for name, tag, code in DC_MARC:
        for el in root.iter('{%s}%s' % (NS_DC, name)):
            rec['fields'].append((tag, '0' if tag == '245' else ' ', '0' if tag == '245' else ' ',
                                  [(code, (el.text or '').strip())]))
    rec['fields'].sort(key=lambda f: f[0])
    return rec


FORMATS = [('CDF', 'XML', 'UTF-8'), ('MARC 21', 'MARCXML', 'UTF-8'), ('Dublin Core', 'XML', 'UTF-8')]


def read_record(fmt, data):
    root = ET.fromstring(data)
    if fmt[0] == 'CDF':
        return cdf_read(root)
    if fmt[0] == 'MARC 21':
        return marcxml_read(root)
    return dc_read(root)


def write_record(fmt, rec):
    if fmt[0] == 'CDF':
        return cdf_write(rec)
    if fmt[0] == 'MARC 21':
        return marcxml_write(rec)
    return dc_write(rec)


# ---------------------------------------------------------------- metadata extraction

class PageReader(html.parser.HTMLParser):
    def __init__(self):
        super().__init__()
        self.items, self.in_title, self.title = [], False, ''

    def handle_starttag(self, tag, attrs):
        a = dict(attrs)
        if tag == 'html' and a.get('lang'):
            self.items.append(('html.lang', a['lang']))
        elif tag == 'title':
            self.in_title = True
        elif tag == 'meta' and a.get('content') and (a.get('name') or a.get('property')):
            name = (a.get('name') or a.get('property')).lower()
            self.items.append((name if '.' in name else 'meta.' + name, a['content'].strip()))

    def handle_endtag(self, tag):
        if tag == 'title':
            self.in_title = False

    def handle_data(self, data):
        if self.in_title:
            self.title += data


CATEGORY = {'title': 'TITLE', 'author': 'CREATOR', 'creator': 'CREATOR', 'subject': 'SUBJECT', 'keywords': 'SUBJECT',
            'description': 'DESCRIPTION', 'abstract': 'DESCRIPTION', 'publisher': 'PUBLISHER',
            'contributor': 'CONTRIBUTOR', 'date': 'DATE', 'created': 'DATE', 'modified': 'DATE', 'type': 'TYPE',
            'format': 'FORMAT', 'identifier': 'IDENTIFIER', 'source': 'SOURCE', 'language': 'LANGUAGE',
            'lang': 'LANGUAGE', 'relation': 'RELATION', 'coverage': 'COVERAGE', 'rights': 'RIGHTS'}
RESOURCE_TYPES = [(['html', 'htm', 'xhtml'], 'Web page (HTML)'), (['txt'], 'Plain text'), (['pdf'], 'PDF document')]


def category_of(source):
    return CATEGORY.get(source.split('.')[-1].split(':')[-1])


def extract(data, restype, url):
    # sources are named <scheme>.<element>, as the client's automap tables key them (004 ExtractMetadata.cs)
    restype = restype.lower()
    if restype in ('html', 'htm', 'xhtml'):
        p = PageReader()
        p.feed(data.decode('utf-8', 'replace'))
        items = ([('html.title', ' '.join(p.title.split()))] if p.title.strip() else []) + p.items
    elif restype == 'txt':
        lines = [l.strip() for l in data.decode('utf-8', 'replace').splitlines() if l.strip()]
        items = [('txt.title', lines[0])] if lines else []
    else:  # pdf: the document information dictionary
        items = [(k.lower(), v.decode('latin-1'))
                 for k, v in re.findall(rb'/(Title|Author|Subject|Keywords|CreationDate)\s*\(([^)]*)\)', data)]
        items = [('pdf.' + ('date' if k == 'creationdate' else k), v) for k, v in items]
    created = [('created.format', {'txt': 'text/plain', 'pdf': 'application/pdf'}.get(restype, 'text/html')),
               ('created.type', 'Text')]
    if url:
        created.append(('created.identifier', url))
    return items, created


def metadata_items(tag, items, wanted):
    out = []
    for source, value in items:
        cat = category_of(source)
        if wanted and 'ALL' not in wanted and cat not in wanted:
            continue
        out.append('<%s>%s<source>%s</source><value>%s</value></%s>' % (
            tag, '<category>%s</category>' % cat if cat else '', esc(source), esc(value), tag))
    return ''.join(out)


def extraction(op, params):
    if op == 'getSupportedResourceTypes':
        return ''.join('<return>%s<resourceTypeDesc>%s</resourceTypeDesc></return>' % (
            ''.join('<fileExtensions>%s</fileExtensions>' % e for e in exts), esc(desc)) for exts, desc in RESOURCE_TYPES)
    data = base64.b64decode(text(params, 'in0') or '')
    restype = text(params, 'in1') or ''
    wanted = [c.text for c in children(params, 'in3')]
    if not any(restype.lower() in exts for exts, _ in RESOURCE_TYPES):
        return '<return><errorCode>UNSUPPORTED_RESOURCE_TYPE</errorCode></return>'
    if not data:
        return '<return><errorCode>EMPTY_RESOURCE</errorCode></return>'
    items, created = extract(data, restype, text(params, 'in5'))
    if op == 'extract':
        created = []
    elif op == 'create':
        items = []
    if not items and not created:
        return '<return><errorCode>EXTRACTION_FAILED</errorCode></return>'
    return '<return><errorCode>SUCCESS</errorCode>%s%s</return>' % (
        metadata_items('extractedMetadata', items, wanted), metadata_items('createdMetadata', created, wanted))


# ---------------------------------------------------------------- crosswalk

def fmt_xml(f):
    return '<standard>%s</standard><structure>%s</structure><encoding>%s</encoding>' % tuple(map(esc, f))


def find_format(el):
    if el is None:
        return None
    f = (text(el, 'standard'), text(el, 'structure'), text(el, 'encoding'))
    return f if f in FORMATS else None


def crosswalk(op, params):
    if op in ('getSupportedSourceRecordFormats', 'getSupportedTargetRecordFormats'):
        return ''.join('<return>%s</return>' % fmt_xml(f) for f in FORMATS)
    src, tgt = find_format(child(params, 'in2')), find_format(child(params, 'in3'))
    if src is None:
        return '<return><statusCode>UNSUPPORTED_SOURCE_FORMAT</statusCode><successRecordCount>0</successRecordCount><partialSuccessRecordCount>0</partialSuccessRecordCount><qualifiedSuccessRecordCount>0</qualifiedSuccessRecordCount></return>'
    if tgt is None:
        return '<return><statusCode>UNSUPPORTED_TARGET_FORMAT</statusCode><successRecordCount>0</successRecordCount><partialSuccessRecordCount>0</partialSuccessRecordCount><qualifiedSuccessRecordCount>0</qualifiedSuccessRecordCount></return>'
    try:
        rec = read_record(src, base64.b64decode(text(params, 'in1') or ''))
    except (ET.ParseError, ValueError) as e:
        return '<return><statusCode>INVALID_RECORD</statusCode><successRecordCount>0</successRecordCount><partialSuccessRecordCount>0</partialSuccessRecordCount><qualifiedSuccessRecordCount>0</qualifiedSuccessRecordCount><additionalErrorInfo>%s</additionalErrorInfo></return>' % esc(str(e))
    out = base64.b64encode(write_record(tgt, rec).encode('utf-8')).decode()
    return ('<return><statusCode>SUCCESS</statusCode><successRecordCount>1</successRecordCount><partialSuccessRecordCount>0</partialSuccessRecordCount>'
            '<qualifiedSuccessRecordCount>0</qualifiedSuccessRecordCount><results><metadata>%s</metadata></results></return>' % out)


# ---------------------------------------------------------------- ECS cataloging

class EcsStore:
    """Items are MARC 21 records named <item id>.mrc (the item id is the record's 001); orders.txt maps an
    order id to its item ids. Returned records replace the stored record of the same 001."""

    def __init__(self, folder):
        self.folder, self.lock = folder, threading.Lock()

    def orders(self):
        result = {}
        with open(os.path.join(self.folder, 'orders.txt'), encoding='utf-8') as f:
            for line in f:
                parts = line.split()
                if parts and not parts[0].startswith('#'):
                    result[parts[0]] = parts[1:]
        return result

    def get(self, item_ids):
        found = []
        for item in item_ids:
            path = os.path.join(self.folder, os.path.basename(item) + '.mrc')
            if os.path.exists(path):
                with open(path, 'rb') as f:
                    found.append(f.read())
        return found

    def put(self, data):
        rec = iso2709_read(data)
        ids = [f[1].strip() for f in rec['fields'] if f[0] == '001']
        if not ids or not os.path.exists(os.path.join(self.folder, os.path.basename(ids[0]) + '.mrc')):
            return False
        with self.lock, open(os.path.join(self.folder, os.path.basename(ids[0]) + '.mrc'), 'wb') as f:
            f.write(data)
        return True


def record_list(records, status):
    return ''.join('<record><bibRecord xmlns:xsd="http://www.w3.org/2001/XMLSchema" xsi:type="xsd:base64Binary">%s</bibRecord></record>'
                   % base64.b64encode(r).decode() for r in records) + '<status>%s</status>' % esc(status)


def ecs(store, op, params):
    if op == 'GetOrderRecords':
        order = (text(params, 'orderId') or '').strip()
        items = store.orders().get(order)
        if items is None:
            return '<GetOrderRecordsResult><status>Order %s not found</status></GetOrderRecordsResult>' % esc(order)
        return '<GetOrderRecordsResult>%s</GetOrderRecordsResult>' % record_list(store.get(items), 'success')
    if op == 'GetItemRecords':
        ids = [(c.text or '').strip() for c in children(child(params, 'itemIds'), 'itemId')] if child(params, 'itemIds') is not None else []
        records = store.get(ids)
        return '<GetItemRecordsResult>%s</GetItemRecordsResult>' % record_list(
            records, 'success' if records else 'No records for the items')
    # UpdateItemRecords
    recs = children(child(params, 'records'), 'record') if child(params, 'records') is not None else []
    bad = [i for i, r in enumerate(recs) if not store.put(base64.b64decode(text(r, 'bibRecord') or ''))]
    if not recs:
        result = 'No records were returned'
    elif bad:
        result = 'Records not known to the service: ' + ', '.join(str(i + 1) for i in bad)
    else:
        result = 'success'
    return '<UpdateItemRecordsResult>%s</UpdateItemRecordsResult>' % esc(result)


# ---------------------------------------------------------------- CONTENTdm collection list

def contentdm(data, users, query, host):
    args = dict(p.split('=', 1) for p in query.split('&') if '=' in p)  # not URL-decoded, as the client sends it
    if not users.check(decrypt(args.get('username')), decrypt(args.get('password'))):
        return '<?xml version="1.0" encoding="utf-8"?><CONTENTdm><Error>Not authorized</Error></CONTENTdm>'
    server, cols = None, []
    with open(os.path.join(data, 'contentdm', 'collections.txt'), encoding='utf-8') as f:
        for line in f:
            line = line.strip()
            if line.startswith('ServerURL '):
                server = 'http://%s%s' % (host, line.split(None, 1)[1])  # a path on the address reached
            elif line and not line.startswith('#'):
                alias, name = line.split(None, 1)
                cols.append('<Collection><Alias>%s</Alias><Name>%s</Name></Collection>' % (esc(alias), esc(name)))
    return '<?xml version="1.0" encoding="utf-8"?><CONTENTdm><ServerURL>%s</ServerURL><Collections>%s</Collections></CONTENTdm>' % (
        esc(server), ''.join(cols))


# ---------------------------------------------------------------- validation (SOAP 1.1 RPC/encoded)
# validate(in0 base64 CDF XML, in1 InputEncoding, in2 DocumentType, in3 option set, in4 ValidationLevel,
# in5 sync tag, in6 client id) -> validateReturn: ValidationResults {errorList, valid}. Checks the
# record's structure: leader (24) and 008 (40) lengths, the required 245 (bib) or 1XX (authority)
# field, indicator values (blank or digit) and subfield codes (lower-case letter or digit).
# Contexts are the client's: /TAG, /TAG/I1, /TAG/CODE; full contexts carry occurrences (/TAG.N/CODE.N).

NS_VALIDATOR = 'urn:validator.validation.veltarix.org'
SOAPENC = 'http://schemas.xmlsoap.org/soap/encoding/'


def validation_errors(data, doctype):
    root = ET.fromstring(data)
    errors, seen = [], {}

    def error(etype, elem, context, full, value):
        errors.append({'errorType': etype, 'elementType': elem, 'context': context, 'fullContext': full,
                       'elementValue': value, 'displayElementValue': value, 'dataType': 'Ascii', 'position': -1})

    for el in root:
        name = local(el.tag)
        if re.fullmatch(r'v\w{3}', name) and not name[1:].isdigit():
            error('ElementValidity', 'VariableField', '/' + name[1:], '/%s.1' % name[1:], '')
        elif name == 'a' or re.fullmatch(r'[cv]\d\d\d', name):
            tag = '000' if name == 'a' else name[1:]
            seen[tag] = seen.get(tag, 0) + 1
            value = cdf_value(el) if name[0] != 'v' else None
            want = {'000': 24, '008': 40}.get(tag)
            if want and len(value) != want:
                error('IncorrectLength', 'FixedField', '/' + tag, '/%s.%d' % (tag, seen[tag]), value)
            if name[0] != 'v':
                continue
            for ind in ('i1', 'i2'):
                v = el.get(ind, ' ')
                if not re.fullmatch(r'[ 0-9]', v):
                    error('CodeValidity', 'Indicator', '/%s/%s' % (tag, ind.upper()),
                          '/%s.%d/%s' % (tag, seen[tag], ind.upper()), v)
            codes = {}
            for s in el:
                code = local(s.tag)[1:]
                codes[code] = codes.get(code, 0) + 1
                if not re.fullmatch(r'[0-9a-z]', code):
                    error('CodeValidity', 'Subfield', '/%s/%s' % (tag, code), '/%s.%d/%s.%d' % (tag, seen[tag], code, codes[code]),
                          cdf_value(s))
    if '008' not in seen:
        error('MinOccurrence', 'FixedField', '/008', '/008', '')
    required = ['245'] if doctype != 'MarcAuthType' else ['1%02d' % n for n in range(100)]
    if not any(t in seen for t in required):
        tag = required[0] if len(required) == 1 else '1XX'
        error('MinOccurrence', 'VariableField', '/' + tag, '/' + tag, '')
    return errors


def validation(op, params):
    if op != 'validate':
        raise ValueError('operation %s is not served' % op)
    errors = validation_errors(base64.b64decode(text(params, 'in0') or ''), (text(params, 'in2') or '').strip())
    items = []
    for e in errors:
        members = ''.join('<%s xsi:type="xsd:string">%s</%s>' % (k, esc(e[k]), k)
                          for k in ('context', 'fullContext', 'elementValue', 'displayElementValue'))
        members += ''.join('<%s xsi:type="ns1:%s">%s</%s>' % (k, t, e[k], k)
                           for k, t in (('errorType', 'ErrorType'), ('elementType', 'ElementType'), ('dataType', 'DataType')))
        items.append('<item xsi:type="ns1:ValidationError">%s<position xsi:type="xsd:int">%d</position></item>'
                     % (members, e['position']))
    return ('<validateReturn xsi:type="ns1:ValidationResults"><errorList xsi:type="soapenc:Array" soapenc:arrayType="ns1:ValidationError[%d]">'
            '%s</errorList><valid xsi:type="xsd:boolean">%s</valid></validateReturn>'
            % (len(items), ''.join(items), 'false' if errors else 'true'))


# ---------------------------------------------------------------- Classify (HTTP GET)
# GET /classify?<index>=<number>[&summary=true] with index veltarix, stdnbr, isbn, issn, lccn or upc.
# data/classify.txt: one known work a line: its numbers (index:number,...), the DDC and the LCC
# class numbers. Answers <classify xmlns="http://classify.veltarix.org"><response code=".."/>...:
# 0 with recommendations (summary) or the work, 102 not found, 101 invalid number, 100 no input.

def classify(data, query):
    args = {k: v[0].strip() for k, v in parse_qs(query).items()}
    summary = args.pop('summary', 'false') == 'true'
    keys = [(k, v) for k, v in args.items() if k in ('veltarix', 'stdnbr', 'isbn', 'issn', 'lccn', 'upc')]
    out = '<?xml version="1.0" encoding="UTF-8"?><classify xmlns="http://classify.veltarix.org">'
    if not keys or not keys[0][1]:
        return out + '<response code="100"/></classify>'
    index, number = keys[0]
    number = re.sub(r'[\s-]', '', number).upper() if index in ('isbn', 'issn', 'stdnbr') else number.strip()
    if index == 'isbn' and not re.fullmatch(r'\d{9}[\dX]|\d{13}', number):
        return out + '<response code="101"/><input type="isbn">%s</input></classify>' % esc(number)
    with open(os.path.join(data, 'classify.txt'), encoding='utf-8') as f:
        for line in f:
            if not line.strip() or line.startswith('#'):
                continue
            numbers, ddc, lcc, title = line.rstrip('\n').split('\t')
            pairs = [n.split(':', 1) for n in numbers.split(',')]
            if any(number == v and index in (i, 'stdnbr') for i, v in pairs):
                work = '<work title="%s"/>' % esc(title)
                if not summary:
                    return out + '<response code="2"/>%s</classify>' % work
                return out + ('<response code="0"/>%s<recommendations><ddc><mostPopular sfa="%s"/></ddc>'
                              '<lcc><mostPopular sfa="%s"/></lcc></recommendations></classify>' % (work, esc(ddc), esc(lcc)))
    return out + '<response code="102"/></classify>'


def classify_ui(data, query):
    """GET /classify/ui[?search-standnum-txt=N]: the Classify web page (Help > Useful Web Links, ClassifyForm):
    a search form, and for a standard number the work's DDC and LCC numbers from the Classify answer."""
    number = parse_qs(query).get('search-standnum-txt', [''])[0].strip()
    out = ('<!DOCTYPE html><html lang="en"><head><meta charset="utf-8"><title>Classify</title></head><body><h1>Classify</h1>'
           '<form action="/classify/ui">Standard number: <input name="search-standnum-txt" value="%s"> <input type="submit" value="Search"></form>'
           % esc(number))
    if number:
        root = ET.fromstring(classify(data, 'stdnbr=%s&summary=true' % number))
        works = [el.get('title') for el in root.iter() if local(el.tag) == 'work']
        ddc_lcc = [el.get('sfa') for el in root.iter() if local(el.tag) == 'mostPopular']
        if works and len(ddc_lcc) == 2:
            out += '<p>%s</p><p>DDC: %s<br>LCC: %s</p>' % (esc(works[0]), esc(ddc_lcc[0]), esc(ddc_lcc[1]))
        else:
            out += '<p>No work found for %s.</p>' % esc(number)
    return out + '</body></html>'


def rdatoolkit(data, query):
    """GET /rdatoolkit?encode=marc&rec=Bib|Auth[&format=&type=&blvl=]&tag=NNN[&indpos=1st,2nd&ind=I1,I2][&username=&password=]
    (AppDesktop's RDA Toolkit job, the active field of the record): the RDA instructions for the MARC tag (data/rdatoolkit.txt)."""
    args = {k: v[0] for k, v in parse_qs(query, keep_blank_values=True).items()}
    rec, tag = args.get('rec', 'Bib'), args.get('tag', '')
    if args.get('encode') != 'marc' or not re.fullmatch(r'\d{3}', tag):
        return 404, '<!DOCTYPE html><html><body><p>No MARC tag given.</p></body></html>'
    found = None
    with open(os.path.join(data, 'rdatoolkit.txt'), encoding='utf-8') as f:
        for line in f:
            parts = line.rstrip('\n').split('\t')
            if len(parts) == 3 and not line.startswith('#') and parts[0] == rec and parts[1] == tag:
                found = parts[2]
    out = ('<!DOCTYPE html><html lang="en"><head><meta charset="utf-8"><title>RDA Toolkit</title></head><body>'
           '<h1>RDA Toolkit: %s %s</h1>' % (esc(rec), esc(tag)))
    if 'ind' in args:
        out += '<p>Indicators: %s</p>' % esc(' / '.join("'%s'" % i for i in args['ind'].split(',')))
    if rec == 'Bib':
        out += '<p>Format %s, type %s, level %s</p>' % (esc(args.get('format')), esc(args.get('type')), esc(args.get('blvl')))
    out += '<p>%s</p>' % esc(found or 'No RDA instructions are mapped to this tag.')
    return 200, out + '</body></html>'


# ---------------------------------------------------------------- Arabic/Persian transliteration (SOAP)
# TransliterateArabic(sText, nLang 1 Arabic | 2 Persian, bAuto): sText is one field "TAG" + two
# indicators + data in ALA font codes (a non-spacing mark before its letter, char 223 the subfield
# delimiter), romanized by the ALA-LC table. The answer is the same field in Arabic script (Unicode),
# the subfield delimiter again char 223: the reverse of the ALA-LC Arabic and Persian romanization tables.

ALA_FONT = {0xDF: '\u01c2', 0xE5: '\u0304', 0xF2: '\u0323', 0xB0: '\u02bb', 0xAE: '\u02bc', 0xA7: '\u02b9',
            0xE2: '\u0301', 0xE7: '\u0307', 0xE8: '\u0308', 0xF5: '\u0333'}
ALA_MARKS = {'\u0304', '\u0323', '\u0301', '\u0307', '\u0308', '\u0333'}

ROMAN_ARABIC = [('th', 'ث'), ('kh', 'خ'), ('dh', 'ذ'), ('sh', 'ش'), ('gh', 'غ'), ('ā', 'ا'), ('á', 'ى'),
                ('ī', 'ي'), ('ū', 'و'), ('ʼ', 'ء'), ('ʻ', 'ع'), ('b', 'ب'), ('t', 'ت'), ('j', 'ج'), ('ḥ', 'ح'),
                ('d', 'د'), ('r', 'ر'), ('z', 'ز'), ('s', 'س'), ('ṣ', 'ص'), ('ḍ', 'ض'), ('ṭ', 'ط'), ('ẓ', 'ظ'),
                ('f', 'ف'), ('q', 'ق'), ('k', 'ك'), ('l', 'ل'), ('m', 'م'), ('n', 'ن'), ('h', 'ه'), ('w', 'و'),
                ('y', 'ي')]
# Persian (ALA-LC): its own letters, and Persian kāf and yā.
ROMAN_PERSIAN = [('zh', 'ژ'), ('ch', 'چ'), ('p', 'پ'), ('g', 'گ'), ('v', 'و'), ('ṡ', 'ث'), ('ẕ', 'ذ'), ('ż', 'ض'),
                 ('s̲', 'ث'), ('ʹ', '')] + [(r, {'ك': 'ک', 'ي': 'ی', 'ى': 'ی'}.get(a, a)) for r, a in ROMAN_ARABIC]
ARABIC_PUNCT = {',': '،', ';': '؛', '?': '؟'}


def ala_font_to_unicode(s):
    out, marks = [], ''
    for ch in html.unescape(s):
        u = ALA_FONT.get(ord(ch), ch)
        if u in ALA_MARKS:
            marks += u
        else:
            out.append(u + marks)
            marks = ''
    return unicodedata.normalize('NFC', ''.join(out) + marks)


def arabic_word(word, table, persian):
    word = word.lower().replace('ʹ', '')
    if not any(c.isalpha() for c in word):
        return ''.join(ARABIC_PUNCT.get(c, c) for c in word)
    out, i = [], 0
    # the definite article and the one-letter prefixes are written joined to the word
    for prefix, letters in (('wa-', 'و'), ('fa-', 'ف'), ('bi-', 'ب'), ('ka-', 'ك'), ('li-al-', 'لل'), ('li-', 'ل'), ('al-', 'ال')):
        while word.startswith(prefix, i):
            out.append(letters)
            i += len(prefix)
    first = i
    if word[i:] == 'allāh':
        return ''.join(out) + 'الله'                     # the name of God keeps its written form
    while i < len(word):
        ch = word[i]
        if i == first and ch in 'aiueoāīū':
            out.append('آ' if ch == 'ā' else 'ا')        # a word-initial vowel is carried by alif
            i += 1 if ch in 'aiueoā' else 0
            first = -1
            continue
        if word.startswith('ah', i) and i + 2 == len(word):
            out.append('ه' if persian else 'ة')          # final tāʼ marbūṭah (Persian: final hā)
            break
        for roman, letter in table:
            if word.startswith(roman, i):
                if not (out and roman not in 'āīūá' and out[-1] == letter and
                        (word[i - 1:i] == roman[-1:] or word[i - 1:i + 1] in ('īy', 'ūw'))):
                    out.append(letter)                   # a doubled consonant (īy, ūw too) is written once
                i += len(roman)
                break
        else:
            if ch not in 'aiueo-':                      # short vowels are not written
                out.append(ARABIC_PUNCT.get(ch, ch))
            i += 1
    return ''.join(out)


def transliterate(text_in, lang):
    persian = lang == 2
    table = sorted(ROMAN_PERSIAN if persian else ROMAN_ARABIC, key=lambda p: -len(p[0]))
    field = ala_font_to_unicode(text_in)
    head, body = field[:5], field[5:]
    parts = body.split('\u01c2')
    out = [re.sub(r"[^\s/:;=.,()\[\]]+|[;,?]", lambda m: arabic_word(m.group(0), table, persian), parts[0])]
    for part in parts[1:]:
        out.append(chr(223) + part[:1] + re.sub(r"[^\s/:;=.,()\[\]]+|[;,?]",
                                                lambda m: arabic_word(m.group(0), table, persian), part[1:]))
    return head + ''.join(out)


def transliteration(op, params):
    if op != 'TransliterateArabic':
        raise ValueError('operation %s is not served' % op)
    return '<TransliterateArabicResult>%s</TransliterateArabicResult>' % esc(
        transliterate(text(params, 'sText') or '', int(text(params, 'nLang') or 1)))


# ---------------------------------------------------------------- HTTP

SERVICES = {'/extractor': NS_EXTRACT, '/crosswalk': NS_CROSSWALK, '/ecs': NS_ECS,
            '/validator': NS_VALIDATOR, '/transliterate': 'http://tempuri.org/'}
OPEN = ('/validator', '/transliterate', '/ecs')  # called without credentials (004 ECSCataloging sets none)


class Handler(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'

    def log_message(self, fmt, *args):
        if self.server.verbose:
            sys.stderr.write('services: ' + fmt % args + '\n')

    def reply(self, code, body, ctype='text/xml; charset=utf-8', extra=None):
        data = body.encode('utf-8') if isinstance(body, str) else body
        self.send_response(code)
        self.send_header('Content-Type', ctype)
        self.send_header('Content-Length', str(len(data)))
        for k, v in (extra or {}).items():
            self.send_header(k, v)
        self.end_headers()
        self.wfile.write(data)

    def authorized(self):
        auth = self.headers.get('Authorization', '')
        if auth.startswith('Basic '):
            autho, _, password = base64.b64decode(auth[6:]).decode('utf-8', 'replace').partition(':')
            if self.server.users.check(autho, password):
                return True
        self.reply(401, 'Unauthorized', 'text/plain', {'WWW-Authenticate': 'Basic realm="services"'})
        return False

    def do_GET(self):
        url = urlsplit(self.path)
        if url.path.rstrip('/').endswith('/getAuthoCollections.php') and url.path.startswith('/contentdm'):
            self.reply(200, contentdm(self.server.data, self.server.users, url.query, self.headers.get('Host')))
        elif url.path.rstrip('/') == '/classify':
            self.reply(200, classify(self.server.data, url.query))
        elif url.path.rstrip('/') == '/rdatoolkit':
            self.reply(*rdatoolkit(self.server.data, url.query), 'text/html; charset=utf-8')
        elif url.path.rstrip('/') == '/classify/ui':
            self.reply(200, classify_ui(self.server.data, url.query), 'text/html; charset=utf-8')
        elif url.path.startswith('/pages/'):
            path = os.path.join(self.server.data, 'pages', os.path.basename(url.path))
            if os.path.isfile(path):
                with open(path, 'rb') as f:
                    ctype = 'text/html; charset=utf-8' if path.endswith(('.html', '.htm')) else 'application/octet-stream'
                    self.reply(200, f.read(), ctype)
            else:
                self.reply(404, 'Not found', 'text/plain')
        else:
            self.reply(404, 'Not found', 'text/plain')

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get('Content-Length', 0)))
        path = urlsplit(self.path).path.rstrip('/')
        ns = SERVICES.get(path)
        if ns is None:
            return self.reply(404, 'Not found', 'text/plain')
        if path not in OPEN and not self.authorized():
            return
        try:
            env = ET.fromstring(body)
            call = list(child(env, 'Body'))[0]
            op = local(call.tag)
            if path == '/extractor':
                result = extraction(op, call)
            elif path == '/crosswalk':
                result = crosswalk(op, call)
            elif path == '/validator':
                result = validation(op, call)
            elif path == '/transliterate':
                result = transliteration(op, call)
            else:
                result = ecs(self.server.store, op, call)
            if path == '/validator':  # RPC/encoded: the response element qualified, its parts not
                self.reply(200, '<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="%s" xmlns:xsi="%s" '
                           'xmlns:xsd="http://www.w3.org/2001/XMLSchema" xmlns:soapenc="%s" xmlns:ns1="%s"><soap:Body soap:encodingStyle="%s">'
                           '<ns1:%sResponse>%s</ns1:%sResponse></soap:Body></soap:Envelope>' % (SOAP, XSI, SOAPENC, ns, SOAPENC, op, result, op))
                return
            self.reply(200, '<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="%s" xmlns:xsi="%s"><soap:Body>'
                       '<%sResponse xmlns="%s">%s</%sResponse></soap:Body></soap:Envelope>' % (SOAP, XSI, op, ns, result, op))
        except Exception as e:
            self.reply(500, '<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="%s"><soap:Body><soap:Fault>'
                       '<faultcode>soap:Server</faultcode><faultstring>%s</faultstring></soap:Fault></soap:Body></soap:Envelope>'
                       % (SOAP, esc('%s: %s' % (type(e).__name__, e))))


def main():
    here = os.path.dirname(os.path.abspath(__file__))
    ap = argparse.ArgumentParser(description='Stand-ins for the web services the client calls')
    ap.add_argument('--port', type=int, default=8081)
    ap.add_argument('--data', default=os.path.join(here, 'data'))
    ap.add_argument('--store', default=None)
    ap.add_argument('--verbose', action='store_true')
    a = ap.parse_args()
    store = a.store or tempfile.mkdtemp(prefix='ecs-store-')
    if not os.path.exists(os.path.join(store, 'orders.txt')):
        shutil.copytree(os.path.join(a.data, 'ecs'), store, dirs_exist_ok=True)
    srv = ThreadingHTTPServer(('127.0.0.1', a.port), Handler)
    srv.data, srv.users, srv.store, srv.verbose = a.data, Users(os.path.join(a.data, 'users.txt')), EcsStore(store), a.verbose
    print('services listening on http://127.0.0.1:%d/ (store %s)' % (a.port, store), flush=True)
    srv.serve_forever()


if __name__ == '__main__':
    main()
