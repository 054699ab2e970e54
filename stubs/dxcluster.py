#!/usr/bin/env python3
"""Stand-in DX cluster server (a real cluster runs at another station and none is packaged).
Usage: dxcluster.py PORT. Listens on 127.0.0.1, asks each client "login:", reads its call, and relays
every spot a client posts as "DX <kHz> <call> <comment>" to all clients as a cluster spot line."""
import socketserver, sys, threading, time

clients, lock = [], threading.Lock()


class Client(socketserver.StreamRequestHandler):
    def handle(self):
        self.wfile.write(b"login: ")
        call = self.rfile.readline().decode(errors="replace").strip().upper()
        self.wfile.write(f"Hello {call}\r\n".encode())
        with lock:
            clients.append(self.wfile)
        try:
            for raw in self.rfile:
                words = raw.decode(errors="replace").split(None, 3)
                if len(words) < 3 or words[0].upper() != "DX":
                    continue
                comment = words[3].strip() if len(words) > 3 else ""
                line = f"DX de {call}:{words[1]:>11}  {words[2].upper():<12} {comment:<30} {time.strftime('%H%MZ', time.gmtime())}\r\n"
                with lock:
                    for wfile in clients:
                        try:
                            wfile.write(line.encode())
                        except OSError:
                            pass
        finally:
            with lock:
                clients.remove(self.wfile)


class Server(socketserver.ThreadingTCPServer):
    daemon_threads = allow_reuse_address = True


Server(("127.0.0.1", int(sys.argv[1])), Client).serve_forever()
