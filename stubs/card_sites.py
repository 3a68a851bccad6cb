#!/usr/bin/env python3
"""Stand-in for the two card sites, magiccards.info and mtgvault.com, which can't be reached here.

It listens on 127.0.0.1 and answers as an HTTP proxy does: requests come with absolute URLs
(GET http://magiccards.info/query?q=!Forest HTTP/1.1) and are answered by their host. It knows
the few cards in CARDS and draws each card's picture itself, a card-shaped PNG whose colour is
computed from the name. Start it through with-card-sites, which points http_proxy at it.
"""
import argparse
import hashlib
import html
import struct
import zlib
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, quote, unquote, urlsplit

CARDS = ['Forest', 'Island', 'Llanowar Elves', 'Lightning Bolt', 'Giant Growth']
WIDTH, HEIGHT, BORDER = 312, 445, 12


def known(name):
    """The card's name as listed, for a name given in any case; None for an unknown card."""
    return next((card for card in CARDS if card.lower() == name.strip().lower()), None)


def picture(name):
    """A WIDTH by HEIGHT PNG: a black border around a colour taken from the name's hash."""
    colour = hashlib.md5(name.encode()).digest()[:3]
    edge = b'\0\0\0' * WIDTH
    middle = b'\0\0\0' * BORDER + colour * (WIDTH - 2 * BORDER) + b'\0\0\0' * BORDER
    rows = [edge if y < BORDER or y >= HEIGHT - BORDER else middle for y in range(HEIGHT)]
    raw = b''.join(b'\0' + row for row in rows)

    def chunk(kind, data):
        return struct.pack('>I', len(data)) + kind + data + struct.pack('>I', zlib.crc32(kind + data))

    header = struct.pack('>IIBBBBB', WIDTH, HEIGHT, 8, 2, 0, 0, 0)
    return (b'\x89PNG\r\n\x1a\n' + chunk(b'IHDR', header) + chunk(b'IDAT', zlib.compress(raw))
            + chunk(b'IEND', b''))


def page(body):
    return '<html><body>%s</body></html>' % body


def picture_at(path, folder):
    """The picture for a path such as /folder/Llanowar%20Elves.png; None for any other path."""
    name = known(unquote(path[len(folder):-4])) if path.startswith(folder) and path.endswith('.png') else None
    return ('image/png', picture(name)) if name else None


def magiccards(path, query):
    if path == '/query':
        name = known(query.get('q', [''])[0].lstrip('!'))
        icons = '<img src="/images/en.gif" height="11" width="16"><img src="/images/logo.gif" height="60">'
        card = '<img src="scans/%s.png" height="445" width="312">' % quote(name) if name else ''
        return 'text/html', page('<table><tr><td>%s</td><td>%s</td></tr></table>' % (icons, card)).encode()
    return picture_at(path, '/scans/')


def mtgvault(path, query):
    if path == '/ViewCard.aspx':
        asked = query.get('CardName', [''])[0]
        src = '/cards/%s.png' % quote(known(asked)) if known(asked) else '/images/nopicture.jpg'
        body = '<h1>%s</h1><img id="ctl00_ContentPlaceHolder1_Image_Card" src="%s">' % (html.escape(asked), src)
        return 'text/html', page(body).encode()
    return picture_at(path, '/cards/')


SITES = {'magiccards.info': magiccards, 'mtgvault.com': mtgvault}


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        site = SITES.get((url.hostname or self.headers.get('Host', '').split(':')[0]).lower())
        if site is None:
            self.send_error(502, 'This stand-in serves only ' + ' and '.join(SITES))
            return
        answer = site(url.path, parse_qs(url.query))
        if answer is None:
            self.send_error(404)
            return
        content_type, data = answer
        self.send_response(200)
        self.send_header('Content-Type', content_type)
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)


if __name__ == '__main__':
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument('--port', type=int, default=8631)
    ThreadingHTTPServer(('127.0.0.1', parser.parse_args().port), Handler).serve_forever()
