// Stand-in for the maker's TELVOVIO.BPOPadrao library: the shared enums and their stored codes (written from this project's callers).
using System;
using System.ComponentModel;
using TELVOVIO.Util.Tipos;

namespace TELVOVIO.BPOPadrao.DML
{
    /// <summary>
    /// Enums comuns (pessoa, conta, endereço, telefone...) e a conversão de cada um para o código
    /// gravado no banco e de volta. Os enums de código texto guardam o código em [DefaultValue]
    /// (por exemplo "F"/"J"); os de código número gravam o próprio número do membro.
    /// Na leitura, um código que não corresponde a nenhum membro dá NaoDefinido.
    /// TiposCartao herda desta classe.
    /// </summary>
    public class Tipos
    {
        #region [ Enums ]

        /// <summary>
        /// Código texto: "F" física, "J" jurídica.
        /// </summary>
        public enum TipoPessoa
        {
            NaoDefinido = 0,
            [DefaultValue("F")]
            Fisica = 1,
            [DefaultValue("J")]
            Juridica = 2
        }

        /// <summary>
        /// Código texto: "M" masculino, "F" feminino.
        /// </summary>
        public enum Sexo
        {
            NaoDefinido = 0,
            [DefaultValue("M")]
            Masculino = 1,
            [DefaultValue("F")]
            Feminino = 2
        }

        /// <summary>
        /// Código número.
        /// </summary>
        public enum EstadoCivil
        {
            NaoDefinido = 0,
            Solteiro = 1,
            Casado = 2,
            Divorciado = 3,
            Viuvo = 4,
            Separado = 5,
            UniaoEstavel = 6
        }

        /// <summary>
        /// Código número.
        /// </summary>
        public enum TipoConta
        {
            NaoDefinido = 0,
            ContaCorrente = 1,
            ContaPoupanca = 2,
            ContaSalario = 3,
            ContaPagamento = 4
        }

        /// <summary>
        /// Código número.
        /// </summary>
        public enum TipoEndereco
        {
            NaoDefinido = 0,
            Residencial = 1,
            Comercial = 2,
            Correspondencia = 3
        }

        /// <summary>
        /// Código número: a situação do imóvel onde o cliente exerce a atividade.
        /// </summary>
        public enum TipoInstalacao
        {
            NaoDefinido = 0,
            Propria = 1,
            Alugada = 2,
            Cedida = 3
        }

        /// <summary>
        /// Código número.
        /// </summary>
        public enum TipoResidencia
        {
            NaoDefinido = 0,
            Propria = 1,
            Alugada = 2,
            Financiada = 3,
            Familiar = 4,
            Cedida = 5,
            Outros = 6
        }

        /// <summary>
        /// Código texto: "C" o próprio cliente, "T" um terceiro.
        /// </summary>
        public enum TipoBeneficiarioProposta
        {
            NaoDefinido = 0,
            [DefaultValue("C")]
            Cliente = 1,
            [DefaultValue("T")]
            Terceiro = 2
        }

        /// <summary>
        /// Código número.
        /// </summary>
        public enum TipoOperadora
        {
            NaoDefinido = 0,
            Vivo = 1,
            Claro = 2,
            Tim = 3,
            Oi = 4,
            Nextel = 5,
            Outra = 6
        }

        /// <summary>
        /// Código número.
        /// </summary>
        public enum TipoTelefone
        {
            NaoDefinido = 0,
            Residencial = 1,
            Comercial = 2,
            Celular = 3,
            Recado = 4
        }

        /// <summary>
        /// Nenhum membro é citado pelo projeto; só o tipo.
        /// </summary>
        public enum TipoPlano
        {
        }

        #endregion

        #region [ Códigos texto ]

        public static string ConverterTipoPessoa(TipoPessoa pTipo) => pTipo.ToDefaultValue();

        public static TipoPessoa ConverterTipoPessoa(string pTipo) => LerCodigoTexto(pTipo, TipoPessoa.NaoDefinido);

        public static string ConverterSexo(Sexo pSexo) => pSexo.ToDefaultValue();

        public static Sexo ConverterSexo(string pSexo) => LerCodigoTexto(pSexo, Sexo.NaoDefinido);

        public static string ConverterTipoBeneficiarioProposta(TipoBeneficiarioProposta pTipo) => pTipo.ToDefaultValue();

        public static TipoBeneficiarioProposta ConverterTipoBeneficiarioProposta(string pTipo) => LerCodigoTexto(pTipo, TipoBeneficiarioProposta.NaoDefinido);

        #endregion

        #region [ Códigos número ]

        public static int ConverterEstadoCivil(EstadoCivil pEstadoCivil) => (int)pEstadoCivil;

        public static EstadoCivil ConverterEstadoCivil(int pEstadoCivil) => LerCodigoNumero(pEstadoCivil, EstadoCivil.NaoDefinido);

        public static int ConverterTipoConta(TipoConta pTipo) => (int)pTipo;

        public static TipoConta ConverterTipoConta(int pTipo) => LerCodigoNumero(pTipo, TipoConta.NaoDefinido);

        public static int ConverterTipoEndereco(TipoEndereco pTipo) => (int)pTipo;

        public static TipoEndereco ConverterTipoEndereco(int pTipo) => LerCodigoNumero(pTipo, TipoEndereco.NaoDefinido);

        public static int ConverterTipoInstalacao(TipoInstalacao pTipo) => (int)pTipo;

        public static TipoInstalacao ConverterTipoInstalacao(int pTipo) => LerCodigoNumero(pTipo, TipoInstalacao.NaoDefinido);

        public static int ConverterTipoResidencia(TipoResidencia pTipo) => (int)pTipo;

        public static TipoResidencia ConverterTipoResidencia(int pTipo) => LerCodigoNumero(pTipo, TipoResidencia.NaoDefinido);

        public static int ConverterTipoOperadora(TipoOperadora pTipo) => (int)pTipo;

        public static TipoOperadora ConverterTipoOperadora(int pTipo) => LerCodigoNumero(pTipo, TipoOperadora.NaoDefinido);

        public static int ConverterTipoTelefone(TipoTelefone pTipo) => (int)pTipo;

        public static TipoTelefone ConverterTipoTelefone(int pTipo) => LerCodigoNumero(pTipo, TipoTelefone.NaoDefinido);

        #endregion

        #region [ Leitura ]

        /// <summary>
        /// Membro cujo código [DefaultValue] é o texto. Também aceita o número ou o nome do membro
        /// (por exemplo "1" ou "Masculino"), que é o que fica gravado quando o enum vai ao banco sem
        /// passar pelo conversor. Sem correspondência dá pPadrao.
        /// </summary>
        private static T LerCodigoTexto<T>(string pCodigo, T pPadrao) where T : struct, Enum
        {
            if (string.IsNullOrWhiteSpace(pCodigo))
                return pPadrao;
            try
            {
                return pCodigo.GetEnumValueFromDefaultValue<T>();
            }
            catch (ArgumentException)
            {
                T retorno;
                if (Enum.TryParse(pCodigo.Trim(), true, out retorno) && Enum.IsDefined(typeof(T), retorno))
                    return retorno;
                return pPadrao;
            }
        }

        /// <summary>
        /// Membro com o número; um número que não é membro dá pPadrao.
        /// </summary>
        private static T LerCodigoNumero<T>(int pCodigo, T pPadrao) where T : struct, Enum
        {
            if (Enum.IsDefined(typeof(T), pCodigo))
                return (T)Enum.ToObject(typeof(T), pCodigo);
            return pPadrao;
        }

        #endregion
    }

    /// <summary>
    /// Forma de extensão dos conversores de telefone e operadora
    /// (fone.TipoTelefone.ConverterTipoTelefone(), numero.ConverterTipoOperadora()).
    /// </summary>
    public static class TiposExtensions
    {
        public static int ConverterTipoTelefone(this Tipos.TipoTelefone pTipo) => Tipos.ConverterTipoTelefone(pTipo);

        public static Tipos.TipoTelefone ConverterTipoTelefone(this int pTipo) => Tipos.ConverterTipoTelefone(pTipo);

        public static int ConverterTipoOperadora(this Tipos.TipoOperadora pTipo) => Tipos.ConverterTipoOperadora(pTipo);

        public static Tipos.TipoOperadora ConverterTipoOperadora(this int pTipo) => Tipos.ConverterTipoOperadora(pTipo);
    }
}
