#!/usr/bin/env python3
# Stand-in for the SAT monitor program (the CF-e fiscal device's host program). The sale screen
# hands it files in fixed Windows folders, which under Mono are plain file names in the working
# folder: "...\monitora\Envia\CFe_<sale>.tx2" (the CF-e's tx2) is answered with
# "...\monitora\Envia\Retorno\CFe_<sale>.tx2" ("status,key,message"), and
# "...\monitora\Cancela\CFe_<sale>.tx2" ("Chavenota=<key>") with
# "...\monitora\cancela\Retorno\CFe_<sale>.tx2". The key is built from the tx2's UF and CNPJ
# (model 59, device series 1, the CF-e number counted in sat-monitor.txt, mod-11 check digit).
# Usage: monitor.py <working folder>; it polls the folder until stopped.
import os
import re
import sys
import time

PASTA = sys.argv[1] if len(sys.argv) > 1 else "."
BASE = "C:\\Program Files (x86)\\ManagerNeverStop\\monitora\\"
ENVIA, CANCELA = BASE + "Envia\\CFe_", BASE + "Cancela\\CFe_"
CONTADOR = os.path.join(PASTA, "sat-monitor.txt")


def proximo_numero():
    numero = int(open(CONTADOR).read()) + 1 if os.path.exists(CONTADOR) else 1
    open(CONTADOR, "w").write(str(numero))
    return numero


def digito(chave):
    soma = sum(int(c) * (2 + i % 8) for i, c in enumerate(reversed(chave)))
    resto = soma % 11
    return "0" if resto < 2 else str(11 - resto)


def campo(texto, nome, padrao):
    achado = re.search(nome + r"=(\d+)", texto)
    return achado.group(1) if achado else padrao


def responder(arquivo, venda):
    texto = open(arquivo, encoding="utf-8", errors="replace").read()
    uf = campo(texto, "cUF_B02", "35")[:2].rjust(2, "0")
    cnpj = campo(texto, "CNPJ_C02", "0" * 14)[-14:].rjust(14, "0")
    numero = proximo_numero()
    chave = uf + time.strftime("%y%m") + cnpj + "59" + "000000001" + str(numero).rjust(6, "0") + str(int(venda) % 1000000).rjust(6, "0")
    chave += digito(chave)
    open(os.path.join(PASTA, BASE + "Envia\\Retorno\\CFe_" + venda + ".tx2"), "w").write("06000," + chave + ",Emitido com sucesso")


def cancelar(arquivo, venda):
    chave = open(arquivo).read().replace("Chavenota=", "").strip()
    open(os.path.join(PASTA, BASE + "cancela\\Retorno\\CFe_" + venda + ".tx2"), "w").write("07000," + chave + ",Cupom cancelado com sucesso")


while True:
    for nome in os.listdir(PASTA):
        for prefixo, acao in ((ENVIA, responder), (CANCELA, cancelar)):
            if nome.startswith(prefixo) and nome.endswith(".tx2"):
                caminho = os.path.join(PASTA, nome)
                acao(caminho, nome[len(prefixo):-4])
                os.remove(caminho)
    time.sleep(0.3)
