/*
 * Groups the basic-data, address and phone responses from one lookup into a single object that has
 * no DataContract attribute.
 */
namespace TELVOVIO.BPOCartao.DML
{
    public class BigDataConsultaCompleto
    {
        /// <summary>
        /// Each backing field starts as an empty instance, so a getter returns a non-null object
        /// unless a setter has assigned null.
        /// </summary>
        BigDataResponseDadosBasicos _responseDadosBasicos = new BigDataResponseDadosBasicos();
        BigDataResponseEnderecos _responseEnderecos = new BigDataResponseEnderecos();
        BigDataResponseTelefones _responseTelefones = new BigDataResponseTelefones();

        public BigDataResponseDadosBasicos DadosBasicos
        {
            get { return _responseDadosBasicos; }
            set { _responseDadosBasicos = value; }
        }

        public BigDataResponseEnderecos Enderecos
        {
            get { return _responseEnderecos; }
            set { _responseEnderecos = value; }
        }

        public BigDataResponseTelefones Telefones
        {
            get { return _responseTelefones; }
            set { _responseTelefones = value; }
        }
    }
}
