/*
 * Stores raw BigData lookup responses and reads them back as typed objects, keyed by CPF or CNPJ
 * and a sequence number. The constructor creates one DispatcherBigData per BoBigData instance, and
 * all its methods share it and forward their arguments unchanged.
 */
using TELVOVIO.BPOBack.DML;
using TELVOVIO.BPOCartao.DAL.Dispatchers.BigData;
using TELVOVIO.BPOCartao.DML;

namespace TELVOVIO.BPOCartao.BLL
{
    public class BoBigData
    {
        private DispatcherBigData dspBigData;

        public BoBigData()
        {
            dspBigData = new DispatcherBigData();
        }

        /// <summary>
        /// pMetodo marks which kind of lookup the JSON belongs to; each of the three Consulta
        /// methods reads back one of these kinds.
        /// </summary>
        public void IncluirConsultaBigData(string pUsuario, TiposBack.MetodosCrediLink pMetodo, string pChave, string pJSON)
        {
            dspBigData.IncluirConsultaBigData(pUsuario, pMetodo, pChave, pJSON);
        }

        public BigDataResponseDadosBasicos ConsultaBigDataDadosBasicos(string pCpfCnpj, int pNrSeq)
        {
            return dspBigData.ConsultaBigDataDadosBasicos(pCpfCnpj, pNrSeq);
        }

        public BigDataResponseEnderecos ConsultaBigDataEnderecos(string pCpfCnpj, int pNrSeq)
        {
            return dspBigData.ConsultaBigDataEnderecos(pCpfCnpj, pNrSeq);
        }

        public BigDataResponseRegistrationData ConsultaBigDataTelefone(string pCpfCnpj, int pNrSeq)
        {
            return dspBigData.ConsultaBigDataTelefone(pCpfCnpj, pNrSeq);
        }

    }
}
