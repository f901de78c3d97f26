/*
 * Maps customer records between the Cliente object graph and stored procedures, in both
 * directions. Each public method builds a positional object array and passes it by ref to
 * AcessoTabelasJD.ObterRegistros for reads or to ExecutarRequisicao for writes. For inserts, the
 * method then reads the generated code back from the array's last slot. Reads fetch the customer
 * row first and, when it exists, usually fetch the address and phone rows by customer code; a
 * private filler then turns these DataRows into Cliente, Endereco and Telefone objects. Writes go
 * the other way: the customer row first, then one call per address and one per phone. Parallel
 * methods do the same for history copies of a customer, for update requests that link a live
 * customer to a history copy, and for documents stored by CPF.
 */
using System;
using System.Data;

using TELVOVIO.BPOPadrao.DML;
using TELVOVIO.BPOCartao.DML;
using TELVOVIO.Util;
using TELVOVIO.Util.Tipos;

namespace TELVOVIO.BPOCartao.DAL
{
    /// <summary>
    /// Data-access class for customers. Apart from the procedure-name constants it declares no
    /// fields of its own, so each method works only from its arguments and the procedure results.
    /// </summary>
    internal class DispatcherCliente: DispatcherBaseJD, IDispatcherCliente
    {
        /// <summary>
        /// Procedure names for inserting and changing the main customer row. The argument arrays
        /// built below are positional. Their order and count must match the parameter list of the
        /// procedure named here; changing one side without the other shifts every later value into
        /// the wrong parameter.
        /// </summary>
        private const string PROC_CLIENTE_INCLUIR                       = "JD_SP_CLIENTEINCLUIR_V4";
        private const string PROC_CLIENTE_ALTERAR                       = "JD_SP_CLIENTEALTERAR_V5";

        /// <summary>
        /// Single-purpose writes. Each receives a short array, usually the customer code plus a few
        /// values, and touches only one slice of the customer's data instead of the full row.
        /// </summary>
        private const string PROC_CLIENTE_ATUALIZAR_IDEXT               = "JD_SP_CLIENTE_ATUALIZAR_IDEXT";
        private const string PROC_CLIENTE_ATUALIZAR_CHAVEEXT            = "JD_SP_CLIENTE_ATUALIZAR_CHAVEEXT";
        private const string PROC_CLIENTE_ATUALIZAR_DADOSBASICOS        = "JD_SP_CLIENTE_ATUALIZAR_DADOSBASICOS_V2";
        private const string PROC_CLIENTE_ATUALIZAR_DADOSBANCARIOS      = "JD_SP_CLIENTE_ATUALIZAR_DADOSBANCARIOS";
        private const string PROC_CLIENTE_ENDERECO_INCLUIR              = "JD_SP_CLIENTE_ENDERECOINCLUIR";
        private const string PROC_CLIENTE_TELEFONE_INCLUIR              = "JD_SP_CLIENTE_TELEFONEINCLUIR_V2";
        private const string PROC_CLIENTE_ENDERECO_EXCLUIR              = "JD_SP_CLIENTE_ENDERECOEXCLUIR_V2";
        private const string PROC_CLIENTE_TELEFONE_EXCLUIR              = "JD_SP_CLIENTE_TELEFONEEXCLUIR_V2";
        private const string PROC_CLIENTE_ENDERECO_ALTERAR_LATLGN       = "JD_SP_CLIENTE_ENDERECO_ALTERAR_LATLGN";
        private const string PROC_CLIENTE_ENDERECO_ATUALIZAR_ID_BMP     = "JD_SP_CLIENTE_ENDERECO_ATUALIZAR_ID_BMP_V1";

        /// <summary>
        /// Read procedures. Only the first table of each returned DataSet is read. The column names
        /// used in the filler methods below (CL, CE and CT prefixes) must match what these
        /// procedures return, or the DataRow indexers throw.
        /// </summary>
        private const string PROC_CLIENTE_CONSULTAR_CPF                 = "JD_SP_CLIENTECONSULTA_CPF_V3";
        private const string PROC_CLIENTE_CONSULTAR_BENEFICIO           = "JD_SP_CLIENTECONSULTA_BENEFICIO_V3";
        private const string PROC_CLIENTE_CONSULTAR_CODIGO              = "JD_SP_CLIENTECONSULTA_CODIGO_V3";
        private const string PROC_CLIENTE_CONSULTAR_PROPOSTA            = "JD_SP_CLIENTECONSULTA_PROPOSTA_V3";
        private const string PROC_CLIENTE_ENDERECO_CONSULTAR_CODIGO     = "JD_SP_CLIENTE_ENDERECOCONSULTA_CODIGO";
        private const string PROC_CLIENTE_TELEFONE_CONSULTAR_CODIGO     = "JD_SP_CLIENTE_TELEFONECONSULTA_CODIGO";
        private const string PROC_CLIENTE_LISTA_LOGIN                   = "JD_SP_LISTACLIENTES_LOGIN_V3";

        /// <summary>
        /// Profession lookup, used by IncluirProfissao and ConsultarProfissao.
        /// </summary>
        private const string PROC_PROFISSAO_INCLUIR                     = "JD_SP_PROFISSAO_INCLUIR";
        private const string PROC_PROFISSAO_CONSULTAR                   = "JD_SP_PROFISSAO_CONSULTAR";

        /// <summary>
        /// Used by ValidarCadastroCliente with the customer code, proposal number, user code and
        /// the current time.
        /// </summary>
        private const string PROC_CLIENTE_VALIDAR_CADASTRO              = "JD_SP_CLIENTE_VALIDAR_CADASTRO_V3";

        /// <summary>
        /// Update-request workflow: a request row links a live customer code to a history copy. The
        /// request is created, listed by CPF and status, moved between statuses, and approved.
        /// </summary>
        private const string PROC_CLIENTE_ATUALIZACAO_INCLUIR           = "JD_SP_CLIENTE_ATUALIZACAO_INCLUIR";
        private const string PROC_CLIENTE_ATUALIZACAO_CONSULTAR         = "JD_SP_CLIENTE_ATUALIZACAO_CONSULTAR";
        private const string PROC_CLIENTE_ATUALIZACAO_STATUS            = "JD_SP_CLIENTE_ATUALIZACAO_STATUS";
        private const string PROC_CLIENTE_ATUALIZACAO_APROVAR           = "JD_SP_CLIENTE_ATUALIZACAO_APROVAR_V2";

        /// <summary>
        /// History writes mirror the customer inserts but target the history tables.
        /// IncluirHistoricoCliente uses all three, in the order main row, addresses, phones.
        /// </summary>
        private const string PROC_CLIENTE_HISTORICO_INCLUIR             = "JD_SP_CLIENTE_HISTORICO_INCLUIR_V4";
        private const string PROC_CLIENTE_HISTORICO_ENDERECO_INCLUIR    = "JD_SP_CLIENTE_HISTORICO_ENDERECOINCLUIR"; 
        private const string PROC_CLIENTE_HISTORICO_TELEFONE_INCLUIR    = "JD_SP_CLIENTE_HISTORICO_TELEFONEINCLUIR"; 

        /// <summary>
        /// History reads, used together by ConsultarClienteHistorico_Codigo. Their columns carry
        /// the CH, CEH and CTH prefixes that PreencherDataSetHistoricoCliente reads.
        /// </summary>
        private const string PROC_CLIENTE_HISTORICO_CONSULTAR           = "JD_SP_CLIENTE_HISTORICO_CONSULTA_V3";
        private const string PROC_CLIENTE_HISTORICO_ENDERECO_CONSULTAR  = "JD_SP_CLIENTE_HISTORICO_ENDERECOCONSULTA";
        private const string PROC_CLIENTE_HISTORICO_TELEFONE_CONSULTAR  = "JD_SP_CLIENTE_HISTORICO_TELEFONECONSULTA";

        /// <summary>
        /// Customer documents are keyed by CPF rather than by customer code, both when listing them
        /// and when inserting them.
        /// </summary>
        private const string PROC_CLIENTE_DOCUMENTOS_CONSULTAR = "JD_SP_CLIENTE_DOCUMENTOS_CONSULTAR";
        private const string PROC_CLIENTE_DOCUMENTOS_CONSULTAR_TIPO = "JD_SP_CLIENTE_DOCUMENTOS_CONSULTAR_TIPO";
        private const string PROC_CLIENTE_DOCUMENTOS_INCLUIR = "JD_SP_CLIENTE_DOCUMENTOS_INCLUIR";
        private const string PROC_CLIENTE_DOCUMENTOS_EXCLUIR = "JD_SP_CLIENTE_DOCUMENTOS_EXCLUIR";

        public DispatcherCliente()
        {

        }

        /// <summary>
        /// Obtém uma lista de clientes pelo login.
        /// </summary>
        /// <param name="pLogin"></param>
        /// <returns></returns>
        public DML.Clientes ObterListaClientes_Login(string pLogin)
        {
            // Stays null when the login matches no rows, so this method returns null rather than
            // an empty collection, unlike ConsultarCliente_CPF.
            DML.Clientes lClientes = null;

            object[] lParametros = new object[1];
            lParametros[0] = pLogin;
            // Each row becomes a Cliente without addresses or phones. Null is passed for both
            // DataSets, and the filler skips null sets.
            DataSet lDSCliente = AcessoTabelasJD.ObterRegistros(PROC_CLIENTE_LISTA_LOGIN, ref lParametros);
            if (lDSCliente.Tables[0].Rows.Count > 0)
            {
                lClientes = new DML.Clientes();
                foreach (DataRow dr in lDSCliente.Tables[0].Rows)
                {
                    lClientes.Add(PreencherDataSetCliente(dr, null, null));
                }
            }

            return lClientes;
        }

        /// <summary>
        /// Obtém um cliente pelo CPF.
        /// </summary>
        /// <param name="pCPF"></param>
        /// <returns></returns>
        public DML.Clientes ConsultarCliente_CPF(string pCPF)
        {
            // Created up front, so a CPF with no matching rows returns an empty collection, not
            // null.
            DML.Clientes lCliente = new DML.Clientes();
            object[] lParametros = new object[1];

            lParametros[0] = pCPF;
            DataSet lDSCliente = AcessoTabelasJD.ObterRegistros(PROC_CLIENTE_CONSULTAR_CPF, ref lParametros);
            // One CPF can match several rows. For each row the code looks up that row's addresses
            // and phones by the row's own CLCODCLI. With 3 matching rows, the method makes 1 + 3 ×
            // 2 = 7 procedure calls.
            for (int i = 0; i < lDSCliente.Tables[0].Rows.Count; i++)
            {
                int lCodigoCliente = Convert.ToInt32(lDSCliente.Tables[0].Rows[i]["CLCODCLI"]);
                // A fresh array for each row holding only that row's customer code. Both lookups
                // below receive this same array.
                lParametros = new object[] { lCodigoCliente };
                DataSet lDSEnd = AcessoTabelasJD.ObterRegistros(PROC_CLIENTE_ENDERECO_CONSULTAR_CODIGO, ref lParametros);
                DataSet lDSFone = AcessoTabelasJD.ObterRegistros(PROC_CLIENTE_TELEFONE_CONSULTAR_CODIGO, ref lParametros);

                // The address and phone DataSets were fetched for this row's code, so each Cliente
                // receives only its own addresses and phones.
                lCliente.Add(PreencherDataSetCliente(lDSCliente.Tables[0].Rows[i], lDSEnd, lDSFone));
            }                

            return lCliente;
        }

        /// <summary>
        /// Obtém um cliente pelo número do benefício
        /// </summary>
        /// <param name="pNumeroBeneficio"></param>
        /// <returns></returns>
        public Cliente ConsultarCliente_Beneficio(string pNumeroBeneficio)
        {
            // Returns null when the benefit number matches nothing. When several rows match, only
            // the first is used.
            Cliente lCliente = null;
            object[] lParametros = new object[1];

            lParametros[0] = pNumeroBeneficio;
            DataSet lDSCliente = AcessoTabelasJD.ObterRegistros(PROC_CLIENTE_CONSULTAR_BENEFICIO, ref lParametros);
            if (lDSCliente.Tables[0].Rows.Count > 0)
                lCliente = PreencherDataSetCliente(lDSCliente.Tables[0].Rows[0], null, null);

            return lCliente;
        }

        /// <summary>
        /// Obtém um cliente pelo código do mesmo.
        /// </summary>
        /// <param name="pCodigoCliente"></param>
        /// <returns></returns>
        public Cliente ConsultarCliente_Codigo(int pCodigoCliente)
        {
            // Null when the code is unknown. In that case the address and phone queries are
            // skipped entirely.
            Cliente lCliente = null;
            object[] lParametros = new object[1];

            lParametros[0] = pCodigoCliente;
            DataSet lDSCliente = AcessoTabelasJD.ObterRegistros(PROC_CLIENTE_CONSULTAR_CODIGO, ref lParametros);
            if (lDSCliente.Tables[0].Rows.Count > 0)
            {
                // A new array before each lookup, so a value one call writes back into its array
                // through ref is never passed as an argument to the next call.
                lParametros = new object[] { pCodigoCliente };
                DataSet lDSEnd = AcessoTabelasJD.ObterRegistros(PROC_CLIENTE_ENDERECO_CONSULTAR_CODIGO, ref lParametros);
                lParametros = new object[] { pCodigoCliente };
                DataSet lDSFone = AcessoTabelasJD.ObterRegistros(PROC_CLIENTE_TELEFONE_CONSULTAR_CODIGO, ref lParametros);

                lCliente = PreencherDataSetCliente(lDSCliente.Tables[0].Rows[0], lDSEnd, lDSFone);
            }

            return lCliente;
        }


        /// <summary>
        /// Obtém um cliente do historico pelo código do mesmo.
        /// </summary>
        /// <param name="pCodigoHistoricoCliente"></param>
        /// <returns></returns>
        public Cliente ConsultarClienteHistorico_Codigo(int pCodigoHistoricoCliente)
        {
            // Same shape as ConsultarCliente_Codigo, but pCodigoHistoricoCliente is the key for
            // the history row and for the history address and phone rows.
            Cliente lCliente = null;
            object[] lParametros = new object[1];

            lParametros[0] = pCodigoHistoricoCliente;
            DataSet lDSCliente = AcessoTabelasJD.ObterRegistros(PROC_CLIENTE_HISTORICO_CONSULTAR, ref lParametros);
            if (lDSCliente.Tables[0].Rows.Count > 0)
            {
                lParametros = new object[] { pCodigoHistoricoCliente };
                DataSet lDSEnd = AcessoTabelasJD.ObterRegistros(PROC_CLIENTE_HISTORICO_ENDERECO_CONSULTAR, ref lParametros);
                lParametros = new object[] { pCodigoHistoricoCliente };
                DataSet lDSFone = AcessoTabelasJD.ObterRegistros(PROC_CLIENTE_HISTORICO_TELEFONE_CONSULTAR, ref lParametros);

                // The history filler reads CH-prefixed columns and sets CodigoCliente from
                // CHCODCLI. CodigoHistoricoCliente is not set on the result, so a caller that
                // needs it keeps the code it passed in.
                lCliente = PreencherDataSetHistoricoCliente(lDSCliente.Tables[0].Rows[0], lDSEnd, lDSFone);
            }

            return lCliente;
        }

        /// <summary>
        /// Obtém um cliente pelo número da proposta.
        /// </summary>
        /// <param name="pNumeroProposta"></param>
        /// <returns></returns>
        public Cliente ConsultarCliente_Proposta(int pNumeroProposta)
        {
            // The proposal number finds the customer row, but the address and phone lookups need
            // the customer code, so that code is taken from the first row.
            Cliente lCliente = null;
            object[] lParametros = new object[1];

            lParametros[0] = pNumeroProposta;
            DataSet lDSCliente = AcessoTabelasJD.ObterRegistros(PROC_CLIENTE_CONSULTAR_PROPOSTA, ref lParametros);
            if (lDSCliente.Tables[0].Rows.Count > 0)
            {
                // Convert.ToInt32 throws InvalidCastException if CLCODCLI is DBNull. A proposal
                // row without a customer code therefore fails here instead of returning null.
                int lCodigoCliente = Convert.ToInt32(lDSCliente.Tables[0].Rows[0]["CLCODCLI"]);  

                lParametros = new object[] { lCodigoCliente };
                DataSet lDSEnd = AcessoTabelasJD.ObterRegistros(PROC_CLIENTE_ENDERECO_CONSULTAR_CODIGO, ref lParametros);
                lParametros = new object[] { lCodigoCliente };
                DataSet lDSFone = AcessoTabelasJD.ObterRegistros(PROC_CLIENTE_TELEFONE_CONSULTAR_CODIGO, ref lParametros);

                lCliente = PreencherDataSetCliente(lDSCliente.Tables[0].Rows[0], lDSEnd, lDSFone);
            }
            
            return lCliente;
        }

        /// <summary>
        /// Inclui um novo cliente no banco de dados.
        /// </summary>
        /// <param name="pCli"></param>
        /// <returns></returns>
        public int IncluirCliente(Cliente pCli)
        {
            // Starts at 0 and rides in the last array slot as the output value. After the
            // procedure call, that slot holds the new customer code.
            int lCodigoCliente = 0;

            #region Dados Cliente
            // Positional argument list with 53 values. The order must match the procedure's
            // parameters, and the output code must stay last because it is read back at index
            // Length - 1. Enumerated fields go through the Tipos and TiposCartao converters.
            // PossuiCNH is written as "S" or "N", and PreencherDataSetCliente reads it back by
            // comparing to "S". The inclusion timestamp comes from the application clock, not from
            // the database.
            object[] lParametros = {
                pCli.DadosCliente.NomeCliente,
                pCli.DadosCliente.NomeClienteCartao,
                Tipos.ConverterTipoPessoa(pCli.DadosCliente.TipoPessoa),
                pCli.DadosCliente.CPF,
                pCli.DadosCliente.DataNascimento,
                pCli.DadosCliente.Registro.Numero,
                pCli.DadosCliente.Registro.DataEmissao,
                pCli.DadosCliente.Registro.LocalEmissao,
                pCli.DadosCliente.Registro.UFEmissao,
                pCli.DadosCliente.CidadeNatal,
                pCli.DadosCliente.UFNatal,
                pCli.DadosCliente.Sexo,
                pCli.DadosCliente.EstadoCivil,
                pCli.DadosCliente.TipoResidencia,
                pCli.DadosCliente.TempoResidencia,
                pCli.DadosCliente.NomePai,
                pCli.DadosCliente.NomeMae,
                pCli.DadosCliente.PossuiCNH ? "S" : "N",
                TiposCartao.ConverterNaturezaOcupacao(pCli.DadosCliente.DadosEmpresa.NaturezaOcupacao),
                pCli.DadosCliente.DadosEmpresa.NomeEmpresa,
                pCli.DadosCliente.DadosEmpresa.DataAdmissao,
                pCli.DadosCliente.DadosEmpresa.CodigoProfissao,
                pCli.DadosCliente.DadosEmpresa.Cargo,
                pCli.DadosCliente.DadosEmpresa.CNPJ,
                pCli.DadosCliente.DadosEmpresa.Renda,
                pCli.DadosCliente.DadosEmpresa.OutrasRendas,
                pCli.DadosCliente.DadosEmpresa.NumeroBeneficio,
                pCli.NomeRef1,
                pCli.DDDRef1,
                pCli.FoneRef1,
                pCli.NomeRef2,
                pCli.DDDRef2,
                pCli.FoneRef2,
                pCli.ReferenciaBancaria.TipoConta,
                pCli.ReferenciaBancaria.NumeroBanco,
                pCli.ReferenciaBancaria.Agencia,
                pCli.ReferenciaBancaria.Conta,
                pCli.ReferenciaBancaria.DVConta,
                pCli.DadosConjuge.NomeConjuge,
                pCli.DadosConjuge.CPFConjuge,
                pCli.DadosConjuge.RGConjuge,
                pCli.DadosConjuge.DataNascimentoConjuge,
                pCli.DadosConjuge.RendaConjuge,
                pCli.DadosCliente.Email,
                pCli.DadosCliente.RamoAtividade,
                Tipos.ConverterTipoInstalacao(pCli.DadosCliente.TipoInstalacao),
                pCli.DadosCliente.DadosEmpresa.IdentificadorMargem,
                pCli.DadosCliente.DadosEmpresa.MesAno_ContraCheque,
                pCli.DadosCliente.DadosCadastro.UsuarioInclusao,
                DateTime.Now,
                pCli.DadosCliente.CpfRepresentanteLegal,
                pCli.DadosCliente.NomeRepresentanteLegal,
                lCodigoCliente
            };
            #endregion

            // Runs the insert. The new code is expected back in the array passed by ref.
            AcessoTabelasJD.ExecutarRequisicao(PROC_CLIENTE_INCLUIR, ref lParametros);
            // Reads the output from the last element, which is index 52 for these 53 values.
            // Adding a value anywhere before lCodigoCliente still keeps this read correct, as long
            // as the output stays last.
            lCodigoCliente = Convert.ToInt32(lParametros[lParametros.Length - 1]);

            // Addresses and phones are inserted only after the customer row, because each one
            // needs the code just returned. An empty Enderecos or Telefones list inserts nothing.
            foreach (Endereco end in pCli.DadosCliente.Enderecos)
            {
                // Eleven positional values per address: code, type, CEP through Caracter.OnlyNr,
                // street, number, complement, district, city, UF, latitude and longitude.
                // AlterarCliente and IncluirEnderecoCliente use the same layout for this
                // procedure.
                lParametros = new object[] { lCodigoCliente, Tipos.ConverterTipoEndereco(end.TipoEndereco), Caracter.OnlyNr(end.CEP), end.Logradouro, end.Numero, end.Complemento, end.Bairro, end.Cidade, end.UF, end.Latitude, end.Longitude };

                AcessoTabelasJD.ExecutarRequisicao(PROC_CLIENTE_ENDERECO_INCLUIR, ref lParametros);
            }

            foreach (Telefone fone in pCli.DadosCliente.Telefones)
            {
                // Five values per phone. The number goes through Caracter.OnlyNr, while the DDD is
                // passed exactly as stored on the object.
                lParametros = new object[] { lCodigoCliente, Tipos.ConverterTipoTelefone(fone.TipoTelefone), fone.DDD, Caracter.OnlyNr(fone.NumeroTelefone), Tipos.ConverterTipoOperadora(fone.Operadora) };

                AcessoTabelasJD.ExecutarRequisicao(PROC_CLIENTE_TELEFONE_INCLUIR, ref lParametros);
            }

            return lCodigoCliente;
        }

        /// <summary>
        /// Inclui um novo cliente do historico no banco de dados.
        /// </summary>
        /// <param name="pCli"></param>
        /// <returns></returns>
        public int IncluirHistoricoCliente(Cliente pCli)
        {
            // Receives the generated history code from the procedure's output slot, as in
            // IncluirCliente.
            int lCodigoHistoricoCliente = 0;

            #region Dados Cliente
            // Same layout as IncluirCliente, except that IDExterno and ChaveExterna sit just
            // before UsuarioInclusao, giving 55 values instead of 53. The output code is again the
            // last one.
            object[] lParametros = {
                pCli.DadosCliente.NomeCliente,
                pCli.DadosCliente.NomeClienteCartao,
                Tipos.ConverterTipoPessoa(pCli.DadosCliente.TipoPessoa),
                pCli.DadosCliente.CPF,
                pCli.DadosCliente.DataNascimento,
                pCli.DadosCliente.Registro.Numero,
                pCli.DadosCliente.Registro.DataEmissao,
                pCli.DadosCliente.Registro.LocalEmissao,
                pCli.DadosCliente.Registro.UFEmissao,
                pCli.DadosCliente.CidadeNatal,
                pCli.DadosCliente.UFNatal,
                pCli.DadosCliente.Sexo,
                pCli.DadosCliente.EstadoCivil,
                pCli.DadosCliente.TipoResidencia,
                pCli.DadosCliente.TempoResidencia,
                pCli.DadosCliente.NomePai,
                pCli.DadosCliente.NomeMae,
                pCli.DadosCliente.PossuiCNH ? "S" : "N",
                TiposCartao.ConverterNaturezaOcupacao(pCli.DadosCliente.DadosEmpresa.NaturezaOcupacao),
                pCli.DadosCliente.DadosEmpresa.NomeEmpresa,
                pCli.DadosCliente.DadosEmpresa.DataAdmissao,
                pCli.DadosCliente.DadosEmpresa.CodigoProfissao,
                pCli.DadosCliente.DadosEmpresa.Cargo,
                pCli.DadosCliente.DadosEmpresa.CNPJ,
                pCli.DadosCliente.DadosEmpresa.Renda,
                pCli.DadosCliente.DadosEmpresa.OutrasRendas,
                pCli.DadosCliente.DadosEmpresa.NumeroBeneficio,
                pCli.NomeRef1,
                pCli.DDDRef1,
                pCli.FoneRef1,
                pCli.NomeRef2,
                pCli.DDDRef2,
                pCli.FoneRef2,
                pCli.ReferenciaBancaria.TipoConta,
                pCli.ReferenciaBancaria.NumeroBanco,
                pCli.ReferenciaBancaria.Agencia,
                pCli.ReferenciaBancaria.Conta,
                pCli.ReferenciaBancaria.DVConta,
                pCli.DadosConjuge.NomeConjuge,
                pCli.DadosConjuge.CPFConjuge,
                pCli.DadosConjuge.RGConjuge,
                pCli.DadosConjuge.DataNascimentoConjuge,
                pCli.DadosConjuge.RendaConjuge,
                pCli.DadosCliente.Email,
                pCli.DadosCliente.RamoAtividade,
                Tipos.ConverterTipoInstalacao(pCli.DadosCliente.TipoInstalacao),
                pCli.DadosCliente.DadosEmpresa.IdentificadorMargem,
                pCli.DadosCliente.DadosEmpresa.MesAno_ContraCheque,
                pCli.IDExterno,
                pCli.ChaveExterna,
                pCli.DadosCliente.DadosCadastro.UsuarioInclusao,
                DateTime.Now,
                pCli.DadosCliente.CpfRepresentanteLegal,
                pCli.DadosCliente.NomeRepresentanteLegal,
                lCodigoHistoricoCliente
            };
            #endregion

            AcessoTabelasJD.ExecutarRequisicao(PROC_CLIENTE_HISTORICO_INCLUIR, ref lParametros);
            // Read from index 54, the last of the 55 slots.
            lCodigoHistoricoCliente = Convert.ToInt32(lParametros[lParametros.Length - 1]);

            // History addresses and phones are keyed by the new history code, not by
            // pCli.CodigoCliente, so they belong to this snapshot only.
            foreach (Endereco end in pCli.DadosCliente.Enderecos)
            {
                lParametros = new object[] { lCodigoHistoricoCliente, Tipos.ConverterTipoEndereco(end.TipoEndereco), Caracter.OnlyNr(end.CEP), end.Logradouro, end.Numero, end.Complemento, end.Bairro, end.Cidade, end.UF, end.Latitude, end.Longitude };

                AcessoTabelasJD.ExecutarRequisicao(PROC_CLIENTE_HISTORICO_ENDERECO_INCLUIR, ref lParametros);
            }

            foreach (Telefone fone in pCli.DadosCliente.Telefones)
            {
                lParametros = new object[] { lCodigoHistoricoCliente, Tipos.ConverterTipoTelefone(fone.TipoTelefone), fone.DDD, Caracter.OnlyNr(fone.NumeroTelefone), Tipos.ConverterTipoOperadora(fone.Operadora) };

                AcessoTabelasJD.ExecutarRequisicao(PROC_CLIENTE_HISTORICO_TELEFONE_INCLUIR, ref lParametros);
            }

            return lCodigoHistoricoCliente;
        }

        /// <summary>
        /// Altera os dados de um cliente.
        /// </summary>
        /// <param name="pCli"></param>
        public void AlterarCliente(Cliente pCli)
        {
            // This array has no output slot: the customer code comes first and the array ends with
            // the legal representative's name. Unlike the insert, TipoPessoa and CPF are not sent,
            // and UsuarioAlteracao takes the place of UsuarioInclusao. No timestamp is passed from
            // the application.
            object[] lParametros = new object[] { pCli.CodigoCliente ,pCli.DadosCliente.NomeCliente, pCli.DadosCliente.NomeClienteCartao, pCli.DadosCliente.DataNascimento, pCli.DadosCliente.Registro.Numero,
            pCli.DadosCliente.Registro.DataEmissao, pCli.DadosCliente.Registro.LocalEmissao, pCli.DadosCliente.Registro.UFEmissao, pCli.DadosCliente.CidadeNatal, pCli.DadosCliente.UFNatal, pCli.DadosCliente.Sexo,
            pCli.DadosCliente.EstadoCivil, pCli.DadosCliente.TipoResidencia, pCli.DadosCliente.TempoResidencia, pCli.DadosCliente.NomePai, pCli.DadosCliente.NomeMae, pCli.DadosCliente.PossuiCNH ? "S" : "N"
            , TiposCartao.ConverterNaturezaOcupacao(pCli.DadosCliente.DadosEmpresa.NaturezaOcupacao), pCli.DadosCliente.DadosEmpresa.NomeEmpresa, pCli.DadosCliente.DadosEmpresa.DataAdmissao, pCli.DadosCliente.DadosEmpresa.CodigoProfissao, pCli.DadosCliente.DadosEmpresa.Cargo,
            pCli.DadosCliente.DadosEmpresa.CNPJ, pCli.DadosCliente.DadosEmpresa.Renda, pCli.DadosCliente.DadosEmpresa.OutrasRendas, pCli.DadosCliente.DadosEmpresa.NumeroBeneficio, pCli.NomeRef1, pCli.DDDRef1, pCli.FoneRef1, pCli.NomeRef2,
            pCli.DDDRef2, pCli.FoneRef2, pCli.ReferenciaBancaria.TipoConta, pCli.ReferenciaBancaria.NumeroBanco, pCli.ReferenciaBancaria.Agencia, pCli.ReferenciaBancaria.Conta, pCli.ReferenciaBancaria.DVConta, 
            pCli.DadosConjuge.NomeConjuge, pCli.DadosConjuge.CPFConjuge, pCli.DadosConjuge.RGConjuge, pCli.DadosConjuge.DataNascimentoConjuge, pCli.DadosConjuge.RendaConjuge, pCli.DadosCliente.Email, pCli.DadosCliente.RamoAtividade, Tipos.ConverterTipoInstalacao(pCli.DadosCliente.TipoInstalacao), pCli.DadosCliente.DadosEmpresa.IdentificadorMargem,
            pCli.DadosCliente.DadosEmpresa.MesAno_ContraCheque, pCli.DadosCliente.DadosCadastro.UsuarioAlteracao, pCli.DadosCliente.CpfRepresentanteLegal, pCli.DadosCliente.NomeRepresentanteLegal};
            

            AcessoTabelasJD.ExecutarRequisicao(PROC_CLIENTE_ALTERAR, ref lParametros);

            // Both deletions receive the customer code and 0 as the second value. The same array
            // is reused for the two calls.
            lParametros = new object[] { pCli.CodigoCliente, 0 };

            // The deletions run before the loops below, which then write every address and phone
            // held in pCli. Entries on pCli are therefore inserted again rather than updated in
            // place.
            AcessoTabelasJD.ExecutarRequisicao(PROC_CLIENTE_ENDERECO_EXCLUIR, ref lParametros);
            AcessoTabelasJD.ExecutarRequisicao(PROC_CLIENTE_TELEFONE_EXCLUIR, ref lParametros);

            foreach (Endereco end in pCli.DadosCliente.Enderecos)
            {
                lParametros = new object[] { pCli.CodigoCliente, Tipos.ConverterTipoEndereco(end.TipoEndereco), Caracter.OnlyNr(end.CEP), end.Logradouro, end.Numero, end.Complemento, end.Bairro, end.Cidade, end.UF, end.Latitude, end.Longitude };
                
                AcessoTabelasJD.ExecutarRequisicao(PROC_CLIENTE_ENDERECO_INCLUIR, ref lParametros);
            }

            foreach (Telefone tfo in pCli.DadosCliente.Telefones)
            {
                // Same five-value phone layout as IncluirCliente, keyed by pCli.CodigoCliente
                // because no new code is generated on change.
                lParametros = new object[] { pCli.CodigoCliente, Tipos.ConverterTipoTelefone(tfo.TipoTelefone), tfo.DDD, Caracter.OnlyNr(tfo.NumeroTelefone), Tipos.ConverterTipoOperadora(tfo.Operadora) };

                AcessoTabelasJD.ExecutarRequisicao(PROC_CLIENTE_TELEFONE_INCLUIR, ref lParametros);
            }
        }

        /// <summary>
        /// Atualiza o campo IDExterno do cliente.
        /// </summary>
        /// <param name="pCodigoCliente"></param>
        /// <param name="pIDExterno"></param>
        public void AtualizarClienteIDExterno(int pCodigoCliente, string pIDExterno)
        {
            // Customer code, then the external ID. No user or timestamp travels with this call.
            object[] lParametros = { pCodigoCliente, pIDExterno};

            AcessoTabelasJD.ExecutarRequisicao(PROC_CLIENTE_ATUALIZAR_IDEXT, ref lParametros);
        }


        /// <summary>
        /// Atualiza a chave externa que identifica unicamente o cliente no sistema externo.
        /// </summary>
        /// <param name="pCodigoCliente"></param>
        /// <param name="pChaveExterna"></param>
        public void AtualizarClienteChaveExterna(int pCodigoCliente, string pChaveExterna)
        {
            // Same two-value shape as AtualizarClienteIDExterno, with the external key in the
            // second slot.
            object[] lParametros = { pCodigoCliente, pChaveExterna };

            AcessoTabelasJD.ExecutarRequisicao(PROC_CLIENTE_ATUALIZAR_CHAVEEXT, ref lParametros);
        }

        public void AtualizarClienteDadosBasicos(int pCodigoCliente, string pNomeCliente, DateTime pDataNascimento, Tipos.Sexo pSexo, string pNomePai, string pNomeMae, string pUsuario)
        {
            // Sex is converted with Tipos.ConverterSexo before sending, the reverse of the
            // conversion applied when CLSEXO is read. The user and the current application time
            // are the last two values.
            object[] lParametros = { pCodigoCliente, pNomeCliente, pDataNascimento, Tipos.ConverterSexo(pSexo), pNomePai, pNomeMae, pUsuario, DateTime.Now };

            AcessoTabelasJD.ExecutarRequisicao(PROC_CLIENTE_ATUALIZAR_DADOSBASICOS, ref lParametros);
        }

        public void AtualizarDadosBancarios(int pCodigoCliente, Tipos.TipoConta pTipoConta, string pNrBanco, string pAgencia, string pConta, string pContaDV, string pLoginUsuario)
        {
            // The account type is converted with Tipos.ConverterTipoConta. The login and the
            // current time are the last two values.
            object[] lParametros = { pCodigoCliente, Tipos.ConverterTipoConta(pTipoConta), pNrBanco, pAgencia, pConta, pContaDV, pLoginUsuario, DateTime.Now };

            AcessoTabelasJD.ExecutarRequisicao(PROC_CLIENTE_ATUALIZAR_DADOSBANCARIOS, ref lParametros);
        }

        public void ExcluirEnderecoCliente(int pCodigoCliente, Tipos.TipoEndereco pTipoEndereco)
        {
            // The address type travels as its converted code, in the same slot that AlterarCliente
            // fills with 0.
            object[] lParametros = { pCodigoCliente, Tipos.ConverterTipoEndereco(pTipoEndereco) };

            AcessoTabelasJD.ExecutarRequisicao(PROC_CLIENTE_ENDERECO_EXCLUIR, ref lParametros);
        }

        public void IncluirEnderecoCliente(int pCodigoCliente, Tipos.TipoEndereco pTipoEndereco, string pCEP, string pLogradouro, string pNumero, string pComplemento, string pBairro, string pCidade, string pUF, string pLatitude, string pLongitude)
        {
            // Unlike the address loops in IncluirCliente and AlterarCliente, pCEP is sent as
            // received, without Caracter.OnlyNr, so the caller decides its format. Latitude and
            // longitude are strings here too.
            object[] lParametros = { pCodigoCliente, Tipos.ConverterTipoEndereco(pTipoEndereco), pCEP, pLogradouro, pNumero, pComplemento, pBairro, pCidade, pUF, pLatitude, pLongitude };

            AcessoTabelasJD.ExecutarRequisicao(PROC_CLIENTE_ENDERECO_INCLUIR, ref lParametros);
        }

        /// <summary>
        /// Inclui uma nova profissão no cadastro de profissões.
        /// </summary>
        /// <param name="pCodigoClasse"></param>
        /// <param name="pDescricao"></param>
        /// <returns></returns>
        public int IncluirProfissao(int pCodigoClasse, string pDescricao)
        {
            // The trailing 0 is the output slot. After the call it carries the new profession
            // code, which is returned from the last index.
            object[] lParametros = { pCodigoClasse, pDescricao, 0 };

            AcessoTabelasJD.ExecutarRequisicao(PROC_PROFISSAO_INCLUIR, ref lParametros);
            return Convert.ToInt32(lParametros[lParametros.Length - 1]);
        }

        /// <summary>
        /// Obtém uma profissão pelo seu codigo.
        /// </summary>
        /// <param name="pCodigoProfissao"></param>
        /// <returns></returns>
        public Profissao ConsultarProfissao(int pCodigoProfissao)
        {
            object[] lParametros = { pCodigoProfissao };

            DataSet lDSProfissao = AcessoTabelasJD.ObterRegistros(PROC_PROFISSAO_CONSULTAR, ref lParametros);
            // An empty Profissao, never null, is returned when the code is not found. Its fields
            // then keep their default values.
            Profissao lProfissao = new Profissao();
            if (lDSProfissao.Tables[0].Rows.Count > 0)
            {
                lProfissao.CodigoProfissao = Convert.ToInt32(lDSProfissao.Tables[0].Rows[0]["PFCODPROF"]);
                lProfissao.DescricaoProfissao = Convert.ToString(lDSProfissao.Tables[0].Rows[0]["PFDESCRICAO"]);
            }

            return lProfissao;
        }

        /// <summary>
        /// Atualiza a latitude/Longitude do cliente.
        /// </summary>
        /// <param name="pCodigoCliente"></param>
        /// <param name="pLatitude"></param>
        /// <param name="pLongitude"></param>
        public void AlterarEnderecoLatLgn(int pCodigoCliente, string pCep, string  pNumero, string pLatitude, string pLongitude)
        {
            // Sends the customer code, CEP and number together with the new coordinates. The CEP
            // is passed as given, without Caracter.OnlyNr.
            object[] lParametros = { pCodigoCliente, pCep, pNumero, pLatitude, pLongitude };

            AcessoTabelasJD.ExecutarRequisicao(PROC_CLIENTE_ENDERECO_ALTERAR_LATLGN, ref lParametros);
        }

        public void ValidarCadastroCliente(int pCodigoCliente, int pNumeroProposta, int pCodigoUsuario)
        {
            // Validation carries both the customer code and the proposal number, stamped with the
            // current application time.
            object[] lParametros = { pCodigoCliente, pNumeroProposta, pCodigoUsuario, DateTime.Now };

            AcessoTabelasJD.ExecutarRequisicao(PROC_CLIENTE_VALIDAR_CADASTRO, ref lParametros);
        }

        #region CLIENTE ATUALIZAÇAO

        /// <summary>
        /// Gera uma nova solicitação de atualização cadastral
        /// </summary>
        /// <param name="pCli"></param>
        /// <param name="pStatusCadastro"></param>
        /// <returns></returns>
        public int IncluirAtualizacaoCliente(Cliente pCli, TiposCartao.TipoSituacaoProposta pStatusCadastro, string pLoginUsuario)
        {
            // Eight values with the output ID last: the live code and the history code from pCli,
            // the name and CPF, the status through ToDefaultValue, the login, the current time and
            // 0.
            object[] lParametros = { pCli.CodigoCliente, pCli.CodigoHistoricoCliente, pCli.DadosCliente.NomeCliente, pCli.DadosCliente.CPF, pStatusCadastro.ToDefaultValue(), pLoginUsuario, DateTime.Now, 0 };

            AcessoTabelasJD.ExecutarRequisicao(PROC_CLIENTE_ATUALIZACAO_INCLUIR, ref lParametros);

            // The new request ID is read from the last slot, index 7.
            return Convert.ToInt32(lParametros[lParametros.Length - 1]);
        }

        /// <summary>
        /// Obtém as solicitações de atualização cadastral pelo CPF + status
        /// </summary>
        /// <param name="pCPF"></param>
        /// <param name="pStatusCadastro"></param>
        /// <returns></returns>
        public ClientesAtualizacao ConsultarAtualizacoesCliente(string pCPF, TiposCartao.TipoSituacaoProposta pStatusCadastro)
        {
            // A collection is always returned. When no request matches, it is empty.
            ClientesAtualizacao lCliente = new ClientesAtualizacao();

            // The status filter goes through ToDefaultValue, the same conversion
            // IncluirAtualizacaoCliente uses, so it matches the stored value.
            object[] lParametros = { pCPF, pStatusCadastro.ToDefaultValue() };
            
            DataSet lDSCliente = AcessoTabelasJD.ObterRegistros(PROC_CLIENTE_ATUALIZACAO_CONSULTAR, ref lParametros);
            foreach (DataRow drCli in lDSCliente.Tables[0].Rows)
            {
                lCliente.Add(PreencherDataSetClienteAtualizacao(drCli));
            }            

            return lCliente;
        }

        /// <summary>
        /// Atualiza o status de uma solicitação de atualização cadastral
        /// </summary>
        /// <param name="pID"></param>
        /// <param name="pStatusCadastro"></param>
        /// <param name="pLoginUsuario"></param>
        public void AlterarStatusAtualizacaoCadastral(int pID, TiposCartao.TipoSituacaoProposta pStatusCadastro, string pLoginUsuario)
        {
            // Only the status, login and time are sent. The request is identified by pID.
            object[] lParametros = { pID, pStatusCadastro.ToDefaultValue(), pLoginUsuario, DateTime.Now };

            AcessoTabelasJD.ExecutarRequisicao(PROC_CLIENTE_ATUALIZACAO_STATUS, ref lParametros);
        }

        /// <summary>
        /// Move os dados da atualização cadastral solicitada do histórico para a tabela principal de cliente
        /// </summary>
        /// <param name="pID"></param>
        /// <param name="pLoginUsuario"></param>
        public void AprovarAtualizacaoCadastral(int pID, string pLoginUsuario)
        {
            // Approval passes only the request ID, the login and the time. The stored request, not
            // pCli data, supplies what the procedure works from.
            object[] lParametros = { pID, pLoginUsuario, DateTime.Now };

            AcessoTabelasJD.ExecutarRequisicao(PROC_CLIENTE_ATUALIZACAO_APROVAR, ref lParametros);
        }
        #endregion

        /// <summary>
        /// MEtodo privados de apoio.
        /// </summary>
        /// <param name="pDrCli"></param>
        /// <param name="pDsEnd"></param>
        /// <param name="pDsFone"></param>
        /// <returns></returns>
        #region Privados

        private Cliente PreencherDataSetCliente(DataRow pDrCli, DataSet pDsEnd, DataSet pDsFone)
        {
            Cliente lCliente = new Cliente();

            lCliente.CodigoCliente = Convert.ToInt32(pDrCli["CLCODCLI"]);
            lCliente.IDExterno = Convert.ToString(pDrCli["CLIDEXT"]);
            lCliente.ChaveExterna = Convert.ToString(pDrCli["CLCHAVEEXT"]);
            lCliente.DadosCliente.NomeCliente = Convert.ToString(pDrCli["CLNOMECLI"]);
            lCliente.DadosCliente.NomeClienteCartao = Convert.ToString(pDrCli["CLNOMECARTAO"]);
            lCliente.DadosCliente.TipoPessoa = Tipos.ConverterTipoPessoa(Convert.ToString(pDrCli["CLTPFJ"]));
            lCliente.DadosCliente.CPF = Convert.ToString(pDrCli["CLCPF"]);
            lCliente.DadosCliente.DataNascimento = Convert.ToDateTime(pDrCli["CLDTNASC"]);
            lCliente.DadosCliente.Registro.Numero = Convert.ToString(pDrCli["CLRG"]);
            lCliente.DadosCliente.Registro.DataEmissao = Convert.ToDateTime(pDrCli["CLDTEMISS"]);
            lCliente.DadosCliente.Registro.LocalEmissao = Convert.ToString(pDrCli["CLRGLOCEMI"]);
            lCliente.DadosCliente.Registro.UFEmissao = Convert.ToString(pDrCli["CLRGUFEMI"]);
            lCliente.DadosCliente.CidadeNatal = Convert.ToString(pDrCli["CLNATUCID"]);
            lCliente.DadosCliente.UFNatal = Convert.ToString(pDrCli["CLNATUUF"]);
            // Sex arrives as a string code and marital status as an int. Each goes through its
            // Tipos converter into the enum used on the object.
            lCliente.DadosCliente.Sexo = Tipos.ConverterSexo(Convert.ToString(pDrCli["CLSEXO"]));
            lCliente.DadosCliente.EstadoCivil = Tipos.ConverterEstadoCivil(Convert.ToInt32(pDrCli["CLESTCIV"]));
            lCliente.DadosCliente.TipoResidencia = Tipos.ConverterTipoResidencia(Convert.ToInt32(pDrCli["CLTPRESID"]));
            lCliente.DadosCliente.TempoResidencia = Caracter.StrZ( Convert.ToString(pDrCli["CLTEMPRESID"]), 2);
            lCliente.DadosCliente.NomePai = Convert.ToString(pDrCli["CLNOMEPAI"]);
            lCliente.DadosCliente.NomeMae = Convert.ToString(pDrCli["CLNOMEMAE"]);
            // Only the exact value "S" gives true. "N", an empty string from DBNull, or any other
            // text gives false.
            lCliente.DadosCliente.PossuiCNH = Convert.ToString(pDrCli["CLCNH"]) == "S";
            lCliente.DadosCliente.DadosEmpresa.NaturezaOcupacao = TiposCartao.ConverterNaturezaOcupacao(Convert.ToInt32(pDrCli["CLNATOCUP"]));
            lCliente.DadosCliente.DadosEmpresa.NomeEmpresa = Convert.ToString(pDrCli["CLEMPRESA"]);
            lCliente.DadosCliente.DadosEmpresa.DataAdmissao = Convert.ToDateTime(pDrCli["CLDTADMIS"]);
            lCliente.DadosCliente.DadosEmpresa.CodigoProfissao = Convert.ToInt32(pDrCli["CLCODPROF"]);
            lCliente.DadosCliente.DadosEmpresa.Cargo = Convert.ToString(pDrCli["CLCARGO"]);
            lCliente.DadosCliente.DadosEmpresa.CNPJ = Convert.ToString(pDrCli["CLCNPJEMP"]);
            lCliente.DadosCliente.DadosEmpresa.Renda = Convert.ToDouble(pDrCli["CLRENDA"]);
            lCliente.DadosCliente.DadosEmpresa.OutrasRendas = Convert.ToDouble(pDrCli["CLRENDAOUT"]);
            lCliente.DadosCliente.DadosEmpresa.NumeroBeneficio = Convert.ToString(pDrCli["CLNRBENEF"]);
            lCliente.DadosCliente.DadosEmpresa.IdentificadorMargem = Convert.ToString(pDrCli["CLIDENTMARG"]);
            lCliente.DadosCliente.DadosEmpresa.MesAno_ContraCheque = Convert.ToString(pDrCli["CLMESANOCC"]);
            lCliente.NomeRef1 = Convert.ToString(pDrCli["CLREF1"]);
            lCliente.DDDRef1 = Convert.ToString(pDrCli["CLDDDREF1"]);
            lCliente.FoneRef1 = Convert.ToString(pDrCli["CLFONEREF1"]);
            lCliente.NomeRef2 = Convert.ToString(pDrCli["CLREF2"]);
            lCliente.DDDRef2 = Convert.ToString(pDrCli["CLDDDREF2"]);
            lCliente.FoneRef2 = Convert.ToString(pDrCli["CLFONEREF2"]);
            lCliente.ReferenciaBancaria.TipoConta = Tipos.ConverterTipoConta(Convert.ToInt32(pDrCli["CLTPCONTA"]));
            lCliente.ReferenciaBancaria.NumeroBanco = Convert.ToString(pDrCli["CLBCONR"]);
            lCliente.ReferenciaBancaria.Agencia = Convert.ToString(pDrCli["CLAGNR"]);
            lCliente.ReferenciaBancaria.Conta = Convert.ToString(pDrCli["CLCONTA"]);
            lCliente.ReferenciaBancaria.DVConta = Convert.ToString(pDrCli["CLCONTADV"]);
            lCliente.DadosConjuge.NomeConjuge = Convert.ToString(pDrCli["CLCONJNOME"]);
            lCliente.DadosConjuge.CPFConjuge = Convert.ToString(pDrCli["CLCONJCPF"]);
            lCliente.DadosConjuge.RGConjuge = Convert.ToString(pDrCli["CLCONJRG"]);
            lCliente.DadosConjuge.DataNascimentoConjuge = Convert.ToDateTime(pDrCli["CLCONJDTNASC"]);
            lCliente.DadosConjuge.RendaConjuge = Convert.ToDouble(pDrCli["CLCONJRENDA"]);
            lCliente.DadosCliente.Email = Convert.ToString(pDrCli["CLEMAIL"]);
            lCliente.DadosCliente.RamoAtividade = Convert.ToString(pDrCli["CLRAMOATIV"]);
            lCliente.DadosCliente.TipoInstalacao = Tipos.ConverterTipoInstalacao(Convert.ToInt32(pDrCli["CLTIPOINST"]));
            lCliente.DadosCliente.DadosCadastro.DataDeCadastro = Convert.ToDateTime(pDrCli["CLDTCAD"]);
            lCliente.DadosCliente.DadosCadastro.UsuarioInclusao = Convert.ToString(pDrCli["CLUSUCAD"]);
            lCliente.DadosCliente.DadosCadastro.DataDeAlteracao = Convert.ToDateTime(pDrCli["CLDTALT"]);
            lCliente.DadosCliente.DadosCadastro.UsuarioAlteracao = Convert.ToString(pDrCli["CLUSUALT"]);
            lCliente.DadosCliente.CpfRepresentanteLegal = Convert.ToString(pDrCli["CLCPFREPR"]);
            lCliente.DadosCliente.NomeRepresentanteLegal = Convert.ToString(pDrCli["CLNOMEREPR"]);

            #region endereco
            // The three nested checks cover callers that pass null (the login and benefit
            // lookups), a DataSet without tables, or an empty table. In each case the Enderecos
            // list is left untouched.
            if (pDsEnd != null)
                if (pDsEnd.Tables.Count > 0)
                    if (pDsEnd.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow drEnd in pDsEnd.Tables[0].Rows)
                        {
                            Endereco lEndereco = new Endereco();
                            // The address type is stored as an int and mapped back with
                            // Tipos.ConverterTipoEndereco, the counterpart of the conversion
                            // applied on insert.
                            lEndereco.TipoEndereco = Tipos.ConverterTipoEndereco(Convert.ToInt32(drEnd["CETPEND"]));
                            lEndereco.CEP = Convert.ToString(drEnd["CECEP"]);
                            lEndereco.Logradouro = Convert.ToString(drEnd["CEEND"]);
                            lEndereco.Numero = Convert.ToString(drEnd["CENREND"]);
                            lEndereco.Complemento = Convert.ToString(drEnd["CECMPLTO"]);
                            lEndereco.Bairro = Convert.ToString(drEnd["CEBAIRRO"]);
                            lEndereco.Cidade = Convert.ToString(drEnd["CECIDADE"]);
                            lEndereco.UF = Convert.ToString(drEnd["CEUF"]);
                            lEndereco.Latitude = Convert.ToString(drEnd["CELATITUDE"]);
                            lEndereco.Longitude = Convert.ToString(drEnd["CELONGITUDE"]);
                            lCliente.DadosCliente.Enderecos.Add(lEndereco);
                        }
                    }
            #endregion

            #region telefone
            // Same guards for phones. A null pDsFone leaves Telefones as the constructor created
            // it.
            if (pDsFone != null)
                if (pDsFone.Tables.Count > 0)
                    if (pDsFone.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow drFone in pDsFone.Tables[0].Rows)
                        {
                            Telefone lTelefone = new Telefone();
                            lTelefone.TipoTelefone = Tipos.ConverterTipoTelefone(Convert.ToInt32(drFone["CTTPTEL"]));                        
                            lTelefone.DDD = Convert.ToString(drFone["CTDDD"]);
                            lTelefone.NumeroTelefone = Convert.ToString(drFone["CTFONE"]);
                            // The operator is stored as an int and mapped back to its enum. A
                            // DBNull here throws, like the other int columns.
                            lTelefone.Operadora = Tipos.ConverterTipoOperadora(Convert.ToInt32(drFone["CTOPERADORA"]));
                            lCliente.DadosCliente.Telefones.Add(lTelefone);
                        }
                    }
            #endregion

            return lCliente;
        }

        private Cliente PreencherDataSetHistoricoCliente(DataRow pDrCli, DataSet pDsEnd, DataSet pDsFone)
        {
            // Mirror of PreencherDataSetCliente for history rows. It reads the same fields from
            // CH-prefixed columns, and from CEH and CTH prefixes for addresses and phones. The
            // same DBNull rules apply to the converted columns.
            Cliente lCliente = new Cliente();

            // CHCODCLI fills CodigoCliente. The history code itself is not assigned anywhere in
            // this method.
            lCliente.CodigoCliente = Convert.ToInt32(pDrCli["CHCODCLI"]);
            lCliente.DadosCliente.NomeCliente = Convert.ToString(pDrCli["CHNOMECLI"]);
            lCliente.DadosCliente.NomeClienteCartao = Convert.ToString(pDrCli["CHNOMECARTAO"]);
            lCliente.DadosCliente.TipoPessoa = Tipos.ConverterTipoPessoa(Convert.ToString(pDrCli["CHTPFJ"]));
            lCliente.DadosCliente.CPF = Convert.ToString(pDrCli["CHCPF"]);
            lCliente.DadosCliente.DataNascimento = Convert.ToDateTime(pDrCli["CHDTNASC"]);
            lCliente.DadosCliente.Registro.Numero = Convert.ToString(pDrCli["CHRG"]);
            lCliente.DadosCliente.Registro.DataEmissao = Convert.ToDateTime(pDrCli["CHDTEMISS"]);
            lCliente.DadosCliente.Registro.LocalEmissao = Convert.ToString(pDrCli["CHRGLOCEMI"]);
            lCliente.DadosCliente.Registro.UFEmissao = Convert.ToString(pDrCli["CHRGUFEMI"]);
            lCliente.DadosCliente.CidadeNatal = Convert.ToString(pDrCli["CHNATUCID"]);
            lCliente.DadosCliente.UFNatal = Convert.ToString(pDrCli["CHNATUUF"]);
            lCliente.DadosCliente.Sexo = Tipos.ConverterSexo(Convert.ToString(pDrCli["CHSEXO"]));
            lCliente.DadosCliente.EstadoCivil = Tipos.ConverterEstadoCivil(Convert.ToInt32(pDrCli["CHESTCIV"]));
            lCliente.DadosCliente.TipoResidencia = Tipos.ConverterTipoResidencia(Convert.ToInt32(pDrCli["CHTPRESID"]));
            lCliente.DadosCliente.TempoResidencia = Caracter.StrZ(Convert.ToString(pDrCli["CHTEMPRESID"]), 2);
            lCliente.DadosCliente.NomePai = Convert.ToString(pDrCli["CHNOMEPAI"]);
            lCliente.DadosCliente.NomeMae = Convert.ToString(pDrCli["CHNOMEMAE"]);
            lCliente.DadosCliente.PossuiCNH = Convert.ToString(pDrCli["CHCNH"]) == "S";
            lCliente.DadosCliente.DadosEmpresa.NaturezaOcupacao = TiposCartao.ConverterNaturezaOcupacao(Convert.ToInt32(pDrCli["CHNATOCUP"]));
            lCliente.DadosCliente.DadosEmpresa.NomeEmpresa = Convert.ToString(pDrCli["CHEMPRESA"]);
            lCliente.DadosCliente.DadosEmpresa.DataAdmissao = Convert.ToDateTime(pDrCli["CHDTADMIS"]);
            lCliente.DadosCliente.DadosEmpresa.CodigoProfissao = Convert.ToInt32(pDrCli["CHCODPROF"]);
            lCliente.DadosCliente.DadosEmpresa.Cargo = Convert.ToString(pDrCli["CHCARGO"]);
            lCliente.DadosCliente.DadosEmpresa.CNPJ = Convert.ToString(pDrCli["CHCNPJEMP"]);
            lCliente.DadosCliente.DadosEmpresa.Renda = Convert.ToDouble(pDrCli["CHRENDA"]);
            lCliente.DadosCliente.DadosEmpresa.OutrasRendas = Convert.ToDouble(pDrCli["CHRENDAOUT"]);
            lCliente.DadosCliente.DadosEmpresa.NumeroBeneficio = Convert.ToString(pDrCli["CHNRBENEF"]);
            lCliente.DadosCliente.DadosEmpresa.IdentificadorMargem = Convert.ToString(pDrCli["CHIDENTMARG"]);
            lCliente.DadosCliente.DadosEmpresa.MesAno_ContraCheque = Convert.ToString(pDrCli["CHMESANOCC"]);
            lCliente.NomeRef1 = Convert.ToString(pDrCli["CHREF1"]);
            lCliente.DDDRef1 = Convert.ToString(pDrCli["CHDDDREF1"]);
            lCliente.FoneRef1 = Convert.ToString(pDrCli["CHFONEREF1"]);
            lCliente.NomeRef2 = Convert.ToString(pDrCli["CHREF2"]);
            lCliente.DDDRef2 = Convert.ToString(pDrCli["CHDDDREF2"]);
            lCliente.FoneRef2 = Convert.ToString(pDrCli["CHFONEREF2"]);
            lCliente.ReferenciaBancaria.TipoConta = Tipos.ConverterTipoConta(Convert.ToInt32(pDrCli["CHTPCONTA"]));
            lCliente.ReferenciaBancaria.NumeroBanco = Convert.ToString(pDrCli["CHBCONR"]);
            lCliente.ReferenciaBancaria.Agencia = Convert.ToString(pDrCli["CHAGNR"]);
            lCliente.ReferenciaBancaria.Conta = Convert.ToString(pDrCli["CHCONTA"]);
            lCliente.ReferenciaBancaria.DVConta = Convert.ToString(pDrCli["CHCONTADV"]);
            lCliente.DadosConjuge.NomeConjuge = Convert.ToString(pDrCli["CHCONJNOME"]);
            lCliente.DadosConjuge.CPFConjuge = Convert.ToString(pDrCli["CHCONJCPF"]);
            lCliente.DadosConjuge.RGConjuge = Convert.ToString(pDrCli["CHCONJRG"]);
            lCliente.DadosConjuge.DataNascimentoConjuge = Convert.ToDateTime(pDrCli["CHCONJDTNASC"]);
            lCliente.DadosConjuge.RendaConjuge = Convert.ToDouble(pDrCli["CHCONJRENDA"]);
            lCliente.DadosCliente.Email = Convert.ToString(pDrCli["CHEMAIL"]);
            lCliente.DadosCliente.RamoAtividade = Convert.ToString(pDrCli["CHRAMOATIV"]);
            lCliente.DadosCliente.TipoInstalacao = Tipos.ConverterTipoInstalacao(Convert.ToInt32(pDrCli["CHTIPOINST"]));
            // IDExterno and ChaveExterna are assigned near the end here but right after the code
            // in PreencherDataSetCliente. The order of assignment has no effect; only the column
            // names matter.
            lCliente.IDExterno = Convert.ToString(pDrCli["CHIDEXT"]);
            lCliente.ChaveExterna = Convert.ToString(pDrCli["CHCHAVEEXT"]);
            lCliente.DadosCliente.DadosCadastro.DataDeCadastro = Convert.ToDateTime(pDrCli["CHDTCAD"]);
            lCliente.DadosCliente.DadosCadastro.UsuarioInclusao = Convert.ToString(pDrCli["CHUSUCAD"]);
            lCliente.DadosCliente.DadosCadastro.DataDeAlteracao = Convert.ToDateTime(pDrCli["CHDTALT"]);
            lCliente.DadosCliente.DadosCadastro.UsuarioAlteracao = Convert.ToString(pDrCli["CHUSUALT"]);
            lCliente.DadosCliente.CpfRepresentanteLegal = Convert.ToString(pDrCli["CHCPFREPR"]);
            lCliente.DadosCliente.NomeRepresentanteLegal = Convert.ToString(pDrCli["CHNOMEREPR"]);

            #region endereco
            // Same null, table-count and row-count guards as the live filler, so a missing history
            // address set is tolerated.
            if (pDsEnd != null)
                if (pDsEnd.Tables.Count > 0)
                    if (pDsEnd.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow drEnd in pDsEnd.Tables[0].Rows)
                        {
                            Endereco lEndereco = new Endereco();
                            lEndereco.TipoEndereco = Tipos.ConverterTipoEndereco(Convert.ToInt32(drEnd["CEHTPEND"]));
                            lEndereco.CEP = Convert.ToString(drEnd["CEHCEP"]);
                            lEndereco.Logradouro = Convert.ToString(drEnd["CEHEND"]);
                            lEndereco.Numero = Convert.ToString(drEnd["CEHNREND"]);
                            lEndereco.Complemento = Convert.ToString(drEnd["CEHCMPLTO"]);
                            lEndereco.Bairro = Convert.ToString(drEnd["CEHBAIRRO"]);
                            lEndereco.Cidade = Convert.ToString(drEnd["CEHCIDADE"]);
                            lEndereco.UF = Convert.ToString(drEnd["CEHUF"]);
                            lEndereco.Latitude = Convert.ToString(drEnd["CEHLATITUDE"]);
                            lEndereco.Longitude = Convert.ToString(drEnd["CEHLONGITUDE"]);
                            lCliente.DadosCliente.Enderecos.Add(lEndereco);
                        }
                    }
            #endregion

            #region telefone
            if (pDsFone != null)
                if (pDsFone.Tables.Count > 0)
                    if (pDsFone.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow drFone in pDsFone.Tables[0].Rows)
                        {
                            Telefone lTelefone = new Telefone();
                            lTelefone.TipoTelefone = Tipos.ConverterTipoTelefone(Convert.ToInt32(drFone["CTHTPTEL"]));
                            lTelefone.DDD = Convert.ToString(drFone["CTHDDD"]);
                            lTelefone.NumeroTelefone = Convert.ToString(drFone["CTHFONE"]);
                            lTelefone.Operadora = Tipos.ConverterTipoOperadora(Convert.ToInt32(drFone["CTHOPERADORA"]));
                            lCliente.DadosCliente.Telefones.Add(lTelefone);
                        }
                    }
            #endregion

            return lCliente;
        }

        private ClienteAtualizacao PreencherDataSetClienteAtualizacao(DataRow pDrCli)
        {
            // One update request per row. Convert.ToInt32 on CACODHCLI and CACODCLINOVO throws on
            // DBNull, so those columns must hold a value for every row returned.
            ClienteAtualizacao lCliente = new ClienteAtualizacao();

            lCliente.ID = Convert.ToInt32(pDrCli["CAID"]);
            lCliente.CodigoCliente = Convert.ToInt32(pDrCli["CACODCLI"]);
            lCliente.CodigoHistoricoCliente = Convert.ToInt32(pDrCli["CACODHCLI"]);
            lCliente.NomeCliente = Convert.ToString(pDrCli["CANOMECLI"]);
            lCliente.CPF = Convert.ToString(pDrCli["CACPF"]);
            lCliente.DataCadastro = Convert.ToDateTime(pDrCli["CADTCAD"]);
            lCliente.UsuarioCadastro = Convert.ToString(pDrCli["CAUSUCAD"]);
            lCliente.DataAlteracao = Convert.ToDateTime(pDrCli["CADTALT"]);
            lCliente.UsuarioAlteracao = Convert.ToString(pDrCli["CAUSUALT"]);
            // CASITCAD is kept twice: as the enum from ConverterTipoSituacaoProposta and, on the
            // next line, as the raw column text.
            lCliente.StatusCadastro = TiposCartao.ConverterTipoSituacaoProposta(Convert.ToString(pDrCli["CASITCAD"]));
            lCliente.StatusCadastroString = Convert.ToString(pDrCli["CASITCAD"]);
            lCliente.CodigoClienteNovo = Convert.ToInt32(pDrCli["CACODCLINOVO"]);

            return lCliente;
        }

        #region Documentos do cliente
        /// <summary>
        /// Lists every document stored for a CPF. Documents are tied to the CPF, not to the
        /// customer code.
        /// </summary>
        public PropostaDocumentos ConsultarDocumentosCliente(string pCPF)
        {
            object[] lParametros = { pCPF };

            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_CLIENTE_DOCUMENTOS_CONSULTAR, ref lParametros);
            PropostaDocumentos documentos = new PropostaDocumentos();
            // Checks Tables.Count before indexing, so a DataSet with no tables gives an empty
            // collection instead of an exception. The customer queries above index Tables[0]
            // without this check.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    documentos.Add(PreencherDataSetClienteDocumento(dr));
                }
            }

            return documentos;
        }

        /// <summary>
        /// Overload filtered by document type, converted to its int code with
        /// ConverterTipoDocumentoInt. It follows the same empty-collection rule as the unfiltered
        /// overload.
        /// </summary>
        public PropostaDocumentos ConsultarDocumentosCliente(string pCPF, TiposCartao.TipoDocumento pTipoDocumento)
        {
            object[] lParametros = { pCPF, TiposCartao.ConverterTipoDocumentoInt(pTipoDocumento) };

            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_CLIENTE_DOCUMENTOS_CONSULTAR_TIPO, ref lParametros);
            PropostaDocumentos documentos = new PropostaDocumentos();
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    documentos.Add(PreencherDataSetClienteDocumento(dr));
                }
            }

            return documentos;
        }

        public void IncluirDocumento(string pCPF, string pNomeArquivo, TiposCartao.TipoDocumento pTipoDocumento, string pExtensao, int pTamanho, int pCodigoUsuario)
        {
            // The extension is upper-cased with the current culture before storing, so "pdf" and
            // "PDF" are stored alike. A null pExtensao throws NullReferenceException here, before
            // any database call is made.
            object[] lParametros = { pCPF, pNomeArquivo, TiposCartao.ConverterTipoDocumentoInt(pTipoDocumento), pExtensao.ToUpper(), pTamanho, pCodigoUsuario, DateTime.Now };

            AcessoTabelasJD.ExecutarRequisicao(PROC_CLIENTE_DOCUMENTOS_INCLUIR, ref lParametros);
        }

        public void ExcluirDocumento(int pIDArquivo, int pCodigoUsuario)
        {
            // Deletes by file ID only, recording the user code and the current time.
            object[] lParametros = { pIDArquivo, pCodigoUsuario, DateTime.Now };

            AcessoTabelasJD.ExecutarRequisicao(PROC_CLIENTE_DOCUMENTOS_EXCLUIR, ref lParametros);
        }
        #endregion

        /// <summary>
        /// Metodo que atualiza código identificador do endereço na BMP
        /// </summary>
        /// <param name="pCodigoCLiente"></param>
        /// <param name="pIDEndereco"></param>
        public void GravarIdEnderecoBMP(int pCodigoCLiente, string pIDEndereco)
        {
            // Sends the customer code and the identifier as a string. No address type or CEP is
            // sent with it.
            object[] lParametros = { pCodigoCLiente, pIDEndereco };

            AcessoTabelasJD.ExecutarRequisicao(PROC_CLIENTE_ENDERECO_ATUALIZAR_ID_BMP, ref lParametros);
        }

        private PropostaDocumento PreencherDataSetClienteDocumento(DataRow dr)
        {
            // In this object initializer, the nested DadosCadastro = { ... } sets properties on
            // the instance already returned by the DadosCadastro getter instead of creating a new
            // one. PropostaDocumento must therefore create that object itself, or this line throws
            // NullReferenceException. The extension and type columns are mapped back to enums, the
            // counterparts of the conversions in IncluirDocumento.
            return new PropostaDocumento { IDArquivo = Convert.ToInt32(dr["CDIDARQ"]), CPF = Convert.ToString(dr["CDCPF"]),
                NomeArquivo = Convert.ToString(dr["CDNOMEARQ"]),
            ExtensaoArquivo = TiposCartao.ConverterTipoExtensaoArquivo(Convert.ToString(dr["CDEXTENSAO"])),
            Tamanho = Convert.ToInt32(dr["CDTAMANHO"]),
                TipoDocumento = TiposCartao.ConverterTipoDocumento(Convert.ToInt32(dr["CDTIPODOC"])),
            DadosCadastro = { UsuarioInclusao = Convert.ToString(dr["CDUSUCAD"]), DataDeCadastro = Convert.ToDateTime(dr["CDDTCAD"]),
            UsuarioAlteracao = Convert.ToString(dr["CDUSUALT"]), DataDeAlteracao = Convert.ToDateTime(dr["CDDTALT"]) }};
        }
        #endregion
    }
}
