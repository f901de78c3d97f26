/*
 * Builds and maintains Sindicato records and forwards them to DispatcherSindicato for storage.
 * Insert and update copy loose parameters into a new Sindicato and upper-case the free-text name
 * and address fields. They then hand the object to the dispatcher and rewrap any failure as an
 * Exception with a Portuguese prefix. Reads, the status change and the paged listing are plain
 * pass-throughs, and each method uses its own dispatcher, so nothing is shared between calls.
 */
using System;
using TELVOVIO.BPOCartao.DAL;
using TELVOVIO.BPOCartao.DML;

using System.Collections.Generic;

namespace TELVOVIO.BPOCartao.BLL
{
    public class BoSindicato
    {
        /// <summary>
        /// Returns the code the dispatcher gives the new record. pCNPJ, pCEP, pNumeroLogradouro,
        /// pUF and the phone parts are stored as given. pNomeSindicato, pLogradouro, pComplemento,
        /// pBairro and pCidade are upper-cased with the current culture, so "rua das flores"
        /// becomes "RUA DAS FLORES".
        /// </summary>
        public int IncluirSindicato(string pNomeSindicato, string pCNPJ, 
            string pCEP, string pLogradouro, string pNumeroLogradouro, string pComplemento, string pBairro, string pCidade, string pUF, 
            string pDDDCom, string pTelefoneCOM, 
            string pDDDCel, string pTelefoneCEL, 
            List<string> pEmail, string pLoginCadastro)
        {
            DispatcherSindicato oDispSindicato = new DispatcherSindicato();
            
            Sindicato oSindicato = new Sindicato();
            // ToUpper runs before the try block, so a null in any upper-cased parameter throws
            // NullReferenceException directly, without the wrapped message below.
            oSindicato.NomeSindicato = pNomeSindicato.ToUpper();
            oSindicato.CNPJ = pCNPJ;
            // The nested EnderecoComercial, TelefoneComercial, TelefoneCelular and DadosCadastro
            // objects are written into rather than assigned, so they must already exist on a
            // freshly constructed Sindicato.
            oSindicato.EnderecoComercial.CEP = pCEP;
            oSindicato.EnderecoComercial.Logradouro = pLogradouro.ToUpper();
            oSindicato.EnderecoComercial.Numero = pNumeroLogradouro;
            oSindicato.EnderecoComercial.Complemento = pComplemento.ToUpper();
            oSindicato.EnderecoComercial.Bairro = pBairro.ToUpper();
            oSindicato.EnderecoComercial.Cidade = pCidade.ToUpper();
            oSindicato.EnderecoComercial.UF = pUF;
            oSindicato.TelefoneComercial.DDD = pDDDCom;
            oSindicato.TelefoneComercial.NumeroTelefone = pTelefoneCOM;
            oSindicato.TelefoneCelular.DDD = pDDDCel;
            oSindicato.TelefoneCelular.NumeroTelefone = pTelefoneCEL;
            oSindicato.Email = pEmail;
            oSindicato.DadosCadastro.UsuarioInclusao = pLoginCadastro;

            int vCodigoSindicato = 0;
            
            try
            {
                vCodigoSindicato = oDispSindicato.IncluirSindicato(oSindicato);
            }
            catch (Exception ex)
            {
                // Only ex.Message is carried into the new Exception and the original is not
                // attached as InnerException, so callers see this prefix followed by the
                // dispatcher's text.
                throw new Exception("Erro na inclusão do Sindicato. " + ex.Message);
            }

            return vCodigoSindicato;
        }

        /// <summary>
        /// Uses the same mapping as IncluirSindicato, with three differences: the record is keyed
        /// by pCodigoSindicato, which is a string here but an int in the lookups below; no CNPJ is
        /// set; and the login is recorded as UsuarioAlteracao instead of UsuarioInclusao.
        /// </summary>
        public void AlterarSindicato(string pCodigoSindicato, string pNomeSindicato,
            string pCEP, string pLogradouro, string pNumeroLogradouro, string pComplemento, string pBairro, string pCidade, string pUF,
            string pDDDCom, string pTelefoneCOM,
            string pDDDCel, string pTelefoneCEL,
            List<string> pEmail, string pLoginAlteracao)
        {
            DispatcherSindicato oDispSindicato = new DispatcherSindicato();

            Sindicato oSindicato = new Sindicato();
            oSindicato.Codigo = pCodigoSindicato;
            oSindicato.NomeSindicato = pNomeSindicato.ToUpper();
            oSindicato.EnderecoComercial.CEP = pCEP;
            oSindicato.EnderecoComercial.Logradouro = pLogradouro.ToUpper();
            oSindicato.EnderecoComercial.Numero = pNumeroLogradouro;
            oSindicato.EnderecoComercial.Complemento = pComplemento.ToUpper();
            oSindicato.EnderecoComercial.Bairro = pBairro.ToUpper();
            oSindicato.EnderecoComercial.Cidade = pCidade.ToUpper();
            oSindicato.EnderecoComercial.UF = pUF;
            oSindicato.TelefoneComercial.DDD = pDDDCom;
            oSindicato.TelefoneComercial.NumeroTelefone = pTelefoneCOM;
            oSindicato.TelefoneCelular.DDD = pDDDCel;
            oSindicato.TelefoneCelular.NumeroTelefone = pTelefoneCEL;
            oSindicato.Email = pEmail;
            oSindicato.DadosCadastro.UsuarioAlteracao = pLoginAlteracao;

            try
            {
                oDispSindicato.AlterarSindicato(oSindicato);
            }
            catch (Exception ex)
            {
                // Error handling matches the insert, wrapping only the message but under an
                // alteration prefix.
                throw new Exception("Erro na alteração do Sindicato. " + ex.Message);
            }            
        }

        public Sindicatos ConsultarSindicato_CNPJ(string pCNPJ)
        {
            DispatcherSindicato oDispSindicato = new DispatcherSindicato();
            return oDispSindicato.ConsultarSindicato_CNPJ(pCNPJ);
        }

        public Sindicato ConsultarSindicato_Codigo(int pCodigoSindicato)
        {
            DispatcherSindicato oDispSindicato = new DispatcherSindicato();
            return oDispSindicato.ConsultarSindicato_Codigo(pCodigoSindicato);
        }

        public void AlterarStatus(int pCodigoSindicato, TiposCartao.TipoSituacao pStatus)
        {
            DispatcherSindicato oDispSindicato = new DispatcherSindicato();
            oDispSindicato.AlterarStatus(pCodigoSindicato, pStatus);
        }

        /// <summary>
        /// pStartRow and pMaxRows select the window of rows; ConsultarSindicato_QtdListaPaginada
        /// takes the same login and name filter without the window and returns an int for it.
        /// </summary>
        public Sindicatos ConsultarSindicato_ListaPaginada(string pLoginUsuario, string pFiltroNome, int pStartRow, int pMaxRows)
        {
            DispatcherSindicato oDispSindicato = new DispatcherSindicato();
            return oDispSindicato.ConsultarSindicato_ListaPaginada(pLoginUsuario, pFiltroNome, pStartRow, pMaxRows);
        }

        public int ConsultarSindicato_QtdListaPaginada(string pLoginUsuario, string pFiltroNome)
        {
            DispatcherSindicato oDispSindicato = new DispatcherSindicato();
            return oDispSindicato.ConsultarSindicato_QtdListaPaginada(pLoginUsuario, pFiltroNome);
        }

        /// <summary>
        /// Lists records by TipoSituacao only, with no login or name filter, unlike the paged
        /// query.
        /// </summary>
        public Sindicatos ConsultarListaSindicatos(TiposCartao.TipoSituacao pSituacao)
        {
            DispatcherSindicato oDispSindicato = new DispatcherSindicato();
            return oDispSindicato.ConsultarListaSindicatos(pSituacao);
        }
    }
}
