#!/usr/bin/env python3
"""Stand-in for the maker's update server (not reachable here), on 127.0.0.1.

Answers valtaTor's posts from the posted form and server.json beside this file:
update.php compares the posted ver with the product's latest, oshirase.php gives its notice;
a .zip path is a download file of download_size bytes; other paths are plain pages.
Usage: update_server.py [data.json]   (exits at once when its port is taken)
"""
import json
import os
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlparse

DATA = sys.argv[1] if len(sys.argv) > 1 else os.path.join(os.path.dirname(os.path.abspath(__file__)), 'server.json')
with open(DATA, encoding='utf-8') as f:
    data = json.load(f)


def update(form):
    prod = data['products'].get(form.get('pre', ''))
    if prod is None:
        head = '<H1>NG</H1>'
        prod = {'site': '', 'message': '', 'download': ''}
    elif int(form.get('ver', '0') or '0') < int(prod['latest'].replace('.', '')):
        head = '<H1>UP</H1><H2>%s</H2>' % prod['latest']
    else:
        head = '<H1>OK</H1>'
    return '<HTML><BODY>%s<H3>%s</H3><H4>%s</H4><BR>%s</BODY></HTML>' % (
        head, prod['site'], prod['message'], prod['download'])


def oshirase(form):
    prod = data['products'].get(form.get('pre', ''))
    if not prod or not prod.get('notice_date'):
        return '<HTML><BODY><H1>NOT</H1></BODY></HTML>'
    return '<HTML><BODY><H1>MSG</H1><H2>%s</H2><H3>%s</H3><H4>%s</H4></BODY></HTML>' % (
        prod['notice_date'], prod['notice_url'], prod['notice_text'])


class Handler(BaseHTTPRequestHandler):
    def answer(self, body, ctype='text/html; charset=utf-8'):
        self.send_response(200)
        self.send_header('Content-Type', ctype)
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_POST(self):
        length = int(self.headers.get('Content-Length', 0))
        form = {k: v[0] for k, v in parse_qs(self.rfile.read(length).decode('utf-8')).items()}
        name = os.path.basename(urlparse(self.path).path)
        self.log_message('POST %s %s', name, form)
        if name == 'update.php':
            self.answer(update(form).encode('shift_jis'), 'text/html; charset=Shift_JIS')
        elif name == 'oshirase.php':
            self.answer(oshirase(form).encode('shift_jis'), 'text/html; charset=Shift_JIS')

    def do_GET(self):
        path = urlparse(self.path).path
        if path.endswith('.zip'):
            self.answer(bytes(i % 251 for i in range(data['download_size'])), 'application/zip')
        else:
            self.answer(('<HTML><BODY><H1>%s</H1><P>%s</P></BODY></HTML>' % (path, self.path)).encode('utf-8'))


if __name__ == '__main__':
    try:
        server = ThreadingHTTPServer(('127.0.0.1', data['port']), Handler)
    except OSError:
        sys.exit(0)
    server.serve_forever()
