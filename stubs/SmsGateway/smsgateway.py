# Stand-in for two web servers that veltevikSMSHelfer calls over HTTP:
# - the SMS gateway (gate1.goyyamobile.com/sms/sendsms.asp): each message it is asked to send is
#   written to the folder SMSORDNER as one file NNNN.txt (the query's fields, text decoded as Latin-1);
#   it answers "OK <Nummer>".
# - the results page View2.aspx?LIGA=<Staffel> (192.168.10.240/veltevik/Handball/View2.aspx): renders
#   the league's played games and its table from the SQL Server stand-in's catalog file (SQLite):
#   teams are the CLIENTLIGA rows whose Liga shares the first 33 characters with the Staffel and
#   ends in 000, games the CLIENTSPIELE rows between them with a result (Punkte1 + Punkte2 > 0).
# Start: python3 stubs/SmsGateway/smsgateway.py PORT SMSORDNER HANDBALL.sqlite
import datetime
import html
import http.server
import os
import sqlite3
import sys
import urllib.parse

PORT = int(sys.argv[1])
SMSORDNER = sys.argv[2]
DATENBANK = sys.argv[3]


def datum(wert):
    if isinstance(wert, (int, float)):
        return datetime.datetime(1900, 1, 1) + datetime.timedelta(days=wert)
    for f in ("%Y-%m-%d %H:%M:%S.%f", "%Y-%m-%d %H:%M:%S", "%Y-%m-%dT%H:%M:%S", "%Y-%m-%d", "%d.%m.%Y %H:%M:%S", "%d.%m.%Y"):
        try:
            return datetime.datetime.strptime(str(wert), f)
        except ValueError:
            pass
    return datetime.datetime.min


def view2(liga):
    con = sqlite3.connect(DATENBANK)
    teams = con.execute("SELECT Liga, Name FROM CLIENTLIGA WHERE substr(Liga, 1, 33) = ? AND substr(Liga, 37, 3) = '000' AND Liga <> ?",
                        (liga[:33], liga)).fetchall()
    namen = dict(teams)
    spiele = [s for s in con.execute("SELECT Liga, SpielVon, Mannschaft1, Mannschaft2, Tore1, Tore2, Punkte1, Punkte2 FROM CLIENTSPIELE")
              if s[2] in namen and s[3] in namen and (s[6] or 0) + (s[7] or 0) > 0]
    con.close()
    spiele.sort(key=lambda s: datum(s[1]))
    tabelle = dict((t, [0, 0, 0]) for t in namen)   # Punkte, Tore, Gegentore
    for s in spiele:
        for t, p, tore, gegen in ((s[2], s[6], s[4], s[5]), (s[3], s[7], s[5], s[4])):
            tabelle[t][0] += p or 0
            tabelle[t][1] += tore or 0
            tabelle[t][2] += gegen or 0
    rang = sorted(tabelle, key=lambda t: (-tabelle[t][0], tabelle[t][2] - tabelle[t][1], namen[t]))

    def link(t):
        return '<a href="View2.aspx?LIGA=%s&amp;TEAM=%s&amp;Aktion=zeigen">%s</a>' % (liga, t, html.escape(namen[t]))

    h = ['<html><head><title>Ergebnisse</title></head><body>',
         '<table><tr><td><table><tr><th>Datum</th><th>Heim</th><th>Gast</th><th>Tore</th><th></th></tr>']
    for s in spiele:
        h.append('<tr><td><a href="View2.aspx?SPIEL=RV10%s;%s&amp;LIGA=%s">%s</a></td><td>%s</td><td>%s</td><td width="21">%s</td><td width="21">%s</td></tr>'
                 % (s[0], datum(s[1]).strftime("%d.%m.%Y"), liga, datum(s[1]).strftime("%d.%m.%Y"), link(s[2]), link(s[3]), s[4], s[5]))
    h.append('</table></td></tr></table>')
    h.append('<table><tr><th>Platz</th><th>Mannschaft</th><th>Tore</th><th>Punkte</th></tr>')
    for i, t in enumerate(rang):
        h.append('<tr><td>&nbsp;%d.</td><td>%s</td><td>%d:%d</td><td>%d</td></tr>' % (i + 1, link(t), tabelle[t][1], tabelle[t][2], tabelle[t][0]))
    h.append('</table></body></html>')
    return "\n".join(h)


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        pfad, _, abfrage = self.path.partition("?")
        felder = dict(urllib.parse.parse_qsl(abfrage, keep_blank_values=True, encoding="latin-1"))
        if pfad.endswith("/sendsms.asp"):
            nummer = len(os.listdir(SMSORDNER)) + 1
            with open(os.path.join(SMSORDNER, "%04d.txt" % nummer), "w", encoding="utf-8") as f:
                for k in ("absender", "typ", "empfaenger"):
                    f.write("%s=%s\n" % (k, felder.get(k, "")))
                f.write(felder.get("text", ""))
            self.senden(200, "OK %d" % nummer)
        elif pfad.endswith("/View2.aspx") and len(felder.get("LIGA", "")) == 39:
            self.senden(200, view2(felder["LIGA"]))
        else:
            self.senden(404, "nicht gefunden")

    def senden(self, code, text):
        daten = text.encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", "text/html; charset=utf-8")
        self.send_header("Content-Length", str(len(daten)))
        self.end_headers()
        self.wfile.write(daten)

    def log_message(self, *args):
        pass


http.server.ThreadingHTTPServer(("127.0.0.1", PORT), Handler).serve_forever()
