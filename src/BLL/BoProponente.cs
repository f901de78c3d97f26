/*
 * Creates and reads proponentes, stored as Cliente entities. Inclusion packs its parameters into a
 * new Cliente, hands it to a fresh DispatcherProponente and returns the integer that call yields;
 * lookup by code returns the dispatcher's Cliente unchanged. No state is kept between calls.
 */
using TELVOVIO.BPOCartao.DAL;
using TELVOVIO.BPOCartao.DML;
using System;

namespace TELVOVIO.BPOCartao.BLL
{
    public class BoProponente
    {
        /// <summary>
        /// Inclui o Proponente...
        /// </summary>
        /// <param name="pCodigoCliente"></param>
        /// <param name="pNomeCliente"></param>
        /// <param name="pCPF"></param>
        /// <param name="pDataNascimento"></param>
        /// <param name="pEmail"></param>
        /// <param name="pTelefones"></param>
        public int IncluirProponente( int pCodigoCliente, string pNomeCliente, string pCPF, DateTime pDataNascimento, string pNumeroBeneficio, string pEmail, Telefones pTelefones, string pLoginCadastro)
        {
            DispatcherProponente dispatcher = new DispatcherProponente();

            Cliente pCliente = new Cliente();

            pCliente.CodigoCliente = pCodigoCliente;
            // The name is uppercased with the current culture, so a null pNomeCliente throws
            // NullReferenceException before the dispatcher is called; CPF, e-mail and benefit
            // number are stored as given.
            pCliente.DadosCliente.NomeCliente = pNomeCliente.ToUpper();
            pCliente.DadosCliente.CPF = pCPF;            
            pCliente.DadosCliente.DataNascimento = pDataNascimento;
            pCliente.DadosCliente.DadosEmpresa.NumeroBeneficio = pNumeroBeneficio;
            pCliente.DadosCliente.Email = pEmail;
            pCliente.DadosCliente.DadosCadastro.UsuarioInclusao = pLoginCadastro;            
            // The Telefones object is assigned by reference, not copied.
            pCliente.DadosCliente.Telefones = pTelefones;

            return dispatcher.IncluirProponente(pCliente);
        }

        /// <summary>
        /// Consulta os dados do proponente a partir do código
        /// </summary>
        /// <param name="pCodigoProponente"></param>
        /// <returns></returns>
        public Cliente ConsultarProponente_Codigo(int pCodigoProponente)
        {
            DispatcherProponente dispatcher = new DispatcherProponente();

            return dispatcher.ConsultarProponente_Codigo(pCodigoProponente);
        }
    }
}
