#!/usr/bin/env python3
"""Stand-in for the SMS gateway, which can't be had here.

Serves GET /outlook.php on 127.0.0.1 as the add-in's SMSGatewayAPI calls it, with JSON answers.
Users, contacts, groups and unreachable numbers come from a JSON data file; every message it
accepts is delivered a moment later by appending it to outbox.txt beside that file. Its licence
map refuses every licence.

    python3 gateway.py PORT [DATA_FILE]
"""
import json, os, re, sys, threading, time, uuid
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs

DELIVERY_SECONDS = 2
LICENSES = {"outlook": False, "telegram": False, "email2sms": False}

data_file = sys.argv[2] if len(sys.argv) > 2 else os.path.join(os.path.dirname(os.path.abspath(__file__)), "data.json")
outbox = os.path.join(os.path.dirname(os.path.abspath(data_file)), "outbox.txt")
messages = {}  # uid -> "wait" | "sent" | "fail"
lock = threading.Lock()


def load():
    with open(data_file, encoding="utf-8") as f:
        return json.load(f)


def deliver(uid, mode, number, text, unreachable):
    with lock:
        if number in unreachable:
            messages[uid] = "fail"
            return
        with open(outbox, "a", encoding="utf-8") as f:
            f.write("%s\t%s\t%s\t%s\t%s\n" % (time.strftime("%Y-%m-%d %H:%M:%S"), uid, mode, number, text.replace("\n", "\\n")))
        messages[uid] = "sent"


def answer(query):
    data = load()
    arg = lambda name: query.get(name, [""])[0]
    user = data["users"].get(arg("username"))
    if user is None or user["password"] != arg("password"):
        login = "incorrect"
    elif user.get("forbidden"):
        login = "forbidden"
    else:
        login = "successful"
    result = {"login": login, "license": LICENSES, "version": "1.0.0", "api": arg("api")}
    api = arg("api")

    if api == "contacts" and login == "successful":
        result["contacts"] = data["contacts"]
    elif api == "groups" and login == "successful":
        contacts = {c["id"]: c for c in data["contacts"]}
        result["groups"] = {
            str(i): {"id": str(i), "name": g["name"],
                     "contacts": {str(j): contacts[cid] for j, cid in enumerate(g["contacts"], 1)}}
            for i, g in enumerate(data["groups"], 1)}
    elif api == "send":
        number, text = arg("number"), arg("message")
        number_ok = re.fullmatch(r"\d{6,20}", number) is not None
        message_ok = len(text.strip()) > 0
        uid = "false"
        if login == "successful" and number_ok and message_ok:
            uid = uuid.uuid4().hex
            with lock:
                messages[uid] = "wait"
            threading.Timer(DELIVERY_SECONDS, deliver, (uid, arg("mode"), number, text, data.get("unreachable", []))).start()
        result["send"] = {"uid": uid, "type": arg("mode"), "number": number_ok, "message": message_ok}
    elif api == "check" and login == "successful":
        with lock:
            result["check"] = messages.get(arg("uid"), "untraceable")
    return result


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        if url.path != "/outlook.php":
            self.send_error(404)
            return
        body = json.dumps(answer(parse_qs(url.query, keep_blank_values=True))).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, format, *args):
        sys.stderr.write("gateway: %s\n" % (format % args))


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
