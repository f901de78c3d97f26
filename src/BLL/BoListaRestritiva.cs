/*
 * Business-layer entry point for the restrictive CPF list, each method creating a fresh
 * DispatcherListaRestritiva and passing the call straight to it. The layer adds no validation or
 * caching, so a null or malformed CPF reaches the data layer unchanged, as does any exception it
 * raises.
 */
using TELVOVIO.BPOCartao.DML;

namespace TELVOVIO.BPOCartao.BLL
{
    public class BoListaRestritiva
    {
        /// <summary>
        /// Returns every row of the list, each mapped by the dispatcher into a Restritiva.
        /// </summary>
        public ListaRestritiva ObterListaRestritiva()
        {
            TELVOVIO.BPOCartao.DAL.DispatcherListaRestritiva _dbCartao = new DAL.DispatcherListaRestritiva();
            return _dbCartao.ObterListaRestritiva();
        }

        /// <summary>
        /// Consultar Restritiva de um CPF na base
        /// </summary>
        public Restritiva ConsultarRestritiva(string pCpf)
        {
            // Returns null when the CPF has no row.
            TELVOVIO.BPOCartao.DAL.DispatcherListaRestritiva _dbCartao = new DAL.DispatcherListaRestritiva();
            return _dbCartao.ConsultaRestritivaCpf(pCpf);
        }

        /// <summary>
        /// Incluir um CPF na tabela LISTA_RESTRITIVA
        /// </summary>
        public void IncluirRestritiva(Restritiva pRestritiva)
        {
            // Status and TipoComando are converted by TiposCartao before being stored.
            TELVOVIO.BPOCartao.DAL.DispatcherListaRestritiva _dbCartao = new DAL.DispatcherListaRestritiva();
            _dbCartao.IncluirRestritivaCpf(pRestritiva);
                 
        }

        /// <summary>
        /// Alterar o CPF na tabela LISTA_RESTRITIVA
        /// </summary>
        public void AlterarRestritiva(Restritiva pRestritiva)
        {
            // Sends the same six values as inclusion, identified by the same CPF.
            TELVOVIO.BPOCartao.DAL.DispatcherListaRestritiva _dbCartao = new DAL.DispatcherListaRestritiva();
            _dbCartao.AlterarRestritiva(pRestritiva);
        }
    }
}
