# Stand-in for OLX's web API on 127.0.0.1: search pages and users from olx.json; the port is the argument.
import json, os, sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlparse, parse_qs

DATA = json.load(open(os.path.join(sys.path[0], 'olx.json')))


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlparse(self.path)
        query = parse_qs(url.query)
        user = url.path[len('/api/users/'):]
        if url.path == '/api/relevance/v4/search':
            page = int(query['page'][0])
            body = [i for i in DATA['items'] if i['category_id'] == query['category'][0]][(page - 1) * 20:page * 20]
        elif url.path.startswith('/api/users/') and user in DATA['users']:
            body = DATA['users'][user]
        else:
            return self.send_error(404)
        self.send_response(200)
        self.end_headers()
        self.wfile.write(json.dumps({'data': body}).encode())


ThreadingHTTPServer(('127.0.0.1', int(sys.argv[1])), Handler).serve_forever()
