#!/usr/bin/env python3
# Stand-in for the outside services the program calls: the CEP address service
# (GET /ws/<cep>/json/) and the CNPJ company-data service (GET /v1/cnpj/<cnpj>), the
# connectivity probe (GET /), the e-commerce store's API under /api (orders' status and
# start-handling, SKU reservations, warehouse balances) and the carrier's API under /mandae
# (pickup requests, the customer's latest pickup, cancelling). It answers from the JSON files of
# its data folder (dados/cep/<cep>.json, dados/cnpj/<cnpj>.json, dados/vtex/pedidos/<order>.json,
# dados/vtex/reservas/<warehouse>/<sku>.json) and keeps what it is sent there
# (dados/vtex/saldos/<warehouse>/<sku>.json, dados/mandae/<pickup>.json) on a loopback port.
# Usage: python3 servidor.py [port] [data folder]
import json, os, re, sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

PORTA = int(sys.argv[1]) if len(sys.argv) > 1 else 8094
DADOS = sys.argv[2] if len(sys.argv) > 2 else os.path.join(os.path.dirname(os.path.abspath(__file__)), 'dados')


def gravar(pasta, chave, dados):
    os.makedirs(os.path.join(DADOS, pasta), exist_ok=True)
    with open(os.path.join(DADOS, pasta, chave + '.json'), 'w', encoding='utf-8') as f:
        json.dump(dados, f, ensure_ascii=False)


def erro(mensagem):
    return json.dumps({'error': {'code': '400', 'message': mensagem}}, ensure_ascii=False)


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
        if self.path.startswith('/api/') and not self.loja():
            return
        m = re.match(r'^/api/oms/pvt/orders/([\w-]+)$', self.path)
        if m:
            pedido = ler('vtex/pedidos', m.group(1))
            return self.responder(pedido) if pedido else self.responder(erro('Order not found'), 404)
        m = re.match(r'^/api/logistics/pvt/inventory/reservations/([\w-]+)/(\d+)', self.path)
        if m:
            return self.responder(ler('vtex/reservas/' + m.group(1), m.group(2)) or '{"items": []}')
        m = re.match(r'^/mandae/v2/customers/(\w+)/orders/latest$', self.path)
        if m:
            if not self.transportadora():
                return
            coleta = ler('mandae/ultima', m.group(1))
            return self.responder(coleta) if coleta else self.responder(erro('Nenhum pedido'), 404)
        self.responder('{"erro": true}', 404)

    def corpo(self):
        return self.rfile.read(int(self.headers.get('Content-Length') or 0)).decode('utf-8')

    def loja(self):
        if self.headers.get('X-VTEX-API-AppKey') and self.headers.get('X-VTEX-API-AppToken'):
            return True
        self.responder(erro('Unauthorized'), 401)
        return False

    def transportadora(self):
        if self.headers.get('Authorization'):
            return True
        self.responder(erro('Token inválido'), 401)
        return False

    def do_POST(self):
        if self.path.startswith('/api/') and not self.loja():
            return
        m = re.match(r'^/api/oms/pvt/orders/([\w-]+)/start-handling$', self.path)
        if m:
            pedido = ler('vtex/pedidos', m.group(1))
            if not pedido:
                return self.responder(erro('Order not found'), 404)
            pedido = json.loads(pedido)
            pedido.update(status='handling', statusDescription='Preparando Entrega')
            gravar('vtex/pedidos', m.group(1), pedido)
            return self.responder('')
        if self.path == '/api/logistics/pvt/inventory/warehouseitembalances':
            try:
                saldos = json.loads(self.corpo())
                for saldo in saldos:
                    if not isinstance(saldo['quantity'], (int, float)):
                        raise ValueError
                    gravar('vtex/saldos/' + saldo['wareHouseId'], str(saldo['itemId']), saldo)
            except (ValueError, KeyError, TypeError):
                return self.responder(erro('Invalid body'), 400)
            return self.responder('true')
        if self.path == '/mandae/v2/orders/add-parcel' and self.transportadora():
            try:
                coleta = json.loads(self.corpo())
                if not coleta.get('items') or not coleta.get('customerId'):
                    raise ValueError
            except ValueError:
                return self.responder(erro('Requisição sem itens ou sem cliente'), 422)
            os.makedirs(os.path.join(DADOS, 'mandae'), exist_ok=True)
            numero = len([n for n in os.listdir(os.path.join(DADOS, 'mandae')) if n.endswith('.json')]) + 1
            coleta.update(id=numero, number='C%06d' % numero, url='http://127.0.0.1:%d/mandae/coletas/%d' % (PORTA, numero), status='Aberta')
            gravar('mandae', str(numero), coleta)
            gravar('mandae/ultima', coleta['customerId'], {k: coleta[k] for k in ('id', 'number', 'url')})
            return self.responder(json.dumps({'id': numero}))
        if self.path.startswith('/mandae/'):
            return
        self.responder('{"erro": true}', 404)

    def do_DELETE(self):
        m = re.match(r'^/mandae/v2/orders/(\d+)(?:/items/([\w-]+))?$', self.path)
        if not m or not self.transportadora():
            return m or self.responder('{"erro": true}', 404)
        coleta = ler('mandae', m.group(1))
        if not coleta:
            return self.responder(erro('Pedido não encontrado'), 404)
        coleta = json.loads(coleta)
        if m.group(2):
            coleta['items'] = [i for i in coleta['items'] if i.get('partnerItemId') != m.group(2)]
        else:
            coleta['status'] = 'Cancelada'
        gravar('mandae', m.group(1), coleta)
        self.responder(json.dumps({'id': coleta['id'], 'status': coleta['status'], 'items': len(coleta['items'])}))

    def log_message(self, *args):
        pass


if __name__ == '__main__':
    ThreadingHTTPServer(('127.0.0.1', PORTA), Servico).serve_forever()
