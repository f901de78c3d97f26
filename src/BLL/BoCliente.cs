/*
 * Business layer for client records: each method opens its own DispatcherCliente and either passes
 * its arguments straight through or, for IncluirCliente and AlterarCliente, first assembles a
 * Cliente from dozens of loose parameters. Those two builders turn free-text names into upper case
 * without special characters, keep only digits in bank numbers, trim address CEPs, and swap the
 * job title for a newly inserted profession when the first title is "Outros". No state is kept
 * between calls, so the methods can be called in any order; a few of them issue several DAL calls
 * in sequence.
 */
using TELVOVIO.BPOCartao.DAL;
using TELVOVIO.BPOCartao.DML;
using static TELVOVIO.BPOCartao.DML.TiposCartao;
using static TELVOVIO.BPOPadrao.DML.Tipos;
using TELVOVIO.Util;
using System;

namespace TELVOVIO.BPOCartao.BLL
{
    public class BoCliente
    {
        /// <summary>
        /// Returns the Clientes list the DAL associates with the given login; no filtering is added
        /// here.
        /// </summary>
        public DML.Clientes ObterListaClientes_Login(string pLogin)
        {
            var dao = new DispatcherCliente();

            return dao.ObterListaClientes_Login(pLogin);
        }

        /// <summary>
        /// A CPF lookup returns a Clientes collection, while the lookups below return a single
        /// Cliente.
        /// </summary>
        public DML.Clientes ConsultarCliente_CPF(string pCPF)
        {
            var dao = new DispatcherCliente();

            return dao.ConsultarCliente_CPF(pCPF);
        }

        /// <summary>
        /// Lookup by benefit number; returns a single Cliente.
        /// </summary>
        public Cliente ConsultarCliente_Beneficio(string pNumeroBeneficio)
        {
            var dao = new DispatcherCliente();

            return dao.ConsultarCliente_Beneficio(pNumeroBeneficio);
        }

        public Cliente ConsultarCliente_Codigo(int pCodigoCliente)
        {
            var dao = new DispatcherCliente();

            return dao.ConsultarCliente_Codigo(pCodigoCliente);
        }

        /// <summary>
        /// Reads by history code, the counterpart of IncluirCliente when pIncluirHistorico is true.
        /// </summary>
        public Cliente ConsultarClienteHistorico_Codigo(int pCodigoHistoricoCliente)
        {
            var dao = new DispatcherCliente();

            return dao.ConsultarClienteHistorico_Codigo(pCodigoHistoricoCliente);
        }

        public Cliente ConsultarCliente_Proposta(int pNumeroPropsota)
        {
            var dao = new DispatcherCliente();

            return dao.ConsultarCliente_Proposta(pNumeroPropsota);
        }

        /// <summary>
        /// Builds a Cliente from the loose parameters and inserts it either through
        /// IncluirHistoricoCliente or through IncluirCliente, returning the code the chosen DAL
        /// call yields. Free-text names pass through (x ?? "").ToUpper() and then
        /// RemoverCaracteresEspeciais, so a null name becomes an empty string instead of failing;
        /// CPF, RG, phones and dates are copied as given.
        /// </summary>
        public int IncluirCliente(bool pIncluirHistorico, string pNomeCliente, string pNomeClienteCartao,
                                   TELVOVIO.BPOPadrao.DML.Tipos.TipoPessoa pTipoPessoa, string pCPF, DateTime pDataNascimento, string pRG, DateTime pDtEmissao,
                                   string pLocalEmissao, string pUFEmissao, string pCidadeNatal, string pUFNatal, Sexo pSexo,
                                   EstadoCivil pEstadoCivil, TipoResidencia pTipoResidencia, string pTempoResidencia,
                                   bool pPossuiCNH, string pNomePai, string pNomeMae, NaturezaOcupacao pNaturezaOcupacao,
                                   string pEmpresa, DateTime pDataAdmissao, int pCodigoProfissao, string pCargo1, string pCargo2,
                                   string pCNPJEmpresa, double pRenda, double pOutrasRendas, string pNumeroBeneficio,
                                   string pIdentificadorMargem, string pMesAnoContraCheque, string pNomeRef1, string pDDDRef1,
                                   string pFoneRef1, string pNomeRef2, string pDDDRef2, string pFoneRef2,
                                   TELVOVIO.BPOPadrao.DML.Tipos.TipoConta pTipoConta, string pBanco, string pAgencia, string pConta, string pContaDV,
                                   string pNomeConjuge, string pCPFConjuge, string pRGConjuge, DateTime pDtNascConjuge, double pRendaConjuge,
                                   string pEmail, string pRamoAtividade, TipoInstalacao pTipoInstalacao, Enderecos pEnderecos,
                                   Telefones pTelefones, string pLoginCadastro, string pCpfRepresentanteLegal,
                                   string pNomeRepresentanteLegal)
        {
            var dao = new DispatcherCliente();

            // The nested objects (DadosCliente, Registro, DadosEmpresa, ReferenciaBancaria,
            // DadosConjuge) are assigned into directly, so the Cliente constructor has to provide
            // them.
            Cliente item = new Cliente();
            item.DadosCliente.NomeCliente = Caracter.RemoverCaracteresEspeciais((pNomeCliente ?? "").ToUpper());
            item.DadosCliente.NomeClienteCartao = Caracter.RemoverCaracteresEspeciais((pNomeClienteCartao ?? "").ToUpper());
            // NaoDefinido is replaced by Fisica, so the stored type is never NaoDefinido; any
            // other value is kept.
            if (pTipoPessoa == TELVOVIO.BPOPadrao.DML.Tipos.TipoPessoa.NaoDefinido)
                pTipoPessoa = TELVOVIO.BPOPadrao.DML.Tipos.TipoPessoa.Fisica;
            item.DadosCliente.TipoPessoa = pTipoPessoa;
            item.DadosCliente.CPF = pCPF;
            item.DadosCliente.DataNascimento = pDataNascimento;
            item.DadosCliente.Registro.Numero = pRG;
            item.DadosCliente.Registro.DataEmissao = pDtEmissao;
            item.DadosCliente.Registro.LocalEmissao = pLocalEmissao;
            item.DadosCliente.Registro.UFEmissao = pUFEmissao;
            item.DadosCliente.CidadeNatal = Caracter.RemoverCaracteresEspeciais((pCidadeNatal ?? "").ToUpper());
            item.DadosCliente.UFNatal = pUFNatal;

            item.DadosCliente.Sexo = pSexo;
            item.DadosCliente.EstadoCivil = pEstadoCivil;
            item.DadosCliente.TipoResidencia = pTipoResidencia;
            item.DadosCliente.TempoResidencia = pTempoResidencia;
            item.DadosCliente.NomePai = Caracter.RemoverCaracteresEspeciais((pNomePai ?? "").ToUpper());
            item.DadosCliente.NomeMae = Caracter.RemoverCaracteresEspeciais((pNomeMae ?? "").ToUpper());
            item.DadosCliente.PossuiCNH = pPossuiCNH;

            item.DadosCliente.DadosEmpresa.NaturezaOcupacao = pNaturezaOcupacao;
            item.DadosCliente.DadosEmpresa.NomeEmpresa = Caracter.RemoverCaracteresEspeciais((pEmpresa ?? "").ToUpper());
            item.DadosCliente.DadosEmpresa.DataAdmissao = pDataAdmissao;

            // The comparison is exact and case-sensitive: only "Outros" takes this branch, in
            // which pCodigoProfissao is ignored and pCargo2 becomes a new profession through
            // IncluirProfissao, before the client itself is inserted. For example, pCargo1
            // "Outros" and pCargo2 "soldador" store the newly returned profession code and the
            // title "SOLDADOR".
            if (pCargo1 == "Outros")
            {
                int CODIGO_PROFISSAO = dao.IncluirProfissao(TiposCartao.ConverterNaturezaOcupacao(pNaturezaOcupacao), pCargo2);

                item.DadosCliente.DadosEmpresa.CodigoProfissao = CODIGO_PROFISSAO;
                item.DadosCliente.DadosEmpresa.Cargo = Caracter.RemoverCaracteresEspeciais((pCargo2 ?? "").ToUpper());
            }
            else
            {
                // Any other pCargo1, including null, keeps the caller's profession code and uses
                // pCargo1 as the title.
                item.DadosCliente.DadosEmpresa.CodigoProfissao = pCodigoProfissao;
                item.DadosCliente.DadosEmpresa.Cargo = Caracter.RemoverCaracteresEspeciais((pCargo1 ?? "").ToUpper());
            }
            item.DadosCliente.DadosEmpresa.CNPJ = pCNPJEmpresa;

            item.DadosCliente.DadosEmpresa.Renda = pRenda;
            item.DadosCliente.DadosEmpresa.OutrasRendas = pOutrasRendas;
            item.DadosCliente.DadosEmpresa.NumeroBeneficio = pNumeroBeneficio;
            item.DadosCliente.DadosEmpresa.IdentificadorMargem = pIdentificadorMargem;
            item.DadosCliente.DadosEmpresa.MesAno_ContraCheque = pMesAnoContraCheque;

            item.NomeRef1 = Caracter.RemoverCaracteresEspeciais((pNomeRef1 ?? "").ToUpper());
            item.DDDRef1 = pDDDRef1;
            item.FoneRef1 = pFoneRef1;
            item.NomeRef2 = Caracter.RemoverCaracteresEspeciais((pNomeRef2 ?? "").ToUpper());
            item.DDDRef2 = pDDDRef2;
            item.FoneRef2 = pFoneRef2;

            item.ReferenciaBancaria.TipoConta = pTipoConta;
            // OnlyNr keeps only the digits of the bank, branch and account numbers; the check
            // digit is stored as given.
            item.ReferenciaBancaria.NumeroBanco = Caracter.OnlyNr(pBanco);
            item.ReferenciaBancaria.Agencia = Caracter.OnlyNr(pAgencia);
            item.ReferenciaBancaria.Conta = Caracter.OnlyNr(pConta);
            item.ReferenciaBancaria.DVConta = pContaDV;

            item.DadosConjuge.NomeConjuge = Caracter.RemoverCaracteresEspeciais((pNomeConjuge ?? "").ToUpper());
            item.DadosConjuge.CPFConjuge = pCPFConjuge;
            item.DadosConjuge.RGConjuge = pRGConjuge;
            item.DadosConjuge.DataNascimentoConjuge = pDtNascConjuge;
            item.DadosConjuge.RendaConjuge = pRendaConjuge;

            item.DadosCliente.Email = pEmail;
            item.DadosCliente.RamoAtividade = pRamoAtividade;
            item.DadosCliente.TipoInstalacao = pTipoInstalacao;
            item.DadosCliente.DadosCadastro.UsuarioInclusao = pLoginCadastro;

            // The legal representative fields go through Converter.NullToString instead of the
            // upper-case cleanup used for names.
            item.DadosCliente.CpfRepresentanteLegal = Converter.NullToString(pCpfRepresentanteLegal);
            item.DadosCliente.NomeRepresentanteLegal = Converter.NullToString(pNomeRepresentanteLegal);

            if (pEnderecos != null)
            {
                // CEPs are trimmed in place on the caller's Enderecos items, so the caller's
                // objects change too; null or blank CEPs are left as they are. For example, "
                // 01310100 " becomes "01310100".
                for (int i = 0; i < pEnderecos.Count; i++)
                {
                    if (!String.IsNullOrWhiteSpace(pEnderecos[i].CEP)) pEnderecos[i].CEP = pEnderecos[i].CEP.Trim();
                }
            }
            item.DadosCliente.Enderecos = pEnderecos;

            item.DadosCliente.Telefones = pTelefones;

            // External identifiers start empty on insert and are filled later through
            // AtualizarClienteIDExterno and AtualizarClienteChaveExterna.
            item.IDExterno = string.Empty;
            item.ChaveExterna = string.Empty;

            int CODIGO_CLIENTE = 0;

            // The flag picks the DAL call: true goes to IncluirHistoricoCliente, false to
            // IncluirCliente; in both cases the integer that call returns is what the caller gets
            // back.
            if (pIncluirHistorico)
                CODIGO_CLIENTE = dao.IncluirHistoricoCliente(item);
            else
                CODIGO_CLIENTE = dao.IncluirCliente(item);

            return CODIGO_CLIENTE;
        }

        /// <summary>
        /// Same assembly as IncluirCliente, but for an existing client identified by pCodigoCliente
        /// and recorded with UsuarioAlteracao; it sets no TipoPessoa, CPF or external identifiers,
        /// and the whole item is handed to AlterarCliente, which returns nothing.
        /// </summary>
        public void AlterarCliente(int pCodigoCliente, string pNomeCliente, string pNomeClienteCartao, DateTime pDataNascimento, string pRG, DateTime pDtEmissao,
                                    string pLocalEmissao, string pUFEmissao, string pCidadeNatal, string pUFNatal, Sexo pSexo,
                                    EstadoCivil pEstadoCivil, TipoResidencia pTipoResidencia, string pTempoResidencia,
                                    bool pPossuiCNH, string pNomePai, string pNomeMae, NaturezaOcupacao pNaturezaOcupacao,
                                    string pEmpresa, DateTime pDataAdmissao, int pCodigoProfissao, string pCargo1, string pCargo2,
                                    string pCNPJEmpresa, double pRenda, double pOutrasRendas, string pNumeroBeneficio,
                                    string pIdentificadorMargem, string pMesAnoContraCheque, string pNomeRef1, string pDDDRef1,
                                    string pFoneRef1, string pNomeRef2, string pDDDRef2, string pFoneRef2,
                                    TELVOVIO.BPOPadrao.DML.Tipos.TipoConta pTipoConta, string pBanco, string pAgencia, string pConta, string pContaDV,
                                    string pNomeConjuge, string pCPFConjuge, string pRGConjuge, DateTime pDtNascConjuge, double pRendaConjuge,
                                    string pEmail, string pRamoAtividade, TipoInstalacao pTipoInstalacao, Enderecos pEnderecos,
                                    Telefones pTelefones, string pLoginAlteracao, string pNomeRepresentanteLegal,
                                    string pCPFRepresentanteLegal)
        {
            var dao = new DispatcherCliente();

            Cliente item = new Cliente();
            item.CodigoCliente = pCodigoCliente;
            item.DadosCliente.NomeCliente = Caracter.RemoverCaracteresEspeciais((pNomeCliente ?? "").ToUpper());
            item.DadosCliente.NomeClienteCartao = Caracter.RemoverCaracteresEspeciais((pNomeClienteCartao ?? "").ToUpper());
            item.DadosCliente.DataNascimento = pDataNascimento;
            item.DadosCliente.Registro.Numero = pRG;
            item.DadosCliente.Registro.DataEmissao = pDtEmissao;
            item.DadosCliente.Registro.LocalEmissao = pLocalEmissao;
            item.DadosCliente.Registro.UFEmissao = pUFEmissao;
            item.DadosCliente.CidadeNatal = Caracter.RemoverCaracteresEspeciais((pCidadeNatal ?? "").ToUpper());
            item.DadosCliente.UFNatal = pUFNatal;

            item.DadosCliente.Sexo = pSexo;
            item.DadosCliente.EstadoCivil = pEstadoCivil;
            item.DadosCliente.TipoResidencia = pTipoResidencia;
            item.DadosCliente.TempoResidencia = pTempoResidencia;
            item.DadosCliente.NomePai = Caracter.RemoverCaracteresEspeciais((pNomePai ?? "").ToUpper());
            item.DadosCliente.NomeMae = Caracter.RemoverCaracteresEspeciais((pNomeMae ?? "").ToUpper());
            item.DadosCliente.PossuiCNH = pPossuiCNH;

            item.DadosCliente.DadosEmpresa.NaturezaOcupacao = pNaturezaOcupacao;
            item.DadosCliente.DadosEmpresa.NomeEmpresa = Caracter.RemoverCaracteresEspeciais((pEmpresa ?? "").ToUpper());
            item.DadosCliente.DadosEmpresa.DataAdmissao = pDataAdmissao;
            // Same "Outros" rule as on insert: every call that takes this branch creates a new
            // profession from pCargo2.
            if (pCargo1 == "Outros")
            {
                int CODIGO_PROFISSAO = dao.IncluirProfissao(TiposCartao.ConverterNaturezaOcupacao(pNaturezaOcupacao), pCargo2);

                item.DadosCliente.DadosEmpresa.CodigoProfissao = CODIGO_PROFISSAO;
                item.DadosCliente.DadosEmpresa.Cargo = Caracter.RemoverCaracteresEspeciais((pCargo2 ?? "").ToUpper());
            }
            else
            {
                item.DadosCliente.DadosEmpresa.CodigoProfissao = pCodigoProfissao;
                item.DadosCliente.DadosEmpresa.Cargo = Caracter.RemoverCaracteresEspeciais((pCargo1 ?? "").ToUpper());
            }
            item.DadosCliente.DadosEmpresa.CNPJ = pCNPJEmpresa;

            item.DadosCliente.DadosEmpresa.Renda = pRenda;
            item.DadosCliente.DadosEmpresa.OutrasRendas = pOutrasRendas;
            item.DadosCliente.DadosEmpresa.NumeroBeneficio = pNumeroBeneficio;
            item.DadosCliente.DadosEmpresa.IdentificadorMargem = pIdentificadorMargem;
            item.DadosCliente.DadosEmpresa.MesAno_ContraCheque = pMesAnoContraCheque;
            item.NomeRef1 = Caracter.RemoverCaracteresEspeciais((pNomeRef1 ?? "").ToUpper());
            item.DDDRef1 = pDDDRef1;
            item.FoneRef1 = pFoneRef1;
            item.NomeRef2 = Caracter.RemoverCaracteresEspeciais((pNomeRef2 ?? "").ToUpper());
            item.DDDRef2 = pDDDRef2;
            item.FoneRef2 = pFoneRef2;

            item.ReferenciaBancaria.TipoConta = pTipoConta;
            item.ReferenciaBancaria.NumeroBanco = Caracter.OnlyNr(pBanco);
            item.ReferenciaBancaria.Agencia = Caracter.OnlyNr(pAgencia);
            item.ReferenciaBancaria.Conta = Caracter.OnlyNr(pConta);
            item.ReferenciaBancaria.DVConta = pContaDV;

            item.DadosConjuge.NomeConjuge = Caracter.RemoverCaracteresEspeciais((pNomeConjuge ?? "").ToUpper());
            item.DadosConjuge.CPFConjuge = pCPFConjuge;
            item.DadosConjuge.RGConjuge = pRGConjuge;
            item.DadosConjuge.DataNascimentoConjuge = pDtNascConjuge;
            item.DadosConjuge.RendaConjuge = pRendaConjuge;

            item.DadosCliente.Email = pEmail;
            item.DadosCliente.RamoAtividade = pRamoAtividade;
            item.DadosCliente.TipoInstalacao = pTipoInstalacao;
            item.DadosCliente.DadosCadastro.UsuarioAlteracao = pLoginAlteracao;
            // The legal representative fields are copied as given here, so a null stays null,
            // whereas IncluirCliente converts them with NullToString.
            item.DadosCliente.NomeRepresentanteLegal = pNomeRepresentanteLegal;
            item.DadosCliente.CpfRepresentanteLegal = pCPFRepresentanteLegal;

            if (pEnderecos != null)
            {
                for (int i = 0; i < pEnderecos.Count; i++)
                {
                    // Same in-place CEP trimming as in IncluirCliente.
                    if (!String.IsNullOrWhiteSpace(pEnderecos[i].CEP)) pEnderecos[i].CEP = pEnderecos[i].CEP.Trim();
                }
            }
            item.DadosCliente.Enderecos = pEnderecos;


            item.DadosCliente.Telefones = pTelefones;

            dao.AlterarCliente(item);
        }

        /// <summary>
        /// A narrow update of identity fields only; the values reach the DAL without the
        /// upper-casing and cleanup that AlterarCliente applies.
        /// </summary>
        public void AtualizarClienteDadosBasicos(int pCodigoCliente, string pNomeCliente, DateTime pDataNascimento, Sexo pSexo
            , string pNomePai, string pNomeMae, string pUsuario)
        {
            var dao = new DispatcherCliente();
            dao.AtualizarClienteDadosBasicos(pCodigoCliente, pNomeCliente, pDataNascimento, pSexo, pNomePai, pNomeMae, pUsuario);
        }

        /// <summary>
        /// Bank data are passed unchanged, without the OnlyNr digit filtering used when the whole
        /// client is saved.
        /// </summary>
        public void AtualizarDadosBancarios(int pCodigoCliente, TELVOVIO.BPOPadrao.DML.Tipos.TipoConta pTipoConta, string pNrBanco
            , string pAgencia, string pConta, string pContaDV, string pLoginUsuario)
        {
            var dao = new DispatcherCliente();

            dao.AtualizarDadosBancarios(pCodigoCliente, pTipoConta, pNrBanco, pAgencia, pConta, pContaDV, pLoginUsuario);
        }

        public void IncluirEnderecoCliente(int pCodigoCliente, TipoEndereco pTipoEndereco,
                            string pCEP, string pLogradouro, string pNumero,
                            string pComplemento, string pBairro, string pCidade, string pUF, string pLatitude, string pLongitude)
        {
            var dao = new DispatcherCliente();

            // Deleting the client's address of this type before inserting makes the call a
            // replacement for that type rather than an addition.
            dao.ExcluirEnderecoCliente(pCodigoCliente, pTipoEndereco);
            dao.IncluirEnderecoCliente(pCodigoCliente, pTipoEndereco, pCEP, pLogradouro, pNumero, pComplemento, pBairro, pCidade, pUF, pLatitude, pLongitude);
        }

        /// <summary>
        /// Sets the external identifier that IncluirCliente leaves empty.
        /// </summary>
        public void AtualizarClienteIDExterno(int pCodigoCliente, string pIDExterno)
        {
            var dao = new DispatcherCliente();

            dao.AtualizarClienteIDExterno(pCodigoCliente, pIDExterno);
        }

        /// <summary>
        /// Sets the external key that IncluirCliente leaves empty.
        /// </summary>
        public void AtualizarClienteChaveExterna(int pCodigoCliente, string pChaveExterna)
        {
            var dao = new DispatcherCliente();

            dao.AtualizarClienteChaveExterna(pCodigoCliente, pChaveExterna);
        }

        /// <summary>
        /// Coordinates are sent with the client code, CEP and number; no formatting is applied to
        /// any of them here.
        /// </summary>
        public void AlterarEnderecoLatLgn(int pCodigoCliente, string pCep, string pNumero, string pLatitude, string pLongitude
            )
        {
            var dao = new DispatcherCliente();

            dao.AlterarEnderecoLatLgn(pCodigoCliente, pCep, pNumero, pLatitude, pLongitude);
        }

        /// <summary>
        /// Reads one profession by code, for example one created by the "Outros" branch above.
        /// </summary>
        public Profissao ConsultarProfissao(int pCodigoProfissao)
        {
            var dao = new DispatcherCliente();

            return dao.ConsultarProfissao(pCodigoProfissao);
        }

        /// <summary>
        /// Passes the client, proposal and user codes together; this layer adds no check of its
        /// own.
        /// </summary>
        public void ValidarCadastroCliente(int pCodigoCliente, int pNumeroProposta, int pCodigoUsuario)
        {
            var dao = new DispatcherCliente();

            dao.ValidarCadastroCliente(pCodigoCliente, pNumeroProposta, pCodigoUsuario);
        }

        /// <summary>
        /// Builds a minimal Cliente holding only the codes, name and CPF, and records it with the
        /// given status and login, returning the DAL's integer result. pNomeCliente must not be
        /// null, because ToUpper is called on it directly; the name gets no special-character
        /// removal.
        /// </summary>
        public int IncluirAtualizacaoCliente(int pCodigoCliente, int pCodigoHistoricoCliente,
                                             string pNomeCliente, string pCPF, TipoSituacaoProposta pStatusCadastro,
                                             string pLoginUsuario)
        {
            var dao = new DispatcherCliente();

            Cliente item = new Cliente();
            item.CodigoCliente = pCodigoCliente;
            item.CodigoHistoricoCliente = pCodigoHistoricoCliente;
            item.DadosCliente.NomeCliente = pNomeCliente.ToUpper();
            item.DadosCliente.CPF = pCPF;

            return dao.IncluirAtualizacaoCliente(item, pStatusCadastro, pLoginUsuario);
        }

        /// <summary>
        /// Lists the updates recorded for a CPF that have the given status.
        /// </summary>
        public ClientesAtualizacao ConsultarAtualizacoesCliente(string pCPF,
                                                                TipoSituacaoProposta pStatusCadastro)
        {
            var dao = new DispatcherCliente();

            return dao.ConsultarAtualizacoesCliente(pCPF, pStatusCadastro);
        }

        /// <summary>
        /// Changes the status of one update record, identified by pID, on behalf of the given
        /// login.
        /// </summary>
        public void AlterarStatusAtualizacaoCadastral(int pID, TipoSituacaoProposta pStatusCadastro, string pLoginUsuario)
        {
            var dao = new DispatcherCliente();

            dao.AlterarStatusAtualizacaoCadastral(pID, pStatusCadastro, pLoginUsuario);
        }

        /// <summary>
        /// Approval is its own DAL call rather than a status change through
        /// AlterarStatusAtualizacaoCadastral.
        /// </summary>
        public void AprovarAtualizacaoCadastral(int pID, string pLoginUsuario)
        {
            var dao = new DispatcherCliente();

            dao.AprovarAtualizacaoCadastral(pID, pLoginUsuario);
        }

        public PropostaDocumentos ConsultarDocumentosCliente(string pCPF)
        {
            var dao = new DispatcherCliente();

            return dao.ConsultarDocumentosCliente(pCPF);
        }

        /// <summary>
        /// Calls the ConsultarDocumentosCliente overload that also takes the TipoDocumento, so
        /// documents are selected by both CPF and type.
        /// </summary>
        public PropostaDocumentos ConsultarDocumentosProposta(string pCPF, TipoDocumento pTipoDocumento)
        {
            var dao = new DispatcherCliente();

            return dao.ConsultarDocumentosCliente(pCPF, pTipoDocumento);
        }

        /// <summary>
        /// Registers file metadata (name, extension, size) for a CPF; the file content is not
        /// passed through this method.
        /// </summary>
        public void IncluirDocumento(string pCPF, string pNomeArquivo, TipoDocumento pTipoDocumento,
            string pExtensao, int pTamanho, int pCodigoUsuario)
        {
            var dao = new DispatcherCliente();

            dao.IncluirDocumento(pCPF, pNomeArquivo, pTipoDocumento, pExtensao, pTamanho, pCodigoUsuario);
        }

        /// <summary>
        /// Deletes by file ID and passes the user code along with the call.
        /// </summary>
        public void ExcluirDocumento(int pIDArquivo, int pCodigoUsuario)
        {
            var dao = new DispatcherCliente();

            dao.ExcluirDocumento(pIDArquivo, pCodigoUsuario);
        }

        /// <summary>
        /// Stores an address ID, given as a string, against the client code.
        /// </summary>
        public void GravarIdEnderecoBMP(int pCodigoCLiente, string pIDEndereco)
        {
            var dao = new DispatcherCliente();

            dao.GravarIdEnderecoBMP(pCodigoCLiente, pIDEndereco);
        }

    }
}
