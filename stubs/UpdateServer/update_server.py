#!/usr/bin/env python3
"""Stand-in: the update server that Help -> Check for updates asks (the ZenvetroServer setting). It is not the
maker's server. It answers GET /index.php?listupdates=listupdates on loopback with one line per file in its
download folder (the program reads lines such as "DT2-2_0_9000_0.zip" and compares the version in them).

Usage: python3 stubs/UpdateServer/update_server.py [--port N] [--dir DIR] [--offer VERSION ...] [--point-program]
  --port N         port on 127.0.0.1 (default 8080; 0 = any free port)
  --dir DIR        download folder whose file names are listed (default: a new temporary folder)
  --offer VERSION  put an empty DT2-<VERSION with '_'>.zip into the folder, e.g. --offer 2.0.9999.0
  --point-program  write the user.config that gives the ZenvetroServer setting this server's address, where
                   Mono reads it for the program started by stubs/start.sh ($HOME/.local/share/...; start
                   both with the same private HOME to keep it to one run)
The first line printed is "update server: http://127.0.0.1:PORT". Files added to or removed from the folder
change the next answer.
"""
import argparse, hashlib, http.server, os, sys, tempfile, urllib.parse

ap = argparse.ArgumentParser()
ap.add_argument("--port", type=int, default=8080)
ap.add_argument("--dir")
ap.add_argument("--offer", action="append", default=[])
ap.add_argument("--point-program", action="store_true")
args = ap.parse_args()
folder = args.dir or tempfile.mkdtemp(prefix="update-server-")
os.makedirs(folder, exist_ok=True)
for v in args.offer:
    open(os.path.join(folder, "DT2-" + v.replace(".", "_") + ".zip"), "a").close()


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        url = urllib.parse.urlparse(self.path)
        if url.path != "/index.php" or "listupdates" not in urllib.parse.parse_qs(url.query):
            self.send_error(404)
            return
        body = "".join(name + "\n" for name in sorted(os.listdir(folder))).encode()
        self.send_response(200)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, fmt, *a):
        sys.stderr.write("update server: " + (fmt % a) + "\n")


server = http.server.HTTPServer(("127.0.0.1", args.port), Handler)
address = "http://127.0.0.1:%d" % server.server_address[1]
print("update server: " + address, flush=True)
if args.point_program:
    # Mono keeps user settings under the entry assembly (the launcher): <Company>/<exe>_Url_<sha1 of its code base>.
    launcher = os.path.join(os.path.dirname(os.path.abspath(__file__)), "..", "..", "src/bin/Debug/net48/DustToolLauncher.exe")
    code_base = "file://" + os.path.realpath(launcher)
    folder_cfg = os.path.join(os.path.expanduser("~"), ".local/share/DustToolLauncher",
                              "DustToolLauncher.exe_Url_" + hashlib.sha1(code_base.encode()).hexdigest())
    os.makedirs(folder_cfg, exist_ok=True)
    with open(os.path.join(folder_cfg, "user.config"), "w") as f:
        f.write('<?xml version="1.0" encoding="utf-8"?>\n<configuration>\n  <configSections>\n'
                '    <sectionGroup name="userSettings" type="System.Configuration.UserSettingsGroup, System, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089">\n'
                '      <section name="DustToolTest.Properties.Settings" type="System.Configuration.ClientSettingsSection, System, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" requirePermission="false" />\n'
                '    </sectionGroup>\n  </configSections>\n  <userSettings>\n    <DustToolTest.Properties.Settings>\n'
                '      <setting name="ZenvetroServer" serializeAs="String">\n        <value>' + address + '</value>\n      </setting>\n'
                '    </DustToolTest.Properties.Settings>\n  </userSettings>\n</configuration>\n')
    print("update server: ZenvetroServer set in " + os.path.join(folder_cfg, "user.config"), flush=True)
print("update server: listing " + folder, flush=True)
server.serve_forever()
