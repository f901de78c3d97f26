/*
 * Saves the JSON of an INSS benefit lookup against the user's login and the CPF, and reads a
 * BeneficioINSS back by CPF; each call uses a fresh DispatcherBeneficioINSS and passes the
 * arguments through untouched.
 */
using TELVOVIO.BPOCartao.DAL;
using TELVOVIO.BPOCartao.DML;

namespace TELVOVIO.BPOCartao.BLL
{
    public class BoBeneficioINSS
    {
        public BoBeneficioINSS()
        {
        }

        public void IncluirConsultaBeneficioINSS(string pLoginUsuario, string pCPF, string pJSONConsulta)
        {
            DispatcherBeneficioINSS dspBeneficioINSS = new DispatcherBeneficioINSS();
            dspBeneficioINSS.IncluirConsultaBeneficioINSS(pLoginUsuario, pCPF, pJSONConsulta);
        }

        public BeneficioINSS ConsultarBeneficioINSS(string pCPF)
        {
            DispatcherBeneficioINSS dspBeneficioINSS = new DispatcherBeneficioINSS();
            return dspBeneficioINSS.ConsultarBeneficioINSS(pCPF);
        }
    }
}
