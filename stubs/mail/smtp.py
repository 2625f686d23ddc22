# A small working stand-in for the site's mail server (smtp.mailhost.example:587), on Debian's
# aiosmtpd: STARTTLS before login and mail, a login that it takes whatever the password (it keeps
# no accounts), and each mail kept in a Maildir folder.
# Usage: smtp.py PORT MAILDIR CERTDIR (CERTDIR holds cert.pem and key.pem)
import ssl, sys, threading
from aiosmtpd.controller import Controller
from aiosmtpd.handlers import Mailbox
from aiosmtpd.smtp import AuthResult

port, maildir, certs = sys.argv[1:]
tls = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
# Mono's SmtpClient asks for TLS 1.0, which OpenSSL allows only at security level 0.
tls.minimum_version = ssl.TLSVersion.TLSv1
tls.set_ciphers("DEFAULT:@SECLEVEL=0")
tls.load_cert_chain(certs + "/cert.pem", certs + "/key.pem")


def login(server, session, envelope, mechanism, auth_data):
    return AuthResult(success=True, handled=False)


Controller(Mailbox(maildir), hostname="127.0.0.1", port=int(port), tls_context=tls, require_starttls=True,
           authenticator=login).start()
threading.Event().wait()
