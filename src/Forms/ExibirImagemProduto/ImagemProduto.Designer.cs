using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrasaTec.Forms.ExibirImagemProduto
{
    partial class ImagemProduto
    {
        private Label label46;
        private PictureBox pctImagemSKU;
        private Label lblReferencia;
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ImagemProduto));
            label46 = new Label();
            pctImagemSKU = new PictureBox();
            lblReferencia = new Label();
            ((ISupportInitialize)pctImagemSKU).BeginInit();
            SuspendLayout();
            // 
            // label46
            // 
            label46.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label46.AutoSize = true;
            label46.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label46.ForeColor = Color.Black;
            label46.Location = new Point(9, 4);
            label46.Name = "label46";
            label46.Size = new Size(98, 14);
            label46.TabIndex = 140;
            label46.Text = "Imagem do Produto";
            // 
            // pctImagemSKU
            // 
            pctImagemSKU.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pctImagemSKU.BackColor = SystemColors.InactiveBorder;
            pctImagemSKU.BorderStyle = BorderStyle.FixedSingle;
            pctImagemSKU.Location = new Point(12, 21);
            pctImagemSKU.Name = "pctImagemSKU";
            pctImagemSKU.Size = new Size(396, 354);
            pctImagemSKU.TabIndex = 139;
            pctImagemSKU.TabStop = false;
            // 
            // lblReferencia
            // 
            lblReferencia.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblReferencia.AutoSize = true;
            lblReferencia.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblReferencia.ForeColor = Color.Black;
            lblReferencia.Location = new Point(12, 378);
            lblReferencia.Name = "lblReferencia";
            lblReferencia.Size = new Size(30, 14);
            lblReferencia.TabIndex = 141;
            lblReferencia.Text = "Ref.:";
            // 
            // ImagemProduto
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(419, 401);
            Controls.Add(lblReferencia);
            Controls.Add(label46);
            Controls.Add(pctImagemSKU);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "ImagemProduto";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Imagem Produto";
            Load += ImagemProduto_Load;
            ((ISupportInitialize)pctImagemSKU).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
