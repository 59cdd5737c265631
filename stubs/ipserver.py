#!/usr/bin/env python3
"""Stand-in for the maker's external-IP server, which can't be reached here.

Listens on 127.0.0.1 (port given as the first argument, 0 for any free one; the port is printed on
the first line) and is asked as an HTTP proxy, the way Mono's WebClient does when http_proxy points
at it. GET http://www.vendor-site.example/Tool/MyExtIP.ashx is answered with the address of the
client that asked, as plain text; anything else gets 404."""
import http.server
import sys
from urllib.parse import urlsplit

HOST = "www.vendor-site.example"
PATH = "/Tool/MyExtIP.ashx"


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        host = (url.hostname or self.headers.get("Host", "").split(":")[0]).lower()
        if host == HOST and url.path == PATH:
            self.reply(200, self.client_address[0])
        else:
            self.reply(404, "Not Found")

    def reply(self, status, text):
        body = text.encode()
        self.send_response(status)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == "__main__":
    server = http.server.ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 0), Handler)
    print(server.server_address[1], flush=True)
    server.serve_forever()
