# Stand-in for the game's time server: answers every GET, also when asked as an HTTP proxy, with the current Unix time in seconds.
# A POST's body is the answer to the next GET instead, as a page that a failing server sends.
import http.server
import sys
import time


class Handler(http.server.BaseHTTPRequestHandler):
    next_body = None

    def do_POST(self):
        Handler.next_body = self.rfile.read(int(self.headers["Content-Length"]))
        self.send_response(204)
        self.end_headers()

    def do_GET(self):
        body, Handler.next_body = Handler.next_body or str(int(time.time())).encode(), None
        self.send_response(200)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, *args):
        pass


http.server.ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 8089), Handler).serve_forever()
