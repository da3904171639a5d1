using System.Windows.Forms;

namespace BrasaTec.Forms.Email
{
    /// <summary>Screen opened from Principal; it shows its title only.</summary>
    public class Envio_Email : Form
    {
        public Envio_Email()
        {
            Text = "E-mail";
        }
    }
}
