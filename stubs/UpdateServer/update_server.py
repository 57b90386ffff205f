#!/usr/bin/env python3
"""Stand-in for the maker's update server: serves the folder www/ beside this file over HTTP on
this machine, so AutoUpdate finds www/support/download/ProgramInformation.xml at its fixed address
once the machine's hosts file points the host name of that address at 127.0.0.1:

    echo "127.0.0.1 updates.example" >> /etc/hosts
    python3 stubs/UpdateServer/update_server.py [port]      (port 80 by default; stop with Ctrl-C)

It only serves files; edit www/support/download/ProgramInformation.xml to offer another version."""
import functools
import http.server
import os
import sys

port = int(sys.argv[1]) if len(sys.argv) > 1 else 80
root = os.path.join(os.path.dirname(os.path.abspath(__file__)), "www")
handler = functools.partial(http.server.SimpleHTTPRequestHandler, directory=root)
with http.server.ThreadingHTTPServer(("127.0.0.1", port), handler) as server:
    print("serving %s on http://127.0.0.1:%d/" % (root, port), flush=True)
    server.serve_forever()
