/*
 * Supplies the program's named images as 16 × 16 bitmaps through one helper. Each property get
 * calls Vazia and returns a new blank bitmap, so callers get separate objects and nothing is
 * cached. Every name yields the same empty image.
 */
using System.Drawing;

namespace BrasaTec.Properties
{
    /// <summary>
    /// The program's images, not part of this source: blank 16 x 16 placeholders under the names
    /// the code uses.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Bitmap holds a GDI+ handle, and each call creates a new one that the caller owns and
        /// disposes.
        /// </summary>
        private static Bitmap Vazia()
        {
            return new Bitmap(16, 16);
        }

        internal static Bitmap bolaazul { get { return Vazia(); } }
        internal static Bitmap bolacinza { get { return Vazia(); } }
        internal static Bitmap bolaverde { get { return Vazia(); } }
        internal static Bitmap bolavermelha { get { return Vazia(); } }
        internal static Bitmap quadradoazul { get { return Vazia(); } }
        internal static Bitmap quadradocinza { get { return Vazia(); } }
        internal static Bitmap quadradovermelho { get { return Vazia(); } }
        internal static Bitmap tituloaberto { get { return Vazia(); } }
        internal static Bitmap titulobaixado { get { return Vazia(); } }
        internal static Bitmap trianguloamarelo { get { return Vazia(); } }
        internal static Bitmap trianguloazul { get { return Vazia(); } }
        internal static Bitmap quadradoamarelo { get { return Vazia(); } }
        internal static Bitmap Transferir { get { return Vazia(); } }
        internal static Bitmap troca_pequeno { get { return Vazia(); } }
        internal static Bitmap trianguloverde { get { return Vazia(); } }
        internal static Bitmap triangulovermelho { get { return Vazia(); } }
        internal static Bitmap confirma_pequeno { get { return Vazia(); } }
        internal static Bitmap exclamacao_menor { get { return Vazia(); } }

        #region Pedido de facção
        internal static Bitmap bolaamarela { get { return Vazia(); } }
        internal static Bitmap quadradoverde { get { return Vazia(); } }
        #endregion
    }
}
