# Stand-in for the bundle server (ConstString.Uri, https://bundles.example/LIVE/Bundles/): serves a folder
# over HTTPS on 127.0.0.1:443 with a self-signed certificate. Usage: server.py <folder> <cert.pem> <key.pem>
import functools, http.server, ssl, sys

root, cert, key = sys.argv[1:4]
httpd = http.server.ThreadingHTTPServer(("127.0.0.1", 443), functools.partial(http.server.SimpleHTTPRequestHandler, directory=root))
context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
context.load_cert_chain(cert, key)
httpd.socket = context.wrap_socket(httpd.socket, server_side=True)
httpd.serve_forever()
