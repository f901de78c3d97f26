// Stand-in for the maker's TELVOVIO.BPOBack library: the back-office types and their stored codes (written from this project's callers).
using System;

namespace TELVOVIO.BPOBack.DML
{
    /// <summary>
    /// Tipos do back-office e as conversões entre os membros e os códigos gravados no banco.
    /// </summary>
    public class TiposBack
    {
        #region => MetodosCrediLink

        /// <summary>
        /// Métodos de consulta ao bureau cujas respostas ficam guardadas (JD_SP_BIGDATA_*).
        /// </summary>
        public enum MetodosCrediLink
        {
            CompletaFone = 1,
            DadosTelefone = 2,
            EnderecosFone = 3
        }

        /// <summary>
        /// Converte o método para o código gravado: o nome do método em maiúsculas
        /// ("COMPLETAFONE", "DADOSTELEFONE", "ENDERECOSFONE").
        /// </summary>
        public static string ConverterMetodosCrediLink(MetodosCrediLink pMetodo)
        {
            switch (pMetodo)
            {
                case MetodosCrediLink.CompletaFone: return "COMPLETAFONE";
                case MetodosCrediLink.DadosTelefone: return "DADOSTELEFONE";
                case MetodosCrediLink.EnderecosFone: return "ENDERECOSFONE";
                default: throw new ArgumentOutOfRangeException("pMetodo", pMetodo, "Método de consulta inválido.");
            }
        }

        #endregion

        #region => TipoConsultaFonte

        /// <summary>
        /// Empresa (fonte) de consulta de um plano de consultas. O código gravado é o número do
        /// membro.
        /// </summary>
        public enum TipoConsultaFonte
        {
            NaoDefinido = 0,
            CrediLink = 1
        }

        /// <summary>
        /// Converte o código gravado para a fonte; um código desconhecido dá NaoDefinido.
        /// </summary>
        public static TipoConsultaFonte ConverterTipoConsultaFonte(int pCodigo)
        {
            return Enum.IsDefined(typeof(TipoConsultaFonte), pCodigo) ? (TipoConsultaFonte)pCodigo : TipoConsultaFonte.NaoDefinido;
        }

        /// <summary>
        /// Converte a fonte para o código gravado.
        /// </summary>
        public static int ConverterTipoConsultaFonte(TipoConsultaFonte pTipo)
        {
            return (int)pTipo;
        }

        #endregion

        #region => MetodoConsultaFonte

        /// <summary>
        /// Método de consulta de uma fonte. O código gravado é o número do membro.
        /// </summary>
        public enum MetodoConsultaFonte
        {
            NaoDefinido = 0,
            CompletaFone = 1,
            DadosTelefone = 2,
            EnderecosFone = 3
        }

        /// <summary>
        /// Converte o código gravado para o método; um código desconhecido dá NaoDefinido.
        /// </summary>
        public static MetodoConsultaFonte ConverterMetodoConsultaFonte(int pCodigo)
        {
            return Enum.IsDefined(typeof(MetodoConsultaFonte), pCodigo) ? (MetodoConsultaFonte)pCodigo : MetodoConsultaFonte.NaoDefinido;
        }

        /// <summary>
        /// Converte o método para o código gravado.
        /// </summary>
        public static int ConverterMetodoConsultaFonte(MetodoConsultaFonte pMetodo)
        {
            return (int)pMetodo;
        }

        /// <summary>
        /// Descrição do método para exibição.
        /// </summary>
        public static string ConverterDescricaoMetodoConsultaFonte(MetodoConsultaFonte pMetodo)
        {
            switch (pMetodo)
            {
                case MetodoConsultaFonte.CompletaFone: return "Dados Básicos";
                case MetodoConsultaFonte.DadosTelefone: return "Dados do Telefone";
                case MetodoConsultaFonte.EnderecosFone: return "Endereços";
                default: return String.Empty;
            }
        }

        #endregion

        #region => TipoProposta

        /// <summary>
        /// Tipo de proposta no back-office. Os tipos de cartão têm aqui o código do tipo de cartão
        /// (TiposCartao.TipoProposta) mais 10.
        /// </summary>
        public enum TipoProposta
        {
            NaoDefinido = 0,
            CartaoNaoDefinido = 10,
            CartaoDeCredito = 11,
            CartaoMaisSaqueRotativo = 12,
            CartaoMaisSaqueParcelado = 13,
            CartaoSaqueComplementar = 14,
            CartaoSaqueRotativo = 15,
            CartaoSaqueParcelado = 16,
            CartaoSaqueRefin = 17,
            CartaoCompraDeDivida = 18,
            CartaoSaqueComplementarExterno = 19,
            CartaoSaqueRefinExterno = 20
        }

        /// <summary>
        /// Converte o código para o tipo de proposta; um código desconhecido dá NaoDefinido.
        /// </summary>
        public static TipoProposta ConverterTipoProposta(int pCodigo)
        {
            return Enum.IsDefined(typeof(TipoProposta), pCodigo) ? (TipoProposta)pCodigo : TipoProposta.NaoDefinido;
        }

        #endregion

        #region => TipoHistoricoLiberacao

        /// <summary>
        /// Forma de liberação de um histórico financeiro. Códigos gravados: "B" boleto,
        /// "T" transferência (TED).
        /// </summary>
        public enum TipoHistoricoLiberacao
        {
            NaoDefinido = 0,
            Boleto = 1,
            Transferencia = 2
        }

        /// <summary>
        /// Converte o código gravado para o tipo; um código vazio ou desconhecido dá NaoDefinido.
        /// </summary>
        public static TipoHistoricoLiberacao ConverterTipoHistoricoLiberacao(string pCodigo)
        {
            switch ((pCodigo ?? String.Empty).Trim().ToUpperInvariant())
            {
                case "B": return TipoHistoricoLiberacao.Boleto;
                case "T": return TipoHistoricoLiberacao.Transferencia;
                default: return TipoHistoricoLiberacao.NaoDefinido;
            }
        }

        #endregion
    }
}
