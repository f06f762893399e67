"""Stand-in for the file service and the base service that the updater calls (SOAP 1.1 over HTTP).

It is not the real server: it serves the files of one folder, on 127.0.0.1 only.
    python3 stubs/file_service.py FOLDER [PORT]      (PORT: 8731, as in src/App.config)
GetFileVersionTable lists every file under FOLDER with its last write time, DownloadFilesZip zips the
asked files that exist there, ClientExceptionReport prints the reported text; all else is a SOAP fault.
"""
import base64, datetime, http.server, io, os, sys, zipfile
import xml.etree.ElementTree as ET
from xml.sax.saxutils import escape

NS = "http://fileservice.example/"
ENVELOPE = ('<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/">'
            '<soap:Body>{}</soap:Body></soap:Envelope>')
FOLDER = os.path.realpath(sys.argv[1])


def file_paths():
    if not os.path.isdir(FOLDER):
        raise FileNotFoundError("no folder " + FOLDER)
    for root, _, names in os.walk(FOLDER):
        for name in sorted(names):
            yield os.path.relpath(os.path.join(root, name), FOLDER).replace(os.sep, "/")


def get_file_version_table(body):
    paths = list(file_paths())
    times = [datetime.datetime.fromtimestamp(os.path.getmtime(os.path.join(FOLDER, p))).isoformat() for p in paths]
    return ("<GetFileVersionTableResult><FilePathList>{}</FilePathList><TimeVersionList>{}</TimeVersionList>"
            "</GetFileVersionTableResult>").format("".join("<string>%s</string>" % escape(p) for p in paths),
                                                   "".join("<dateTime>%s</dateTime>" % t for t in times))


def download_files_zip(body):
    zipped = io.BytesIO()
    with zipfile.ZipFile(zipped, "w", zipfile.ZIP_DEFLATED) as archive:
        for element in body.iter("{%s}string" % NS):
            full_path = os.path.realpath(os.path.join(FOLDER, element.text or ""))
            if os.path.isfile(full_path) and full_path.startswith(FOLDER + os.sep):
                archive.write(full_path, element.text)
    return "<DownloadFilesZipResult>%s</DownloadFilesZipResult>" % base64.b64encode(zipped.getvalue()).decode()


def client_exception_report(body):
    print("ClientExceptionReport:", body.findtext("{%s}exception" % NS), flush=True)
    return ""


OPERATIONS = {"GetFileVersionTable": get_file_version_table, "DownloadFilesZip": download_files_zip,
              "ClientExceptionReport": client_exception_report}


class Handler(http.server.BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def do_POST(self):
        request = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        name = self.headers.get("SOAPAction", "").strip('"').rpartition("/")[2]
        try:
            body = ET.fromstring(request).find("{http://schemas.xmlsoap.org/soap/envelope/}Body")[0]
            if name not in OPERATIONS or body.tag != "{%s}%s" % (NS, name):
                raise ValueError("unknown operation " + name)
            status, answer = 200, '<{0}Response xmlns="{1}">{2}</{0}Response>'.format(name, NS, OPERATIONS[name](body))
        except Exception as error:
            status, answer = 500, "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>%s</faultstring></soap:Fault>" % escape(str(error))
        data = ENVELOPE.format(answer).encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


if __name__ == "__main__":
    http.server.ThreadingHTTPServer(("127.0.0.1", int(sys.argv[2]) if len(sys.argv) > 2 else 8731), Handler).serve_forever()
