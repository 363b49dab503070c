#!/usr/bin/env python3
"""Stand-in for the wallpaper catalogue server: serves the catalogue files of a folder on 127.0.0.1.

    python3 stubs/catalogue-server/serve.py [--port 8760] [--dir FOLDER] [--received FOLDER] [--until-stdin-closes]

FOLDER defaults to the sample catalogue beside this script (catalogue/: the lists WallpaperMall.json,
Theme.json, Taskbar.json, StartMenu.json, Cursor.json, Icon.json, FileExplorer.json, Clock.json,
BubbleText.json, the wallpaper files in Wallpaper/ and the beautification files in Beautification/).
--port 0 takes a free port. The first line printed is the base address, e.g. http://127.0.0.1:8760/;
the program reads it from the "Catalogue" entry of servers.json beside Wallpaper.exe or from the
WALLPAPER_SERVER_CATALOGUE environment variable. With --until-stdin-closes the server stops when its
standard input closes (when the test that started it ends).

It also stands in for the feedback server ("Feedback" in servers.json): a POST or PUT (a complaint, an
uploaded wallpaper) is answered 200 and its body kept in the --received folder, one file per body,
numbered per path: 1_complaint, 2_complaint, 1_wallpaper_upload_<name>...
"""
import argparse
import functools
import http.server
import itertools
import os
import sys
import tempfile
import threading
import urllib.parse


class QuietHandler(http.server.SimpleHTTPRequestHandler):
    received = None

    def log_message(self, format, *args):
        pass

    def do_POST(self):
        self.receive()

    def do_PUT(self):
        self.receive()

    def receive(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        name = urllib.parse.unquote(urllib.parse.urlsplit(self.path).path).strip("/").replace("/", "_")
        os.makedirs(self.received, exist_ok=True)
        for number in itertools.count(1):
            try:
                with open(os.path.join(self.received, "%d_%s" % (number, name)), "xb") as f:
                    f.write(body)
                break
            except FileExistsError:
                pass
        self.send_response(200)
        self.send_header("Content-Length", "0")
        self.end_headers()


def main():
    parser = argparse.ArgumentParser(description="Serves a wallpaper catalogue folder on 127.0.0.1.")
    parser.add_argument("--port", type=int, default=8760)
    parser.add_argument("--dir", default=os.path.join(os.path.dirname(os.path.abspath(__file__)), "catalogue"))
    parser.add_argument("--received", default=os.path.join(tempfile.gettempdir(), "catalogue-server-received"))
    parser.add_argument("--until-stdin-closes", action="store_true")
    args = parser.parse_args()
    QuietHandler.received = args.received

    handler = functools.partial(QuietHandler, directory=args.dir)
    with http.server.ThreadingHTTPServer(("127.0.0.1", args.port), handler) as server:
        if args.until_stdin_closes:
            threading.Thread(target=lambda: (sys.stdin.read(), server.shutdown()), daemon=True).start()
        print("http://127.0.0.1:%d/" % server.server_address[1], flush=True)
        server.serve_forever()


if __name__ == "__main__":
    main()
