/*
 * End-to-end tests that drive BoCliente and BoUtil against the shared database fixture and check
 * the results both through the business objects and through raw SQL on the CLIENTE,
 * CLIENTE_ENDERECO, CLIENTE_VALIDACAO and PROFISSAO tables. Each test builds its own data through
 * the helpers at the end: IncluirCliente fills every field with fixed values, and NovoCpf and
 * NovoNumero hand out keys that do not collide. Stores and proposals come from PropostaApoio, and
 * users and professions come from direct inserts. The assertions pin down how input is normalised,
 * for example upper-cased unaccented names and CEPs with the punctuation stripped, and what each
 * lookup returns when nothing matches.
 */
using System;
using System.Linq;
using System.Threading;
using TELVOVIO.BPOCartao.BLL;
using TELVOVIO.BPOCartao.DML;
using TELVOVIO.BPOCartao.Tests.Infra;
using Xunit;
using static TELVOVIO.BPOCartao.DML.TiposCartao;
using static TELVOVIO.BPOPadrao.DML.Tipos;
using static TELVOVIO.BPOCartao.Tests.Infra.BancoFixture;
using TipoPessoa = TELVOVIO.BPOPadrao.DML.Tipos.TipoPessoa;
using TipoConta = TELVOVIO.BPOPadrao.DML.Tipos.TipoConta;

namespace TELVOVIO.BPOCartao.Tests
{
    /// <summary>
    /// Clientes (BoCliente) e profissões (BoUtil) de ponta a ponta: procedimentos de
    /// db/50_cliente.sql no MariaDB. Cada teste cria os seus clientes com CPF e número de
    /// benefício únicos; usuários entram por INSERT simples, lojas e propostas de apoio pelo
    /// PropostaApoio.
    /// </summary>
    [Collection(BancoFixture.COLECAO)]
    public class ClienteTests
    {
        /// <summary>
        /// Collection fixture that owns the database connection, used for the raw SQL checks and
        /// handed to PropostaApoio.
        /// </summary>
        private readonly BancoFixture fBanco;
        /// <summary>
        /// Static counter shared by NovoNumero and NovoCpf, so every generated key in the class run
        /// gets a distinct suffix.
        /// </summary>
        private static int fContador;
        /// <summary>
        /// Random three-digit prefix (100 to 998, since Next excludes its upper bound) chosen once
        /// per run, so keys from this run differ from rows that earlier runs left in the same
        /// database.
        /// </summary>
        private static readonly int fBase = new Random().Next(100, 999);

        /// <summary>
        /// Fixed dates passed in by the helpers, so read-back values can be compared exactly with
        /// Assert.Equal.
        /// </summary>
        private static readonly DateTime NASCIMENTO = new DateTime(1980, 5, 17);
        private static readonly DateTime EMISSAO = new DateTime(2001, 2, 3);
        private static readonly DateTime ADMISSAO = new DateTime(2010, 7, 1);
        private static readonly DateTime NASC_CONJUGE = new DateTime(1982, 9, 9);

        /// <summary>
        /// xUnit injects the single fixture instance shared by every class in the COLECAO
        /// collection.
        /// </summary>
        public ClienteTests(BancoFixture pBanco)
        {
            fBanco = pBanco;
        }

        #region => Jobs: consultas e inclusão

        [Fact]
        public void IncluirCliente_GravaTudoEConsultaPorCpfDevolveOsClientesComEnderecosETelefones()
        {
            // Both clients get the same CPF on purpose, to show that a CPF lookup returns several
            // clients.
            string lCpf = NovoCpf();
            int lPrimeiro = IncluirCliente(lCpf, "Maria José", NovoNumero());
            int lSegundo = IncluirCliente(lCpf, "Maria Outra", NovoNumero());

            DML.Clientes lLista = new BoCliente().ConsultarCliente_CPF(lCpf);

            // The expected array requires the CPF lookup to return clients in inclusion order,
            // first code first.
            Assert.Equal(new[] { lPrimeiro, lSegundo }, lLista.Select(c => c.CodigoCliente).ToArray());
            Cliente lCli = lLista[0];
            // "Maria José" went in, so the stored name is upper-cased with the accent removed; the
            // card name "Maria Cartão" is read back the same way, as "MARIA CARTAO".
            Assert.Equal("MARIA JOSE", lCli.DadosCliente.NomeCliente);
            Assert.Equal("MARIA CARTAO", lCli.DadosCliente.NomeClienteCartao);
            // The helper passes TipoPessoa.NaoDefinido, but a CPF client is read back as Fisica.
            Assert.Equal(TipoPessoa.Fisica, lCli.DadosCliente.TipoPessoa);
            Assert.Equal(lCpf, lCli.DadosCliente.CPF);
            Assert.Equal(NASCIMENTO, lCli.DadosCliente.DataNascimento);
            Assert.Equal("123456", lCli.DadosCliente.Registro.Numero);
            Assert.Equal(EMISSAO, lCli.DadosCliente.Registro.DataEmissao);
            Assert.Equal("SSP", lCli.DadosCliente.Registro.LocalEmissao);
            // CidadeNatal went in as "São Paulo" and is normalised like the names, unlike the
            // address Cidade checked below.
            Assert.Equal("SAO PAULO", lCli.DadosCliente.CidadeNatal);
            // The raw enum slots come back as the members that went in.
            Assert.Equal(Sexo.Feminino, lCli.DadosCliente.Sexo);
            Assert.Equal(EstadoCivil.Casado, lCli.DadosCliente.EstadoCivil);
            Assert.Equal(TipoResidencia.Alugada, lCli.DadosCliente.TipoResidencia);
            Assert.Equal(TipoConta.ContaPoupanca, lCli.ReferenciaBancaria.TipoConta);
            Assert.Equal("05", lCli.DadosCliente.TempoResidencia);
            Assert.True(lCli.DadosCliente.PossuiCNH);
            Assert.Equal(NaturezaOcupacao.Assalariado, lCli.DadosCliente.DadosEmpresa.NaturezaOcupacao);
            Assert.Equal("EMPRESA X", lCli.DadosCliente.DadosEmpresa.NomeEmpresa);
            Assert.Equal(ADMISSAO, lCli.DadosCliente.DadosEmpresa.DataAdmissao);
            Assert.Equal(7, lCli.DadosCliente.DadosEmpresa.CodigoProfissao);
            Assert.Equal("ANALISTA", lCli.DadosCliente.DadosEmpresa.Cargo);
            Assert.Equal(3500.5, lCli.DadosCliente.DadosEmpresa.Renda);
            Assert.Equal(200, lCli.DadosCliente.DadosEmpresa.OutrasRendas);
            Assert.Equal("IM1", lCli.DadosCliente.DadosEmpresa.IdentificadorMargem);
            Assert.Equal("032024", lCli.DadosCliente.DadosEmpresa.MesAno_ContraCheque);
            // Reference names are upper-cased too: "Ref Um" becomes "REF UM".
            Assert.Equal("REF UM", lCli.NomeRef1);
            Assert.Equal("22223333", lCli.FoneRef2);
            // The branch "1234-9" and account "55.66-77" come back with the dash and dot removed,
            // as "12349" and "556677".
            Assert.Equal("001", lCli.ReferenciaBancaria.NumeroBanco);
            Assert.Equal("12349", lCli.ReferenciaBancaria.Agencia);
            Assert.Equal("556677", lCli.ReferenciaBancaria.Conta);
            Assert.Equal("X", lCli.ReferenciaBancaria.DVConta);
            // "João Cônjuge" becomes "JOAO CONJUGE"; the spouse income 1800 is stored as given.
            Assert.Equal("JOAO CONJUGE", lCli.DadosConjuge.NomeConjuge);
            Assert.Equal(NASC_CONJUGE, lCli.DadosConjuge.DataNascimentoConjuge);
            Assert.Equal(1800, lCli.DadosConjuge.RendaConjuge);
            Assert.Equal("maria@exemplo.com", lCli.DadosCliente.Email);
            Assert.Equal(TipoInstalacao.Propria, lCli.DadosCliente.TipoInstalacao);
            Assert.Equal("cad", lCli.DadosCliente.DadosCadastro.UsuarioInclusao);
            Assert.Equal("11122233344", lCli.DadosCliente.CpfRepresentanteLegal);
            Assert.Equal("Rep Legal", lCli.DadosCliente.NomeRepresentanteLegal);
            Assert.Equal("", lCli.IDExterno);

            Assert.Equal(2, lCli.DadosCliente.Enderecos.Count);
            Endereco lRes = lCli.DadosCliente.Enderecos.Single(e => e.TipoEndereco == TipoEndereco.Residencial);
            // The helper sent " 01001-000 " with spaces and a dash, and the full insert stores
            // only the eight digits.
            Assert.Equal("01001000", lRes.CEP);
            Assert.Equal("Rua A", lRes.Logradouro);
            Assert.Equal("10", lRes.Numero);
            Assert.Equal("ap 1", lRes.Complemento);
            Assert.Equal("Centro", lRes.Bairro);
            // Address city, complement and coordinates keep their case and accents exactly as
            // sent.
            Assert.Equal("São Paulo", lRes.Cidade);
            Assert.Equal("SP", lRes.UF);
            Assert.Equal("-23.5", lRes.Latitude);
            Assert.Equal("-46.6", lRes.Longitude);
            Assert.Equal("20040002", lCli.DadosCliente.Enderecos.Single(e => e.TipoEndereco == TipoEndereco.Comercial).CEP);
            Assert.Equal(2, lCli.DadosCliente.Telefones.Count);
            Telefone lCel = lCli.DadosCliente.Telefones.Single(t => t.TipoTelefone == TipoTelefone.Celular);
            Assert.Equal("11", lCel.DDD);
            // The phone went in as "99999-8888"; the dash is removed on insert.
            Assert.Equal("999998888", lCel.NumeroTelefone);
            Assert.Equal(TipoOperadora.Vivo, lCel.Operadora);

            // The second client of the same CPF also carries its own addresses, so the CPF lookup
            // loads the children of every client in the list.
            Assert.Equal("MARIA OUTRA", lLista[1].DadosCliente.NomeCliente);
            Assert.Equal(2, lLista[1].DadosCliente.Enderecos.Count);
            // Sexo is stored as its code, the same form the basic-data update writes.
            Assert.Equal("F", Convert.ToString(fBanco.ConsultarValor("SELECT CLSEXO FROM CLIENTE WHERE CLCODCLI = @c", "@c", lPrimeiro)));
        }

        [Fact]
        public void ConsultarCliente_PorCodigoBeneficioEProposta_DevolvemOCliente()
        {
            string lBeneficio = NovoNumero();
            int lCodigo = IncluirCliente(NovoCpf(), "Carlos Prado", lBeneficio);
            // An unrelated second client makes sure each lookup picks the right row and not just
            // the only one.
            IncluirCliente(NovoCpf(), "Outro Cliente", NovoNumero());
            // The proposal is registered in a fresh origin, so ConsultarCliente_Proposta has
            // exactly one proposal to resolve.
            int lProposta = CriarProposta(lCodigo);
            BoCliente lBo = new BoCliente();

            Cliente lPorCodigo = lBo.ConsultarCliente_Codigo(lCodigo);
            Cliente lPorBeneficio = lBo.ConsultarCliente_Beneficio(lBeneficio);
            Cliente lPorProposta = lBo.ConsultarCliente_Proposta(lProposta);

            Assert.Equal("CARLOS PRADO", lPorCodigo.DadosCliente.NomeCliente);
            Assert.Equal(2, lPorCodigo.DadosCliente.Enderecos.Count);
            Assert.Equal(2, lPorCodigo.DadosCliente.Telefones.Count);
            Assert.Equal(lCodigo, lPorBeneficio.CodigoCliente);
            Assert.Equal(lBeneficio, lPorBeneficio.DadosCliente.DadosEmpresa.NumeroBeneficio);
            // The benefit lookup is expected to return the client without loading addresses,
            // unlike the code and proposal lookups.
            Assert.Empty(lPorBeneficio.DadosCliente.Enderecos);
            Assert.Equal(lCodigo, lPorProposta.CodigoCliente);
            Assert.Equal("CARLOS PRADO", lPorProposta.DadosCliente.NomeCliente);
            Assert.Equal(2, lPorProposta.DadosCliente.Enderecos.Count);
            Assert.Equal(2, lPorProposta.DadosCliente.Telefones.Count);
        }

        [Fact]
        public void ObterListaClientes_Login_DevolveOsClientesComPropostaNasLojasDoUsuario()
        {
            PropostaApoio.Origem lLoja = CriarLoja();
            PropostaApoio.Origem lOutraLoja = CriarLoja();
            // The user is linked to the store through its USCODLOJA column, which is how
            // ObterListaClientes_Login finds the stores to search.
            string lLogin = CriarUsuario("USCODLOJA", lLoja.Loja);
            int lUm = IncluirCliente(NovoCpf(), "Ana Login", NovoNumero());
            int lDois = IncluirCliente(NovoCpf(), "Bia Login", NovoNumero());
            int lDeFora = IncluirCliente(NovoCpf(), "Caio Fora", NovoNumero());
            CriarProposta(lUm, lLoja);
            CriarProposta(lDois, lLoja);
            // A second proposal for the same client checks that the client is listed once, not
            // once per proposal.
            CriarProposta(lDois, lLoja);
            // This proposal sits in a store the user is not linked to, so that client must not
            // appear.
            CriarProposta(lDeFora, lOutraLoja);

            DML.Clientes lLista = new BoCliente().ObterListaClientes_Login(lLogin);

            Assert.Equal(new[] { lUm, lDois }, lLista.Select(c => c.CodigoCliente).ToArray());
            Assert.Equal("ANA LOGIN", lLista[0].DadosCliente.NomeCliente);
            // The login list is expected to carry basic data only, with no addresses loaded.
            Assert.Empty(lLista[0].DadosCliente.Enderecos);
        }

        [Fact]
        public void IncluirCliente_ComHistorico_GravaUmRetratoQueConsultarClienteHistoricoDevolve()
        {
            string lCpf = NovoCpf();

            // With pHistorico the returned number is the code of the history snapshot, not of a
            // client.
            int lHistorico = IncluirCliente(lCpf, "Retrato Cliente", NovoNumero(), pHistorico: true);

            Assert.True(lHistorico > 0);
            // A snapshot alone does not create a client, so the CPF lookup stays empty.
            Assert.Empty(new BoCliente().ConsultarCliente_CPF(lCpf));
            Cliente lRetrato = new BoCliente().ConsultarClienteHistorico_Codigo(lHistorico);
            Assert.Equal("RETRATO CLIENTE", lRetrato.DadosCliente.NomeCliente);
            Assert.Equal(lCpf, lRetrato.DadosCliente.CPF);
            Assert.Equal(Sexo.Feminino, lRetrato.DadosCliente.Sexo);
            Assert.Equal(EstadoCivil.Casado, lRetrato.DadosCliente.EstadoCivil);
            Assert.Equal(TipoConta.ContaPoupanca, lRetrato.ReferenciaBancaria.TipoConta);
            Assert.Equal(3500.5, lRetrato.DadosCliente.DadosEmpresa.Renda);
            Assert.Equal("Rep Legal", lRetrato.DadosCliente.NomeRepresentanteLegal);
            Assert.Equal(2, lRetrato.DadosCliente.Enderecos.Count);
            Assert.Equal("Rua A", lRetrato.DadosCliente.Enderecos.Single(e => e.TipoEndereco == TipoEndereco.Residencial).Logradouro);
            Assert.Equal(2, lRetrato.DadosCliente.Telefones.Count);
            Assert.Equal("999998888", lRetrato.DadosCliente.Telefones.Single(t => t.TipoTelefone == TipoTelefone.Celular).NumeroTelefone);

            // O código do cliente do retrato: 0 enquanto o CPF não é cliente, depois o do cliente.
            Assert.Equal(0, lRetrato.CodigoCliente);
            // Once a real client exists for the CPF, a new snapshot taken afterwards records that
            // client's code.
            int lCliente = IncluirCliente(lCpf, "Retrato Cliente", NovoNumero());
            int lOutroRetrato = IncluirCliente(lCpf, "Retrato Novo", NovoNumero(), pHistorico: true);
            Assert.Equal(lCliente, new BoCliente().ConsultarClienteHistorico_Codigo(lOutroRetrato).CodigoCliente);
        }

        [Fact]
        public void AlterarCliente_SubstituiOsDadosEnderecosETelefonesMasNaoOCpf()
        {
            string lCpf = NovoCpf();
            int lCodigo = IncluirCliente(lCpf, "Nome Antigo", NovoNumero());
            // The replacement address list holds a single correspondence address, with a padded
            // and punctuated CEP.
            Enderecos lEnderecos = new Enderecos { NovoEndereco(TipoEndereco.Correspondencia, " 30130-010 ", "Av Nova", "500") };
            Telefones lTelefones = new Telefones { new Telefone { TipoTelefone = TipoTelefone.Comercial, DDD = "31", NumeroTelefone = "3333-4444", Operadora = TipoOperadora.Claro } };

            // AlterarCliente takes every field positionally and has no CPF parameter, which is why
            // the CPF below stays as it was.
            new BoCliente().AlterarCliente(lCodigo, "Nome Novo", "Cartao Novo", new DateTime(1979, 1, 2), "999", EMISSAO,
                "DETRAN", "MG", "Belo Horizonte", "MG", Sexo.Masculino, EstadoCivil.Divorciado, TipoResidencia.Propria, "10",
                false, "Pai Novo", "Mae Nova", NaturezaOcupacao.Autonomo, "Empresa Y", ADMISSAO, 9, "Vendedor", "",
                "12345678000199", 4000, 0, "B2", "IM2", "042024", "Ref A", "31", "11112222", "Ref B", "31", "33334444",
                TipoConta.ContaCorrente, "237", "0001-9", "12.345", "0", "", "", "", NASC_CONJUGE, 0,
                "novo@exemplo.com", "Comercio", TipoInstalacao.Alugada, lEnderecos, lTelefones, "alt", "Rep Novo", "99988877766");

            Cliente lCli = new BoCliente().ConsultarCliente_Codigo(lCodigo);
            Assert.Equal("NOME NOVO", lCli.DadosCliente.NomeCliente);
            // The CPF set at inclusion survives the full update.
            Assert.Equal(lCpf, lCli.DadosCliente.CPF);
            Assert.Equal(new DateTime(1979, 1, 2), lCli.DadosCliente.DataNascimento);
            Assert.Equal(Sexo.Masculino, lCli.DadosCliente.Sexo);
            Assert.Equal(EstadoCivil.Divorciado, lCli.DadosCliente.EstadoCivil);
            Assert.Equal(TipoResidencia.Propria, lCli.DadosCliente.TipoResidencia);
            Assert.False(lCli.DadosCliente.PossuiCNH);
            Assert.Equal(NaturezaOcupacao.Autonomo, lCli.DadosCliente.DadosEmpresa.NaturezaOcupacao);
            // Job title "Vendedor" is stored upper-cased.
            Assert.Equal("VENDEDOR", lCli.DadosCliente.DadosEmpresa.Cargo);
            Assert.Equal(9, lCli.DadosCliente.DadosEmpresa.CodigoProfissao);
            Assert.Equal(TipoConta.ContaCorrente, lCli.ReferenciaBancaria.TipoConta);
            // Branch "0001-9" and account "12.345" lose their punctuation, as they do on insert.
            Assert.Equal("00019", lCli.ReferenciaBancaria.Agencia);
            Assert.Equal("12345", lCli.ReferenciaBancaria.Conta);
            Assert.Equal(TipoInstalacao.Alugada, lCli.DadosCliente.TipoInstalacao);
            // The update records the altering user but leaves the inclusion user "cad" from the
            // original insert.
            Assert.Equal("alt", lCli.DadosCliente.DadosCadastro.UsuarioAlteracao);
            Assert.Equal("cad", lCli.DadosCliente.DadosCadastro.UsuarioInclusao);
            Assert.Equal("Rep Novo", lCli.DadosCliente.NomeRepresentanteLegal);
            Assert.Equal("99988877766", lCli.DadosCliente.CpfRepresentanteLegal);
            // The two addresses and two phones from the insert are replaced by the single ones
            // sent, not merged with them.
            Endereco lEnd = Assert.Single(lCli.DadosCliente.Enderecos);
            Assert.Equal(TipoEndereco.Correspondencia, lEnd.TipoEndereco);
            // " 30130-010 " is trimmed and the dash removed during the update as well.
            Assert.Equal("30130010", lEnd.CEP);
            Assert.Equal("Av Nova", lEnd.Logradouro);
            Telefone lFone = Assert.Single(lCli.DadosCliente.Telefones);
            Assert.Equal(TipoTelefone.Comercial, lFone.TipoTelefone);
            Assert.Equal("33334444", lFone.NumeroTelefone);
            Assert.Equal(TipoOperadora.Claro, lFone.Operadora);
            // Sexo.Masculino is stored as "M", the same coded form checked after insert.
            Assert.Equal("M", Convert.ToString(fBanco.ConsultarValor("SELECT CLSEXO FROM CLIENTE WHERE CLCODCLI = @c", "@c", lCodigo)));
        }

        #endregion

        #region => Jobs: atualizações parciais, identificadores, profissão, validação

        [Fact]
        public void AtualizacoesParciais_GravamDadosBasicosBancariosEUmEnderecoPorTipo()
        {
            int lCodigo = IncluirCliente(NovoCpf(), "Parcial Cliente", NovoNumero());
            BoCliente lBo = new BoCliente();

            // Each partial update touches only its own group of columns; the assertions below
            // check that the rest is kept.
            lBo.AtualizarClienteDadosBasicos(lCodigo, "PARCIAL NOVO", new DateTime(1975, 3, 4), Sexo.Masculino, "PAI X", "MAE Y", "basico");
            lBo.AtualizarDadosBancarios(lCodigo, TipoConta.ContaSalario, "341", "4321", "998877", "5", "banco");
            // Inserting a Residencial address for a client that already has one replaces it, so
            // the count below stays at 2.
            lBo.IncluirEnderecoCliente(lCodigo, TipoEndereco.Residencial, "04567-000", "Rua Trocada", "77", "fundos",
                "Moema", "São Paulo", "SP", "-23.6", "-46.7");

            Cliente lCli = lBo.ConsultarCliente_Codigo(lCodigo);
            Assert.Equal("PARCIAL NOVO", lCli.DadosCliente.NomeCliente);
            Assert.Equal(new DateTime(1975, 3, 4), lCli.DadosCliente.DataNascimento);
            Assert.Equal(Sexo.Masculino, lCli.DadosCliente.Sexo);
            Assert.Equal("PAI X", lCli.DadosCliente.NomePai);
            Assert.Equal("MAE Y", lCli.DadosCliente.NomeMae);
            Assert.Equal(TipoConta.ContaSalario, lCli.ReferenciaBancaria.TipoConta);
            Assert.Equal("341", lCli.ReferenciaBancaria.NumeroBanco);
            Assert.Equal("4321", lCli.ReferenciaBancaria.Agencia);
            Assert.Equal("998877", lCli.ReferenciaBancaria.Conta);
            Assert.Equal("5", lCli.ReferenciaBancaria.DVConta);
            Assert.Equal("banco", lCli.DadosCliente.DadosCadastro.UsuarioAlteracao);
            Assert.Equal(2, lCli.DadosCliente.Enderecos.Count);
            Endereco lRes = lCli.DadosCliente.Enderecos.Single(e => e.TipoEndereco == TipoEndereco.Residencial);
            // Unlike the full insert, this single-address call keeps the CEP exactly as sent, dash
            // included.
            Assert.Equal("04567-000", lRes.CEP);
            Assert.Equal("Rua Trocada", lRes.Logradouro);
            Assert.Equal("-46.7", lRes.Longitude);
            // The commercial address from the original insert ("Rua B") is untouched by the
            // residential replacement.
            Assert.Equal("Rua B", lCli.DadosCliente.Enderecos.Single(e => e.TipoEndereco == TipoEndereco.Comercial).Logradouro);
        }

        [Fact]
        public void Identificadores_GravamIdExternoChaveExternaCoordenadasEIdDoEndereco()
        {
            int lCodigo = IncluirCliente(NovoCpf(), "Ident Cliente", NovoNumero());
            BoCliente lBo = new BoCliente();

            lBo.AtualizarClienteIDExterno(lCodigo, "ID-EXT-1");
            lBo.AtualizarClienteChaveExterna(lCodigo, "CHAVE-1");
            // The address to update is located by CEP "20040002" and number "20", which match only
            // the commercial address from the helper.
            lBo.AlterarEnderecoLatLgn(lCodigo, "20040002", "20", "-22.9", "-43.2");
            // The BMP id is written for the client, so both address rows carry it, as the count of
            // 2 below shows.
            lBo.GravarIdEnderecoBMP(lCodigo, "BMP-77");

            Cliente lCli = lBo.ConsultarCliente_Codigo(lCodigo);
            Assert.Equal("ID-EXT-1", lCli.IDExterno);
            Assert.Equal("CHAVE-1", lCli.ChaveExterna);
            Endereco lCom = lCli.DadosCliente.Enderecos.Single(e => e.TipoEndereco == TipoEndereco.Comercial);
            Assert.Equal("-22.9", lCom.Latitude);
            Assert.Equal("-43.2", lCom.Longitude);
            // The residential address keeps the coordinates from the insert, so only the matched
            // address changed.
            Assert.Equal("-23.5", lCli.DadosCliente.Enderecos.Single(e => e.TipoEndereco == TipoEndereco.Residencial).Latitude);
            Assert.Equal(2L, Convert.ToInt64(fBanco.ConsultarValor(
                "SELECT COUNT(*) FROM CLIENTE_ENDERECO WHERE CECODCLI = @c AND CEIDBMP = 'BMP-77'", "@c", lCodigo)));
        }

        [Fact]
        public void IncluirCliente_ComCargoOutros_CadastraAProfissaoQueConsultarProfissaoDevolve()
        {
            // The numeric suffix keeps the free-text title distinct from earlier runs, so a new
            // profession row is expected.
            string lCargo = "Domador " + NovoNumero();

            // With pCargo1 "Outros" the free text in pCargo2 becomes the job title and the source
            // of a new profession code, instead of the fixed code 7.
            int lCodigo = IncluirCliente(NovoCpf(), "Cargo Livre", NovoNumero(), pCargo1: "Outros", pCargo2: lCargo);

            Cliente lCli = new BoCliente().ConsultarCliente_Codigo(lCodigo);
            // The client's title is upper-cased, while the profession description below keeps the
            // original case.
            Assert.Equal(lCargo.ToUpper(), lCli.DadosCliente.DadosEmpresa.Cargo);
            int lProfissao = lCli.DadosCliente.DadosEmpresa.CodigoProfissao;
            Profissao lProf = new BoCliente().ConsultarProfissao(lProfissao);
            Assert.Equal(lProfissao, lProf.CodigoProfissao);
            Assert.Equal(lCargo, lProf.DescricaoProfissao);
            // The new profession is filed under the client's occupation nature, Assalariado, read
            // back as its numeric code.
            Assert.Equal((long)NaturezaOcupacao.Assalariado, Convert.ToInt64(fBanco.ConsultarValor(
                "SELECT PFCODCLASSE FROM PROFISSAO WHERE PFCODPROF = @p", "@p", lProfissao)));
        }

        [Fact]
        public void ValidarCadastroCliente_MarcaOCadastroComoValidadoParaAProposta()
        {
            int lCodigo = IncluirCliente(NovoCpf(), "Valida Cliente", NovoNumero());
            int lProposta = CriarProposta(lCodigo);

            new BoCliente().ValidarCadastroCliente(lCodigo, lProposta, 42);

            // Direct query on the validation table, since BoCliente offers no read for it.
            System.Data.DataTable lLinhas = fBanco.Consultar("SELECT CVCODUSU, CVDTVALID FROM CLIENTE_VALIDACAO WHERE CVCODCLI = @c AND CVNRPROP = @p",
                "@c", lCodigo, "@p", lProposta);
            Assert.Single(lLinhas.Rows);
            Assert.Equal(42, Convert.ToInt32(lLinhas.Rows[0]["CVCODUSU"]));
            // Only the date part is compared, because the stored value may carry a time of day.
            Assert.Equal(DateTime.Today, Convert.ToDateTime(lLinhas.Rows[0]["CVDTVALID"]).Date);
        }

        #endregion

        #region => Jobs: solicitações de atualização cadastral, documentos, profissões

        [Fact]
        public void SolicitacoesDeAtualizacao_IncluirListarPorStatusEMudarOStatus()
        {
            string lCpf = NovoCpf();
            int lCodigo = IncluirCliente(lCpf, "Pede Atualizacao", NovoNumero());
            // Two history snapshots of the same CPF, one for each update request.
            int lHist1 = IncluirCliente(lCpf, "Pede Atualizacao", NovoNumero(), pHistorico: true);
            int lHist2 = IncluirCliente(lCpf, "Pede De Novo", NovoNumero(), pHistorico: true);
            BoCliente lBo = new BoCliente();

            int lId1 = lBo.IncluirAtualizacaoCliente(lCodigo, lHist1, "Pede Atualizacao", lCpf, TipoSituacaoProposta.Pendente, "sol");
            int lId2 = lBo.IncluirAtualizacaoCliente(lCodigo, lHist2, "Pede De Novo", lCpf, TipoSituacaoProposta.Pendente, "sol");
            // Only the second request is rejected, so each status filter below should find exactly
            // one row.
            lBo.AlterarStatusAtualizacaoCadastral(lId2, TipoSituacaoProposta.Reprovado, "analista");

            ClientesAtualizacao lPendentes = lBo.ConsultarAtualizacoesCliente(lCpf, TipoSituacaoProposta.Pendente);
            ClienteAtualizacao lPendente = Assert.Single(lPendentes);
            Assert.Equal(lId1, lPendente.ID);
            Assert.Equal(lCodigo, lPendente.CodigoCliente);
            Assert.Equal(lHist1, lPendente.CodigoHistoricoCliente);
            Assert.Equal("PEDE ATUALIZACAO", lPendente.NomeCliente);
            Assert.Equal(lCpf, lPendente.CPF);
            Assert.Equal(TipoSituacaoProposta.Pendente, lPendente.StatusCadastro);
            // The pending status is also exposed as the code "PEN".
            Assert.Equal("PEN", lPendente.StatusCadastroString);
            Assert.Equal("sol", lPendente.UsuarioCadastro);
            // The new client code stays 0 while the request is pending.
            Assert.Equal(0, lPendente.CodigoClienteNovo);
            ClienteAtualizacao lReprovada = Assert.Single(lBo.ConsultarAtualizacoesCliente(lCpf, TipoSituacaoProposta.Reprovado));
            Assert.Equal(lId2, lReprovada.ID);
            Assert.Equal(TipoSituacaoProposta.Reprovado, lReprovada.StatusCadastro);
            // Changing the status records the user who did it.
            Assert.Equal("analista", lReprovada.UsuarioAlteracao);
        }

        [Fact]
        public void AprovarAtualizacaoCadastral_CopiaORetratoParaOClienteEMarcaAprovada()
        {
            string lCpf = NovoCpf();
            int lCodigo = IncluirCliente(lCpf, "Antes Aprovar", NovoNumero());
            // The snapshot carries a single correspondence address, so the client's two addresses
            // must be replaced on approval.
            int lHist = IncluirCliente(lCpf, "Depois Aprovar", NovoNumero(), pHistorico: true,
                pEnderecos: new Enderecos { NovoEndereco(TipoEndereco.Correspondencia, "69000-000", "Rua Aprovada", "1") });
            BoCliente lBo = new BoCliente();
            int lId = lBo.IncluirAtualizacaoCliente(lCodigo, lHist, "Depois Aprovar", lCpf, TipoSituacaoProposta.Pendente, "sol");

            // Approval copies the snapshot onto the existing client and marks the request
            // approved.
            lBo.AprovarAtualizacaoCadastral(lId, "aprovador");

            Cliente lCli = lBo.ConsultarCliente_Codigo(lCodigo);
            Assert.Equal("DEPOIS APROVAR", lCli.DadosCliente.NomeCliente);
            // Sexo.Feminino comes from the snapshot, which the helper fills the same way as the
            // client.
            Assert.Equal(Sexo.Feminino, lCli.DadosCliente.Sexo);
            Assert.Equal("aprovador", lCli.DadosCliente.DadosCadastro.UsuarioAlteracao);
            Endereco lEnd = Assert.Single(lCli.DadosCliente.Enderecos);
            Assert.Equal("Rua Aprovada", lEnd.Logradouro);
            // The snapshot had two phones from the helper, so the phone count stays at 2.
            Assert.Equal(2, lCli.DadosCliente.Telefones.Count);
            ClienteAtualizacao lAprovada = Assert.Single(lBo.ConsultarAtualizacoesCliente(lCpf, TipoSituacaoProposta.Aprovado));
            Assert.Equal(lId, lAprovada.ID);
            // For an update to an existing client, CodigoClienteNovo ends up equal to that
            // client's code.
            Assert.Equal(lCodigo, lAprovada.CodigoClienteNovo);
            Assert.Equal("aprovador", lAprovada.UsuarioAlteracao);
        }

        [Fact]
        public void DocumentosDoCliente_IncluirListarPorCpfEPorTipoEExcluir()
        {
            string lCpf = NovoCpf();
            BoCliente lBo = new BoCliente();
            // The last argument is the user, passed as a number and read back as the string "5".
            lBo.IncluirDocumento(lCpf, "rg.pdf", TipoDocumento.RG, "pdf", 1024, 5);
            lBo.IncluirDocumento(lCpf, "selfie.jpg", TipoDocumento.Selfie, "jpg", 2048, 5);
            lBo.IncluirDocumento(lCpf, "rg-novo.png", TipoDocumento.RG, "png", 512, 6);
            // A document under another CPF, which must be left out of the CPF lookups.
            lBo.IncluirDocumento(NovoCpf(), "alheio.pdf", TipoDocumento.RG, "pdf", 1, 5);

            PropostaDocumentos lTodos = lBo.ConsultarDocumentosCliente(lCpf);
            // Documents come back in inclusion order, which the expected array relies on.
            Assert.Equal(new[] { "rg.pdf", "selfie.jpg", "rg-novo.png" }, lTodos.Select(d => d.NomeArquivo).ToArray());
            PropostaDocumento lRg = lTodos[0];
            Assert.Equal(lCpf, lRg.CPF);
            // The extension string "pdf" maps to TipoExtensaoArquivo.PDF and "jpg" to JPG.
            Assert.Equal(TipoExtensaoArquivo.PDF, lRg.ExtensaoArquivo);
            Assert.Equal(1024, lRg.Tamanho);
            Assert.Equal(TipoDocumento.RG, lRg.TipoDocumento);
            Assert.Equal("5", lRg.DadosCadastro.UsuarioInclusao);
            Assert.Equal(TipoExtensaoArquivo.JPG, lTodos[1].ExtensaoArquivo);

            PropostaDocumentos lSoRg = lBo.ConsultarDocumentosProposta(lCpf, TipoDocumento.RG);
            // Filtering by RG drops the selfie and keeps both RG files, still in inclusion order.
            Assert.Equal(new[] { "rg.pdf", "rg-novo.png" }, lSoRg.Select(d => d.NomeArquivo).ToArray());

            // The id is taken from the earlier listing; 9 is the user who removes it.
            lBo.ExcluirDocumento(lRg.IDArquivo, 9);
            // Only the removed file disappears, and the remaining two keep their order.
            Assert.Equal(new[] { "selfie.jpg", "rg-novo.png" }, lBo.ConsultarDocumentosCliente(lCpf).Select(d => d.NomeArquivo).ToArray());
        }

        [Fact]
        public void ObterListaDeProfissao_DevolveAsProfissoesDaNatureza()
        {
            // The shared suffix lets the test pick out its own professions from a table that other
            // runs also fill.
            string lSufixo = NovoNumero();
            int lA = CriarProfissao(NaturezaOcupacao.Capitalista, "Investidor " + lSufixo);
            int lB = CriarProfissao(NaturezaOcupacao.Capitalista, "Acionista " + lSufixo);
            int lOutra = CriarProfissao(NaturezaOcupacao.Temporario, "Safrista " + lSufixo);

            Profissoes lLista = new BoUtil().ObterListaDeProfissao(NaturezaOcupacao.Capitalista);

            // The list for the nature can hold rows from other tests or runs, so only those with
            // this run's suffix are compared.
            Profissao[] lMinhas = lLista.Where(p => p.DescricaoProfissao.EndsWith(lSufixo)).ToArray();
            // "Acionista" is expected before "Investidor" although it was inserted second, so the
            // list is ordered by description and not by code.
            Assert.Equal(new[] { lB, lA }, lMinhas.Select(p => p.CodigoProfissao).ToArray());
            Assert.Equal("Acionista " + lSufixo, lMinhas[0].DescricaoProfissao);
            // A profession of another nature must not appear in the Capitalista list.
            Assert.DoesNotContain(lLista, p => p.CodigoProfissao == lOutra);
        }

        #endregion

        #region => Regras

        [Fact]
        public void ConsultasSemCorrespondencia_DevolvemNuloListaVaziaOuProfissaoVazia()
        {
            BoCliente lBo = new BoCliente();
            // Client code 0 gives a proposal with no client behind it.
            int lPropostaSemCliente = CriarProposta(0);

            Assert.Null(lBo.ConsultarCliente_Codigo(-1));
            Assert.Null(lBo.ConsultarCliente_Beneficio("sem-" + NovoNumero()));
            Assert.Null(lBo.ConsultarCliente_Proposta(lPropostaSemCliente));
            Assert.Null(lBo.ConsultarClienteHistorico_Codigo(-1));
            // A user whose store has no proposals gets null from the login list, while the CPF
            // lookup below returns an empty list instead.
            Assert.Null(lBo.ObterListaClientes_Login(CriarUsuario("USCODLOJA", CriarLoja().Loja)));
            Assert.Empty(lBo.ConsultarCliente_CPF(NovoCpf()));
            // An unknown profession code returns an empty Profissao rather than null: code 0 and
            // no description.
            Profissao lProf = lBo.ConsultarProfissao(-1);
            Assert.Equal(0, lProf.CodigoProfissao);
            Assert.Null(lProf.DescricaoProfissao);
        }

        [Fact]
        public void AprovarAtualizacao_SemClienteAinda_CriaOClienteAPartirDoRetrato()
        {
            string lCpf = NovoCpf();
            int lHist = IncluirCliente(lCpf, "Cliente Novo", NovoNumero(), pHistorico: true);
            BoCliente lBo = new BoCliente();
            // Client code 0 marks a request for a CPF that has no client yet.
            int lId = lBo.IncluirAtualizacaoCliente(0, lHist, "Cliente Novo", lCpf, TipoSituacaoProposta.Pendente, "sol");

            // Approving such a request has to create the client from the snapshot.
            lBo.AprovarAtualizacaoCadastral(lId, "aprovador");

            Cliente lCli = Assert.Single(lBo.ConsultarCliente_CPF(lCpf));
            Assert.Equal("CLIENTE NOVO", lCli.DadosCliente.NomeCliente);
            Assert.Equal(2, lCli.DadosCliente.Enderecos.Count);
            // The request records the code of the newly created client.
            Assert.Equal(lCli.CodigoCliente, Assert.Single(lBo.ConsultarAtualizacoesCliente(lCpf, TipoSituacaoProposta.Aprovado)).CodigoClienteNovo);
        }

        [Fact]
        public void ValidarCadastro_ComPropostaDeOutroCliente_NaoMarcaNada()
        {
            int lCodigo = IncluirCliente(NovoCpf(), "Sem Validacao", NovoNumero());
            // The proposal belongs to a different client than the one being validated.
            int lPropostaDeOutro = CriarProposta(IncluirCliente(NovoCpf(), "Dono Proposta", NovoNumero()));

            // The mismatched client and proposal pair must leave the validation table without a
            // row for that proposal.
            new BoCliente().ValidarCadastroCliente(lCodigo, lPropostaDeOutro, 42);

            Assert.Equal(0L, Convert.ToInt64(fBanco.ConsultarValor("SELECT COUNT(*) FROM CLIENTE_VALIDACAO WHERE CVNRPROP = @p", "@p", lPropostaDeOutro)));
        }

        #endregion

        #region => Apoio

        private static string NovoNumero()
        {
            // Prefix plus a five-digit counter: with prefix 123 and counter 4 this gives
            // "12300004".
            return fBase.ToString() + Interlocked.Increment(ref fContador).ToString("00000");
        }

        private static string NovoCpf()
        {
            // "9", the three-digit prefix and a seven-digit counter make eleven digits, for
            // example "9" + "123" + "0000004" = "91230000004".
            return "9" + fBase.ToString() + Interlocked.Increment(ref fContador).ToString("0000000");
        }

        private static Endereco NovoEndereco(TipoEndereco pTipo, string pCep, string pLogradouro, string pNumero)
        {
            // Complement, district, city, state and coordinates are fixed, and the first test
            // checks them on the residential address.
            return new Endereco { TipoEndereco = pTipo, CEP = pCep, Logradouro = pLogradouro, Numero = pNumero, Complemento = "ap 1",
                Bairro = "Centro", Cidade = "São Paulo", UF = "SP", Latitude = "-23.5", Longitude = "-46.6" };
        }

        /// <summary>
        /// Inclui um cliente (ou um retrato, com pHistorico) com um endereço residencial e um
        /// comercial e um celular e um fixo.
        /// </summary>
        private static int IncluirCliente(string pCpf, string pNome, string pBeneficio, bool pHistorico = false,
            string pCargo1 = "Analista", string pCargo2 = "", Enderecos pEnderecos = null)
        {
            // The default gives one residential and one commercial address; the residential CEP is
            // padded and has a dash so that normalisation can be checked.
            Enderecos lEnderecos = pEnderecos ?? new Enderecos {
                NovoEndereco(TipoEndereco.Residencial, " 01001-000 ", "Rua A", "10"),
                NovoEndereco(TipoEndereco.Comercial, "20040-002", "Rua B", "20") };
            // Phone numbers carry dashes, which the tests expect to be stripped on storage.
            Telefones lTelefones = new Telefones {
                new Telefone { TipoTelefone = TipoTelefone.Celular, DDD = "11", NumeroTelefone = "99999-8888", Operadora = TipoOperadora.Vivo },
                new Telefone { TipoTelefone = TipoTelefone.Residencial, DDD = "11", NumeroTelefone = "3333-2222", Operadora = TipoOperadora.NaoDefinido } };

            // Every field is passed positionally; the distinctive values here
            // (TipoPessoa.NaoDefinido, profession 7, branch "1234-9", account "55.66-77") are the
            // ones the assertions check after normalisation.
            return new BoCliente().IncluirCliente(pHistorico, pNome, "Maria Cartão", TipoPessoa.NaoDefinido, pCpf, NASCIMENTO,
                "123456", EMISSAO, "SSP", "SP", "São Paulo", "SP", Sexo.Feminino, EstadoCivil.Casado, TipoResidencia.Alugada,
                "05", true, "Pai", "Mãe", NaturezaOcupacao.Assalariado, "Empresa X", ADMISSAO, 7, pCargo1, pCargo2,
                "11222333000181", 3500.5, 200, pBeneficio, "IM1", "032024", "Ref Um", "11", "44445555", "Ref Dois", "11",
                "22223333", TipoConta.ContaPoupanca, "001", "1234-9", "55.66-77", "X", "João Cônjuge", "22233344455",
                "7654321", NASC_CONJUGE, 1800, "maria@exemplo.com", "Servicos", TipoInstalacao.Propria, lEnderecos,
                lTelefones, "cad", "11122233344", "Rep Legal");
        }

        /// <summary>
        /// Origem nova (loja e tabela) do PropostaApoio, onde as propostas são cadastradas.
        /// </summary>
        private PropostaApoio.Origem CriarLoja()
        {
            // Each call creates a new origin, so stores from different tests never share
            // proposals.
            return new PropostaApoio(fBanco).CriarOrigem();
        }

        /// <summary>
        /// Proposta do cliente pelo BoProposta, na loja dada ou numa origem nova.
        /// </summary>
        private int CriarProposta(int pCliente, PropostaApoio.Origem pLoja = null)
        {
            // Without a store a fresh origin is created; pCliente 0 registers a proposal with no
            // client.
            return new PropostaApoio(fBanco).Registrar(pLoja ?? CriarLoja(), pCliente);
        }

        private int CriarProfissao(NaturezaOcupacao pNatureza, string pDescricao)
        {
            // The class column takes the enum's numeric value; the returned value is used as the
            // profession code.
            return fBanco.Inserir("INSERT INTO PROFISSAO (PFCODCLASSE, PFDESCRICAO) VALUES (@n, @d)",
                "@n", (int)pNatureza, "@d", pDescricao);
        }

        #endregion
    }
}
