/*
 * Declares reading BeneficioINSS data by CPF and storing each query's JSON with a login.
 */
using TELVOVIO.BPOCartao.DML;

namespace TELVOVIO.BPOCartao.DAL
{
    interface IDispatcherBeneficioINSS
    {
        BeneficioINSS ConsultarBeneficioINSS(string pCPF);

        void IncluirConsultaBeneficioINSS(string pLoginUsuario, string pCPF, string pJSONConsulta);
    }
}
