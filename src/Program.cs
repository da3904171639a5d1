/*
 * Shows a login dialog and runs the main window only when login succeeds; exceptions during
 * startup or the main loop appear in a message box.
 */
using System;
using System.Windows.Forms;
using BrasaTec.Forms.Principal;

namespace BrasaTec
{
    static class Program
    {
        /// <summary>
        /// Ponto de entrada principal para o aplicativo.
        /// </summary>
        [STAThread]
        static void Main()
        {

            bool sistemaOnline = true;
            try
            {
                if (sistemaOnline)
                {
                    Application.EnableVisualStyles();
                    // Must run before any form is created, hence before the two constructors
                    // below.
                    Application.SetCompatibleTextRenderingDefault(false);

                    BrasaTec.Forms.Principal.Login login = new Forms.Principal.Login();
                    BrasaTec.Forms.Principal.Principal principal = new Forms.Principal.Principal();

                    // ShowDialog blocks until the login window closes, so LoginOK is read only
                    // afterwards.
                    login.ShowDialog();
                    if (login.LoginOK == false)
                    {
                        // No message loop has started yet, so Main simply falls through and
                        // returns.
                        Application.Exit();
                    }
                    else
                    {
                        Application.Run(principal);
                    }
                }
                else
                {
                    //NAO Inicia Sistem
                    Application.Exit();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }
    }
}
