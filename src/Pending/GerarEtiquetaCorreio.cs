using System;

namespace BrasaTec.PDF
{
    /// <summary>Placeholder of the first-commit PDF class, until its issue joins it to the build.</summary>
    public partial class GerarEtiquetaCorreio
    {
        public void GerarRelatorioFinanceiro(int pTitulo)
        {
            throw new NotImplementedException();
        }
    }
}
