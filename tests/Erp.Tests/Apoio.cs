using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MySqlConnector;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Erp.Tests
{
    /// <summary>
    /// The test database (erp_teste, or the one ERP_TESTE_BANCO names) on the project's server (db/servidor.sh), made anew from
    /// db/schema.sql and db/seed.sql, and the session of a logged-in user.
    /// </summary>
    public static class BancoDeTeste
    {
        public static readonly string Banco = Environment.GetEnvironmentVariable("ERP_TESTE_BANCO") ?? "erp_teste";
        public static readonly string Conexao = "Server=127.0.0.1;Port=3307;Database=" + Banco + ";User ID=root;Password=;SslMode=None;AllowUserVariables=true;CharSet=utf8mb4";

        public static string Raiz
        {
            get
            {
                string d = AppDomain.CurrentDomain.BaseDirectory;
                while (!Directory.Exists(Path.Combine(d, "db"))) d = Path.GetDirectoryName(d);
                return d;
            }
        }

        public static void Recriar(int pUsuario = 1)
        {
            Environment.SetEnvironmentVariable("ERP_CONEXAO", Conexao);
            using (MySqlConnection cn = new MySqlConnection(Conexao.Replace("Database=" + Banco + ";", "")))
            {
                cn.Open();
                string sql = "DROP DATABASE IF EXISTS " + Banco + "; CREATE DATABASE " + Banco + "; USE " + Banco + ";\n" +
                    File.ReadAllText(Path.Combine(Raiz, "db", "schema.sql")) + "\n" + File.ReadAllText(Path.Combine(Raiz, "db", "seed.sql"));
                new MySqlCommand(sql, cn).ExecuteNonQuery();
            }
            Entrar(pUsuario);
        }

        public static void Entrar(int pUsuario)
        {
            dllConexao.Ambiente a = dllConexao.Ambiente.ObterInstancia();
            a.Empresa = 1;
            a.CodigoUsuario = pUsuario;
            a.LoginUsuario = pUsuario == 1 ? "adm" : "consulta";
        }

        public static object Valor(string pSQL)
        {
            using (MySqlConnection cn = new MySqlConnection(Conexao))
            {
                cn.Open();
                return new MySqlCommand(pSQL, cn).ExecuteScalar();
            }
        }

        public static void Executar(string pSQL)
        {
            using (MySqlConnection cn = new MySqlConnection(Conexao))
            {
                cn.Open();
                new MySqlCommand(pSQL, cn).ExecuteNonQuery();
            }
        }
    }

    /// <summary>
    /// Reaches the private parts of a form, and answers its message boxes: while an action runs,
    /// every message box is recorded and closed with its default button, and every other window
    /// it opens modally is handed to pAoAbrir (or closed).
    /// </summary>
    public static class Tela
    {
        public static T Campo<T>(object pObjeto, string pNome)
        {
            for (Type t = pObjeto.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(pNome, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(pObjeto);
            }
            throw new MissingFieldException(pObjeto.GetType().Name, pNome);
        }

        public static object Invocar(object pObjeto, string pMetodo, params object[] pArgs)
        {
            MethodInfo m = pObjeto.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(x => x.Name == pMetodo && x.GetParameters().Length == pArgs.Length);
            try { return m.Invoke(pObjeto, pArgs); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        public static void Clicar(object pForm, string pMetodo)
        {
            Invocar(pForm, pMetodo, null, EventArgs.Empty);
        }

        /// <summary>
        /// Runs the action; returns the texts of the message boxes it showed, answered with
        /// pResposta of their text when given.
        /// </summary>
        public static List<string> Mensagens(Action pAcao, Action<Form> pAoAbrir = null, Func<string, DialogResult> pResposta = null)
        {
            List<string> textos = new List<string>();
            HashSet<Form> vistos = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (vistos.Contains(f) || !f.Visible) continue;
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        FieldInfo texto = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        string t = texto == null ? f.Text : (string)texto.GetValue(f);
                        textos.Add(t);
                        vistos.Add(f);
                        f.DialogResult = pResposta == null ? DialogResult.OK : pResposta(t);
                        f.Close();
                    }
                    else if (f.Modal)
                    {
                        vistos.Add(f);
                        Form janela = f;
                        janela.BeginInvoke(new Action(() =>
                        {
                            if (pAoAbrir != null) pAoAbrir(janela);
                            if (!janela.IsDisposed) janela.Close();
                        }));
                    }
                }
            };
            timer.Start();
            try { pAcao(); }
            finally { timer.Stop(); timer.Dispose(); }
            return textos;
        }

        /// <summary>Runs the action answering Yes to every question box; returns the texts.</summary>
        public static List<string> Sim(Action pAcao)
        {
            List<string> textos = new List<string>();
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f.GetType().Name == "MessageBoxForm" && f.Visible)
                    {
                        FieldInfo texto = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        textos.Add(texto == null ? f.Text : (string)texto.GetValue(f));
                        f.DialogResult = DialogResult.Yes;
                        f.Close();
                    }
            };
            timer.Start();
            try { pAcao(); } finally { timer.Stop(); timer.Dispose(); }
            return textos;
        }

        /// <summary>Closes the windows opened since pAntes and returns them.</summary>
        public static List<Form> FecharNovas(List<Form> pAntes)
        {
            List<Form> novas = Application.OpenForms.Cast<Form>().Where(f => !pAntes.Contains(f)).ToList();
            foreach (Form f in novas) f.Close();
            return novas;
        }

        public static List<Form> Abertas()
        {
            return Application.OpenForms.Cast<Form>().ToList();
        }

        /// <summary>Runs the form messages until the condition holds (20 s at most); returns it.</summary>
        public static bool Esperar(Func<bool> pCondicao)
        {
            for (int i = 0; i < 200 && !pCondicao(); i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(100);
            }
            return pCondicao();
        }
    }

    /// <summary>
    /// The printer and viewer stand-ins (stubs/impressora/lp, stubs/visualizador/xdg-open) writing
    /// into new folders under the temporary folder ($ERP_SPOOL, $ERP_VISUALIZADOS).
    /// </summary>
    public static class Saida
    {
        static readonly string Pasta = Path.Combine(Path.GetTempPath(), "erp-saida");

        /// <summary>Empties the folders and points the stand-ins at them.</summary>
        public static void Limpar()
        {
            if (Directory.Exists(Pasta)) Directory.Delete(Pasta, true);
            Environment.SetEnvironmentVariable("ERP_SPOOL", Path.Combine(Pasta, "spool"));
            Environment.SetEnvironmentVariable("ERP_VISUALIZADOS", Path.Combine(Pasta, "visualizados"));
        }

        /// <summary>The PDFs the printer got since Limpar.</summary>
        public static string[] Impressos(string pImpressora)
        {
            return Pdfs(Path.Combine(Pasta, "spool", pImpressora));
        }

        /// <summary>The PDFs the viewer was handed since Limpar.</summary>
        public static string[] Visualizados()
        {
            return Pdfs(Path.Combine(Pasta, "visualizados"));
        }

        static string[] Pdfs(string pPasta)
        {
            return Directory.Exists(pPasta) ? Directory.GetFiles(pPasta, "*.pdf") : new string[0];
        }
    }
}
