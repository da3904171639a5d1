/*
 * Keeps the supplier records: lookup by code with the state abbreviation, a list for display, and
 * insert, update and delete. Incluir and Alterar share the Campos assignment list and the
 * Parametros array, so each placeholder in Campos must have a matching parameter there. Alterar
 * adds only @codigo for its WHERE clause, so the same twelve values are written on insert and on
 * update.
 */
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    class Fornecedor : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "fornecedor";
            _CampoPK = "for_codigo_IN";
        }

        public void RetornaroFornecedorPorCodigo(int pCodigo, ref DataRow pDR)
        {
            pDR = null;
            // The LEFT JOIN keeps a supplier whose state code matches no uf row, and IFNULL then
            // gives an empty abbreviation instead of null.
            CN.ExecutarQuery("SELECT fornecedor.*, IFNULL(uf_abreviatura_CH, '') AS uf_abreviatura_CH FROM fornecedor LEFT JOIN uf ON uf_codigo_IN = for_enduf_IN WHERE for_codigo_IN = @codigo",
                ref pDR, new MySqlParameter("@codigo", pCodigo));
        }

        public void RetornarTodosFornecedores(ref DataTable pDT)
        {
            // Only the columns shown in the list are read, ordered by company name.
            CN.ExecutarQuery("SELECT for_codigo_IN, for_razaosocial_VC, for_nomefantasia_VC, for_cnpj_VC, for_telefone_VC, for_email_VC FROM fornecedor ORDER BY for_razaosocial_VC", ref pDT);
        }

        /// <summary>
        /// Builds the twelve named parameters used by Campos; their names must stay in step with
        /// the placeholders there.
        /// </summary>
        private static MySqlParameter[] Parametros(string pRazaoSocial, string pNomeFantasia, string pCNPJ, int pNatureza, string pLogradouro,
            string pNumero, string pComplemento, string pBairro, string pCEP, string pMunicipio, string pTelefone, string pEmail)
        {
            return new[] { new MySqlParameter("@razao", pRazaoSocial), new MySqlParameter("@fantasia", pNomeFantasia), new MySqlParameter("@cnpj", pCNPJ),
                new MySqlParameter("@natureza", pNatureza), new MySqlParameter("@logradouro", pLogradouro), new MySqlParameter("@numero", pNumero),
                new MySqlParameter("@complemento", pComplemento), new MySqlParameter("@bairro", pBairro), new MySqlParameter("@cep", pCEP),
                new MySqlParameter("@municipio", pMunicipio), new MySqlParameter("@telefone", pTelefone), new MySqlParameter("@email", pEmail) };
        }

        /// <summary>
        /// MySQL's INSERT ... SET form lets the same column=value list serve both the insert and
        /// the update.
        /// </summary>
        private const string Campos = "for_razaosocial_VC=@razao, for_nomefantasia_VC=@fantasia, for_cnpj_VC=@cnpj, for_natureza_IN=@natureza, " +
            "for_endlogradouro_VC=@logradouro, for_endnumero_VC=@numero, for_endcomplemento_VC=@complemento, for_endbairro_VC=@bairro, " +
            "for_endcep_VC=@cep, for_endnomemunicipio_VC=@municipio, for_telefone_VC=@telefone, for_email_VC=@email";

        public void Incluir(string pRazaoSocial, string pNomeFantasia, string pCNPJ, int pNatureza, string pLogradouro, string pNumero,
            string pComplemento, string pBairro, string pCEP, string pMunicipio, string pTelefone, string pEmail)
        {
            CN.ExecutarQuery("INSERT INTO fornecedor SET " + Campos, Parametros(pRazaoSocial, pNomeFantasia, pCNPJ, pNatureza, pLogradouro, pNumero,
                pComplemento, pBairro, pCEP, pMunicipio, pTelefone, pEmail));
        }

        public void Alterar(int pCodigo, string pRazaoSocial, string pNomeFantasia, string pCNPJ, int pNatureza, string pLogradouro, string pNumero,
            string pComplemento, string pBairro, string pCEP, string pMunicipio, string pTelefone, string pEmail)
        {
            // Copied into a list so the key parameter can be appended without changing the shared
            // array's size.
            var p = new System.Collections.Generic.List<MySqlParameter>(Parametros(pRazaoSocial, pNomeFantasia, pCNPJ, pNatureza, pLogradouro, pNumero,
                pComplemento, pBairro, pCEP, pMunicipio, pTelefone, pEmail));
            p.Add(new MySqlParameter("@codigo", pCodigo));
            // The WHERE clause limits the update to the one supplier code.
            CN.ExecutarQuery("UPDATE fornecedor SET " + Campos + " WHERE for_codigo_IN = @codigo", p.ToArray());
        }

        public void Excluir(int pCodigo)
        {
            // Deletes by primary key only; a code that matches nothing changes no row.
            CN.ExecutarQuery("DELETE FROM fornecedor WHERE for_codigo_IN = @codigo", new MySqlParameter("@codigo", pCodigo));
        }
    }
}
