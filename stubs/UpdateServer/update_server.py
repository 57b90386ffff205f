#!/usr/bin/env python3
"""Stand-in for the maker's update server: serves the folder www/ beside this file over HTTP on
this machine, so AutoUpdate finds www/support/download/ProgramInformation.xml at its fixed address
http://updates.example/... when the program reaches this server as its HTTP proxy:

    python3 stubs/UpdateServer/update_server.py 8080 &      (port 80 by default; stop with Ctrl-C)
    http_proxy=http://127.0.0.1:8080 mono ...               (Mono's WebClient takes http_proxy)

or once the machine's hosts file points the host name at 127.0.0.1 (echo "127.0.0.1
updates.example" >> /etc/hosts, port 80).

It only serves files; edit www/support/download/ProgramInformation.xml to offer another version."""
import functools
import http.server
import os
import sys

port = int(sys.argv[1]) if len(sys.argv) > 1 else 80
root = os.path.join(os.path.dirname(os.path.abspath(__file__)), "www")
ADDRESS = "http://updates.example/"


class Handler(http.server.SimpleHTTPRequestHandler):
    def translate_path(self, path):
        # through a proxy the request names the whole address: http://updates.example/...
        return super().translate_path(path[len(ADDRESS) - 1:] if path.startswith(ADDRESS) else path)


handler = functools.partial(Handler, directory=root)
with http.server.ThreadingHTTPServer(("127.0.0.1", port), handler) as server:
    print("serving %s on http://127.0.0.1:%d/" % (root, port), flush=True)
    server.serve_forever()
