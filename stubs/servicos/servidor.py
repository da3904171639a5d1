#!/usr/bin/env python3
# Stand-in for the outside look-up services the program calls: the CEP address service
# (GET /ws/<cep>/json/) and the CNPJ company-data service (GET /v1/cnpj/<cnpj>), plus the
# connectivity probe (GET /). It answers from the JSON files of its data folder
# (dados/cep/<cep>.json, dados/cnpj/<cnpj>.json) on a loopback port.
# Usage: python3 servidor.py [port] [data folder]
import json, os, re, sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

PORTA = int(sys.argv[1]) if len(sys.argv) > 1 else 8094
DADOS = sys.argv[2] if len(sys.argv) > 2 else os.path.join(os.path.dirname(os.path.abspath(__file__)), 'dados')


def ler(pasta, chave):
    caminho = os.path.join(DADOS, pasta, chave + '.json')
    if not os.path.isfile(caminho):
        return None
    with open(caminho, encoding='utf-8') as f:
        return f.read()


class Servico(BaseHTTPRequestHandler):
    def responder(self, texto, codigo=200):
        corpo = texto.encode('utf-8')
        self.send_response(codigo)
        self.send_header('Content-Type', 'application/json; charset=utf-8')
        self.send_header('Content-Length', str(len(corpo)))
        self.end_headers()
        self.wfile.write(corpo)

    def do_GET(self):
        m = re.match(r'^/ws/([0-9-]+)/json/?$', self.path)
        if m:
            cep = re.sub(r'\D', '', m.group(1))
            return self.responder(ler('cep', cep) or json.dumps({'erro': True}))
        m = re.match(r'^/v1/cnpj/([0-9./-]+)$', self.path)
        if m:
            cnpj = re.sub(r'\D', '', m.group(1))
            return self.responder(ler('cnpj', cnpj) or json.dumps({'status': 'ERROR', 'message': 'CNPJ inválido'}))
        if self.path == '/':
            return self.responder('{"status": "OK"}')
        self.responder('{"erro": true}', 404)

    def log_message(self, *args):
        pass


if __name__ == '__main__':
    ThreadingHTTPServer(('127.0.0.1', PORTA), Servico).serve_forever()
