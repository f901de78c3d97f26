/*
 * Describes a banner or video campaign and its types. Campanha stores most values in private
 * backing fields and derives four access flags by searching the AcessoCampanha text for a letter.
 * Campanhas and CampanhasTipo are list wrappers that can be built empty or as a copy of an
 * existing list.
 */
using System;
using System.Collections.Generic;
using Acesso = TELVOVIO.BPOAcesso.DML.Tipos.TipoAcesso;

namespace TELVOVIO.BPOCartao.DML
{
    /// <summary>
    /// Under [Serializable] runtime serialization, the private fields, not the properties, are what
    /// gets stored, so a field's name is part of the serialized form.
    /// </summary>
    [Serializable()]
    public class Campanha
    {
        private int _id;
        private int _codigoPromotora;
        private string _nome;
        private int _intervaloExibicao;
        private string _extencaoArquvo;
        private string _acessoCampanha;
        /// <summary>
        /// Unset DateTime fields hold DateTime.MinValue rather than null, so a missing vigência
        /// date shows up as that value.
        /// </summary>
        private DateTime _dataVigenciaIni;
        private DateTime _dataVigenciaFim;
        private DateTime _dataCadastro;
        private string _loginCadastro;
        private string _descricao;

        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public int CodigoPromotora
        {
            get { return _codigoPromotora; }
            set { _codigoPromotora = value; }
        }

        public string Nome
        {
            get { return _nome; }
            set { _nome = value; }
        }

        public int IntervaloExibicao
        {
            get { return _intervaloExibicao; }
            set { _intervaloExibicao = value; }
        }

        /// <summary>
        /// Extensão do arquivo sem o ponto, formato de imagem, vídeo ou pdf
        /// </summary>
        public string ExtensaoArquivo
        {
            get { return _extencaoArquvo; }
            set { _extencaoArquvo = value; }
        }

        /// <summary>
        /// Grupo de usuários que terão acesso à campanha, separado por pipe. 
        /// Considerar aqui o código do tipo de acesso (ver tabela tipo acesso)
        /// </summary>
        public string AcessoCampanha
        {
            get { return _acessoCampanha; }
            set { _acessoCampanha = value; }
        }

        /// <summary>
        /// Each Acesso* flag is a case-sensitive substring search on AcessoCampanha. For "P|G",
        /// AcessoPromotora and AcessoGerente are true, and AcessoOperador and AcessoLoja are false.
        /// A code that merely contains the letter also matches, while lowercase letters do not.
        /// When AcessoCampanha is null, reading any of the four flags throws
        /// NullReferenceException.
        /// </summary>
        public bool AcessoPromotora
        {
            get { return this.AcessoCampanha.IndexOf("P") > -1; }
        }

        public bool AcessoGerente
        {
            get { return this.AcessoCampanha.IndexOf("G") > -1; }
        }

        public bool AcessoOperador
        {
            get { return this.AcessoCampanha.IndexOf("O") > -1; }
        }

        public bool AcessoLoja
        {
            get { return this.AcessoCampanha.IndexOf("L") > -1; }
        }

        /// <summary>
        /// Data do início da Vigência do Banner/Vídeo
        /// </summary>
        public DateTime DataVigenciaIni
        {
            get { return _dataVigenciaIni; }
            set { _dataVigenciaIni = value; }
        }

        /// <summary>
        /// Data do término da Vigência do Banner/Vídeo
        /// </summary>
        public DateTime DataVigenciaFim
        {
            get { return _dataVigenciaFim; }
            set { _dataVigenciaFim = value; }
        }

        /// <summary>
        /// Data do cadastro da Campanha Banner/Vídeo
        /// </summary>
        public DateTime DataCadastro
        {
            get { return _dataCadastro; }
            set { _dataCadastro = value; }
        }

        /// <summary>
        /// Login do Usuário que Cadastrou a Campanha Banner/Vídeo
        /// </summary>
        public string LoginCadastro
        {
            get { return _loginCadastro; }
            set { _loginCadastro = value; }
        }

        /// <summary>
        /// CodigoTipoCampanha and DescricaoTipoCampanha are independent values; no code here ties
        /// them to a CampanhaTipo entry or checks that they agree.
        /// </summary>
        public int CodigoTipoCampanha { get; set; }

        public bool Obrigatorio { get; set; }

        public bool Visualizado { get; set; }

        public bool ApenasDownload { get; set; }

        public string NomeArquivoOriginal { get; set; }

        public string DescricaoTipoCampanha { get; set; }

        public string Descricao
        {
            get { return _descricao; }
            set { _descricao = value; }
        }
    }

    [Serializable()]
    public class Campanhas : List<Campanha>
    {
        public Campanhas() { }
        /// <summary>
        /// Copies the items of pList; a null pList throws ArgumentNullException.
        /// </summary>
        public Campanhas(List<Campanha> pList) : base(pList) { }
    }

    [Serializable()]
    public class CampanhaTipo
    {
        public int Codigo { get; set; }
        public string Descricao { get; set; }
    }

    [Serializable()]
    public class CampanhasTipo : List<CampanhaTipo>
    {
        public CampanhasTipo() { }
        public CampanhasTipo(List<CampanhaTipo> pList) : base(pList) { }
    }

}
