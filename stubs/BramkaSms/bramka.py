#!/usr/bin/python3
"""Stand-in for the SMS gateways called by elmeTia.SMS.SMS: an HTTP proxy on
127.0.0.1 for the program's tests and tries (client sets http_proxy).
Usage: bramka.py --port 8118 --dir DIR [--user elmetia --password bramka --points 100]
"""
import argparse, hashlib, json, os, re, threading, time, uuid
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit

A = None
LOCK = threading.Lock()
ERR = {'001': 'bad account', '103': 'empty text', '105': 'text too long',
       '106': 'bad number', '107': 'bad type', '301': 'unknown id'}


def path(n):
    return os.path.join(A.dir, n)


def records():
    try:
        with open(path('wyslane.jsonl'), encoding='utf-8') as f:
            return [json.loads(l) for l in f if l.strip()]
    except FileNotFoundError:
        return []


def dec(v):
    # '%' + hex char code; Mono's Uri unescapes %xx of letters/digits, and
    # U+0100-01FF (Polish letters) come as 3 digits, e.g. %17c = z-dot
    return re.sub(r'%(1[0-9a-f]{2}|[0-9a-f]{2})',
                  lambda m: chr(int(m[1], 16)), v, flags=re.I)


def err(code):
    return ('STATUS: %s ERROR: %s' % (code, ERR[code])).ljust(49)


def send(q):
    if q.get('user') != A.user or q.get('pass') != A.password:
        return err('001')
    if q.get('type') != 'sms':
        return err('107')
    if not re.fullmatch(r'48\d{9}', q.get('number', '')):
        return err('106')
    t = q.get('text', '')
    if not t:
        return err('103')
    if len(t) > 160:
        return err('105')
    i = uuid.uuid4().hex
    r = dict(id=i, number=q['number'], text=t, user=q['user'],
             time=time.strftime('%Y-%m-%d %H:%M:%S'), status='DELIVERED')
    r['from'] = q.get('from', '')
    with LOCK, open(path('wyslane.jsonl'), 'a', encoding='utf-8') as f:
        f.write(json.dumps(r, ensure_ascii=False) + '\n')
    return 'STATUS: 002 ID:  ' + i


def status(q):
    for r in records():
        if r['id'] == q.get('sms_id'):
            return 'STATUS: 002 ID:  %s %s' % (r['id'], r['status'])
    return err('301')


def points(q):
    md5 = hashlib.md5(A.password.encode('latin-1')).hexdigest()
    if q.get('username') != A.user or q.get('password', '').lower() != md5:
        return 'ERROR:101'
    return 'Points: %d' % (A.points - len(records()))


ROUTES = {'/send.php': send, '/msg_status.php': status, '/send.do': points}


class H(BaseHTTPRequestHandler):
    def handle_one(self):
        with LOCK, open(path('zadania.log'), 'a', encoding='utf-8') as f:
            f.write(self.requestline + '\n')
        n = int(self.headers.get('Content-Length') or 0)
        if n:
            self.rfile.read(n)
        u = urlsplit(self.path)
        fn = ROUTES.get(u.path)
        if not fn:
            return self.send_error(404)
        q = dict((k, dec(v)) for k, _, v in
                 (p.partition('=') for p in u.query.split('&')))
        b = fn(q).encode('cp1250', 'replace')
        self.send_response(200)
        self.send_header('Content-Type', 'text/plain; charset=windows-1250')
        self.send_header('Content-Length', str(len(b)))
        self.end_headers()
        self.wfile.write(b)

    do_GET = do_POST = handle_one


if __name__ == '__main__':
    p = argparse.ArgumentParser()
    p.add_argument('--port', type=int, default=8118)
    p.add_argument('--dir', default='.')
    p.add_argument('--user', default='elmetia')
    p.add_argument('--password', default='bramka')
    p.add_argument('--points', type=int, default=100)
    A = p.parse_args()
    os.makedirs(A.dir, exist_ok=True)
    ThreadingHTTPServer(('127.0.0.1', A.port), H).serve_forever()
