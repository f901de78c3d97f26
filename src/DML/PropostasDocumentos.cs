/*
 * Holds the metadata of one file attached to a proposal: file id, proposal and operation numbers,
 * employer, CPF, file name, document type, extension, size and registration data. It also has a
 * list type for these records. DadosCadastro is the only property with logic, since it is created
 * on first read. Neither class is Serializable, and there is no field for the file contents
 * themselves.
 */
using TELVOVIO.BPOPadrao.DML;
using System.Collections.Generic;

namespace TELVOVIO.BPOCartao.DML
{
    public class PropostaDocumento
    {
        #region [ Variaveis de Instancia ]
        private int _idArquivo;
        private int _numeroProposta;
        private string _nomeArquivo;
        private TiposCartao.TipoDocumento _tipoDocumento;
        private TiposCartao.TipoExtensaoArquivo _extensaoArquivo;
        private int _tamanho;
        private BaseCadastro _dadosCadastro;
        #endregion

        #region [ Propriedades ]
        public int IDArquivo
        {
            get { return _idArquivo; }
            set { _idArquivo = value; }
        }

        public int NumeroProposta
        {
            get { return _numeroProposta; }
            set { _numeroProposta = value; }
        }

        /// <summary>
        /// These two operation numbers are separate strings with no default and no link between
        /// them.
        /// </summary>
        public string NumeroOperacao { get; set; }

        public string NumeroOperacaoConsignada { get; set; }

        public string NomeEmpregador { get; set; }

        public string CPF { get; set; }

        public string NomeArquivo
        {
            get { return _nomeArquivo; }
            set { _nomeArquivo = value; }
        }

        public TiposCartao.TipoDocumento TipoDocumento
        { 
            get { return _tipoDocumento; }
            set { _tipoDocumento = value; }
        }

        public TiposCartao.TipoExtensaoArquivo ExtensaoArquivo
        {
            get { return _extensaoArquivo; }
            set { _extensaoArquivo = value; }
        }

        public int Tamanho
        {
            get { return _tamanho; }
            set { _tamanho = value; }
        }

        public BaseCadastro DadosCadastro
        {
            get
            {
                // Create-on-read: a new document never returns null here. Assigning null just
                // leads to a new empty BaseCadastro on the next read, and that first read changes
                // the object.
                if (_dadosCadastro == null)
                {
                    _dadosCadastro = new BaseCadastro();
                }

                return _dadosCadastro;
            }
            set { _dadosCadastro = value; }
        }
        #endregion
    }

    public class PropostaDocumentos : List<PropostaDocumento>
    {
        public PropostaDocumentos() { }
        /// <summary>
        /// Copies the items of pList into a new list, and a null pList throws
        /// ArgumentNullException.
        /// </summary>
        public PropostaDocumentos(List<PropostaDocumento> pList) : base(pList) { }
    }
}
