/*
 * Declares BigData lookups keyed by a CPF/CNPJ string and a sequence number, each returning its
 * own response type, plus a call that records a consultation's JSON by user, method and key.
 */
using TELVOVIO.BPOCartao.DML;
using static TELVOVIO.BPOBack.DML.TiposBack;

namespace TELVOVIO.BPOCartao.DAL.Dispatchers.BigData
{
    internal interface IDispatcherBigData
    {
        BigDataResponseDadosBasicos ConsultaBigDataDadosBasicos(string pCpfCnpj, int pNrSeq);

        BigDataResponseRegistrationData ConsultaBigDataTelefone(string pCpfCnpj, int pNrSeq);

        BigDataResponseEnderecos ConsultaBigDataEnderecos(string pCpfCnpj, int pNrSeq);

        void IncluirConsultaBigData(string pUsuario, MetodosCrediLink pMetodo, string pChave, string pJSON);
    }
}
