#!/usr/bin/env python3
"""Stand-in for the Gardavex server, which can't be had here.

A small working replacement of the two calls that Gardavex Driver makes, written from the
driver's own code (Uploader, CommunicationUtil, UploadComponent):
- func=client_check: 202 with a server_version header for a known customer_id and crypt_key,
  300 with the reason in the body for an unknown pair.
- func=sync: takes the file out of the driver's body, undoes the XOR with the organisation's
  key when the configuration sends it crypted, stores the PDF in the given folder and answers
  200 with a header text and a body that name the stored file; or 300 with the reason.
It knows the organisations listed in organisations.txt beside this file.

Usage: python3 gardavex_server.py PORT STORE_FOLDER
"""
import email.parser
import email.policy
import os
import sys
import time
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

HERE = os.path.dirname(os.path.abspath(__file__))


def load_organisations():
    """customer_id -> crypt_key, one 'customer_id crypt_key' pair a line."""
    organisations = {}
    with open(os.path.join(HERE, "organisations.txt"), encoding="utf-8") as f:
        for line in f:
            parts = line.split()
            if len(parts) == 2 and not line.startswith("#"):
                organisations[parts[0]] = parts[1]
    return organisations


def xor(data, key):
    return bytes(b ^ key[i % len(key)] for i, b in enumerate(data))


def file_from_body(body, content_type):
    """The file's bytes: the part named "filename" of the multipart/form-data body."""
    head = b"Content-Type: " + content_type.encode("ascii") + b"\r\n\r\n"
    message = email.parser.BytesParser(policy=email.policy.HTTP).parsebytes(head + body)
    for part in message.iter_parts():
        if part.get_param("name", header="content-disposition") == "filename":
            return part.get_payload(decode=True)
    raise ValueError("no file part")


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def answer(self, result, text, header_text=None, **headers):
        body = (text + "\n").encode("cp1252", "replace")
        self.send_response(200)
        self.send_header("sync_result", str(result))
        if header_text:
            self.send_header("sync_header_text", header_text)
        for name, value in headers.items():
            self.send_header(name, value)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length") or 0))
        customer, key = self.headers.get("customer_id"), self.headers.get("crypt_key")
        known = load_organisations().get(customer) == key
        func = self.headers.get("func")
        if func == "client_check":
            if known:
                self.answer(202, "Organisation %s is known." % customer, server_version="stub-1")
            else:
                self.answer(300, "Unknown organisation or installation code: %s." % customer, server_version="stub-1")
        elif func == "sync":
            self.sync(body, customer, key, known)
        else:
            self.answer(300, "Unknown func: %s." % func)

    def sync(self, body, customer, key, known):
        if not known:
            self.answer(300, "Unknown organisation or installation code: %s." % customer, "Not stored")
            return
        try:
            data = file_from_body(body, self.headers.get("Content-Type", ""))
        except ValueError:
            self.answer(300, "No file found in the request.", "Not stored")
            return
        # A configuration with CryptData 1 XORs the file with the organisation's key.
        if not data.startswith(b"%PDF"):
            data = xor(data, key.encode("ascii"))
        if not data.startswith(b"%PDF"):
            self.answer(300, "The file is not a PDF.", "Not stored")
            return
        name = "%s-%s-%d.pdf" % (customer, time.strftime("%Y%m%d-%H%M%S"), time.time_ns() % 1000000)
        with open(os.path.join(self.server.store, name), "wb") as f:
            f.write(data)
        self.answer(200, "Stored %s (%d bytes) for %s." % (name, len(data), customer), "Invoice received")


def main():
    port, store = int(sys.argv[1]), sys.argv[2]
    os.makedirs(store, exist_ok=True)
    server = ThreadingHTTPServer(("127.0.0.1", port), Handler)
    server.store = store
    print("Gardavex stand-in on 127.0.0.1:%d, storing in %s" % (port, store), flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
