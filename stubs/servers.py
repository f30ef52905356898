#!/usr/bin/env python3
"""Stand-in for the licence server and the report server, which can't be had here.

An HTTP proxy on this machine, reached through the http_proxy setting that Mono's WebRequest
honours, so the URLs in the program stay as they are. Every licence request is refused. The report
server is reached over TLS through a CONNECT tunnel, with the certificate in CERT_FILE (key and
certificate, which run.sh makes and adds to Mono's trust store); each report posted to it is
appended to REPORT_FILE with its product ID.
Usage: python3 stubs/servers.py PORT REPORT_FILE CERT_FILE
"""
import ssl
import sys
import urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

REPORT_PATH = "/managers/exe_program_log/store.json"
tls = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
tls.load_cert_chain(sys.argv[3])


class Handler(BaseHTTPRequestHandler):
    def do_CONNECT(self):
        if self.path != "reports.example:443":
            self.send_error(403, "licence refused")
            return
        self.send_response(200)
        self.end_headers()
        self.connection = tls.wrap_socket(self.connection, server_side=True)
        self.rfile = self.connection.makefile("rb")
        self.wfile = self.connection.makefile("wb")
        self.handle_one_request()

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("ascii")
        if not isinstance(self.connection, ssl.SSLSocket) or not self.path.startswith(REPORT_PATH + "?"):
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
