#!/usr/bin/env python3
"""Stand-in for the portal's SOAP web service (service.asmx) that TorneRel.Libraries.WebService.wsRef.Service calls.

Usage: service.py PORT DATA_FOLDER. Answers the six operations on 127.0.0.1, SOAP 1.1 document/literal wrapped:
the four file operations send the named file from the data folder's subfolder for the operation, base64, or a
SOAP fault when it is not there; the portal's commands are not known here, so ReturnValue and Html5ReturnValue
answer with the operation's name and the inputs they got.
"""
import base64
import os
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.etree import ElementTree
from xml.sax.saxutils import escape

SOAP = "http://schemas.xmlsoap.org/soap/envelope/"
NAMESPACE = "http://10.88.40.3/webservices/"  # the service's XML namespace: a name in the messages, not an address
FOLDERS = {"GetThemeBinaryFile": "Theme", "GetPictureThemeBinaryFile": "PictureTheme",
           "GetPictureBinaryFile": "Picture", "GetTemplateBinaryFile": "Template"}
COMMANDS = ("ReturnValue", "Html5ReturnValue")


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def do_POST(self):
        envelope = ElementTree.fromstring(self.rfile.read(int(self.headers["Content-Length"])))
        operation = envelope.find("{%s}Body" % SOAP)[0]
        name = operation.tag.split("}")[-1]
        inputs = [child.text or "" for child in operation]
        if name in COMMANDS:
            result = escape(name + " " + "|".join(inputs))
        elif name in FOLDERS and os.path.isfile(os.path.join(DATA, FOLDERS[name], os.path.basename(inputs[0]))):
            with open(os.path.join(DATA, FOLDERS[name], os.path.basename(inputs[0])), "rb") as f:
                result = base64.b64encode(f.read()).decode()
        else:
            reason = "No %s file named %s" % (FOLDERS[name], inputs[0]) if name in FOLDERS else "Unknown operation " + name
            return self.answer(500, "<soap:Fault><faultcode>soap:Client</faultcode><faultstring>%s</faultstring><detail/></soap:Fault>" % escape(reason))
        self.answer(200, '<{0}Response xmlns="{1}"><{0}Result>{2}</{0}Result></{0}Response>'.format(name, NAMESPACE, result))

    def answer(self, status, body):
        data = ('<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="%s"><soap:Body>%s</soap:Body></soap:Envelope>' % (SOAP, body)).encode()
        self.send_response(status)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


if __name__ == "__main__":
    DATA = sys.argv[2]
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
