#!/usr/bin/env python3
"""Stand-in for the licence server and the report server, which can't be had here.

An HTTP proxy on this machine, reached through the http_proxy setting that Mono's WebRequest
honours, so the URLs in the program stay as they are. Every licence request is refused. Each
report posted to the report server is appended to REPORT_FILE with its product ID.
Usage: python3 stubs/servers.py PORT REPORT_FILE
"""
import sys
import urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

REPORT_URL = "http://reports.example/managers/exe_program_log/store.json"


class Handler(BaseHTTPRequestHandler):
    def do_CONNECT(self):
        self.send_error(403, "licence refused")

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("ascii")
        if not self.path.startswith(REPORT_URL + "?"):
            self.send_error(403, "licence refused")
            return
        form = urllib.parse.parse_qs(body)
        with open(sys.argv[2], "a", encoding="utf-8") as f:
            f.write("product_id: %s\n%s\n\n" % (form["exe_program_log[product_id]"][0],
                                               form["exe_program_log[error_message]"][0]))
        self.send_response(200)
        self.send_header("Content-Length", "2")
        self.end_headers()
        self.wfile.write(b"OK")


ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
