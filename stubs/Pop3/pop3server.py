# Stand-in for the POP3 mail server (mail.company.example) that veltevikSMSHelfer reads through DTnewMails.
# Serves each file of a folder (one RFC 822 mail a file, sorted by name) as a message of one mailbox;
# DELE marks a mail, QUIT removes the marked files. Plain POP3 on 127.0.0.1, USER/PASS only.
# Start: python3 stubs/Pop3/pop3server.py PORT FOLDER [USER PASSWORD]
import os
import socketserver
import sys

PORT = int(sys.argv[1])
ORDNER = sys.argv[2]
NUTZER = sys.argv[3] if len(sys.argv) > 3 else None
PASSWORT = sys.argv[4] if len(sys.argv) > 4 else None


class Pop3Handler(socketserver.StreamRequestHandler):
    def antwort(self, text):
        self.wfile.write((text + "\r\n").encode("latin-1"))

    def handle(self):
        self.antwort("+OK POP3 bereit")
        nutzer = None
        mails = None
        geloescht = set()
        while True:
            zeile = self.rfile.readline()
            if not zeile:
                return
            teile = zeile.decode("latin-1").strip().split(" ")
            befehl = teile[0].upper()
            arg = teile[1:]
            if befehl == "CAPA":
                self.antwort("+OK\r\nUSER\r\nUIDL\r\n.")
            elif befehl == "USER":
                nutzer = " ".join(arg)
                self.antwort("+OK")
            elif befehl == "PASS":
                if nutzer is None or (NUTZER is not None and (nutzer != NUTZER or " ".join(arg) != PASSWORT)):
                    self.antwort("-ERR Anmeldung abgelehnt")
                else:
                    mails = []
                    for name in sorted(os.listdir(ORDNER)):
                        pfad = os.path.join(ORDNER, name)
                        if os.path.isfile(pfad):
                            with open(pfad, "rb") as f:
                                mails.append((pfad, f.read().replace(b"\r\n", b"\n").replace(b"\n", b"\r\n")))
                    self.antwort("+OK %d Mails" % len(mails))
            elif befehl == "QUIT":
                for i in geloescht:
                    os.remove(mails[i][0])
                self.antwort("+OK")
                return
            elif mails is None:
                self.antwort("-ERR nicht angemeldet")
            elif befehl == "NOOP" or befehl == "RSET":
                if befehl == "RSET":
                    geloescht.clear()
                self.antwort("+OK")
            elif befehl == "STAT":
                offen = [m for i, m in enumerate(mails) if i not in geloescht]
                self.antwort("+OK %d %d" % (len(offen), sum(len(m[1]) for m in offen)))
            elif befehl in ("LIST", "UIDL", "RETR", "DELE") and arg:
                i = int(arg[0]) - 1
                if i < 0 or i >= len(mails) or i in geloescht:
                    self.antwort("-ERR keine solche Mail")
                elif befehl == "LIST":
                    self.antwort("+OK %d %d" % (i + 1, len(mails[i][1])))
                elif befehl == "UIDL":
                    self.antwort("+OK %d %s" % (i + 1, os.path.basename(mails[i][0])))
                elif befehl == "DELE":
                    geloescht.add(i)
                    self.antwort("+OK")
                else:
                    daten = b"\r\n".join((b"." + z if z.startswith(b".") else z) for z in mails[i][1].split(b"\r\n"))
                    self.wfile.write(b"+OK\r\n" + daten + (b"" if daten.endswith(b"\r\n") else b"\r\n") + b".\r\n")
            elif befehl in ("LIST", "UIDL"):
                zeilen = ["+OK"]
                for i, m in enumerate(mails):
                    if i not in geloescht:
                        zeilen.append("%d %s" % (i + 1, len(m[1]) if befehl == "LIST" else os.path.basename(m[0])))
                self.antwort("\r\n".join(zeilen + ["."]))
            else:
                self.antwort("-ERR unbekannter Befehl")


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


Server(("127.0.0.1", PORT), Pop3Handler).serve_forever()
