/*
 * Defines the data shapes for exchanging messages with the Serpro service, all nested inside an
 * abstract class that only groups them. Response classes carry XmlSerializer attributes that map
 * Portuguese element names onto properties, while request and internal classes are plain holders
 * with no XML mapping. The contract-inclusion reply is read as a SOAP 1.1 envelope whose return
 * element is kept as text, and the classes rooted at a response element read standalone documents
 * of that shape. A static table turns four-digit return codes into messages, and lookups in it
 * only succeed when the code is a zero-padded string.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    /// <summary>
    /// Abstract and without instance members, so it is never created and only groups the nested
    /// types and the shared code table, reached as Serpro.CodigosErro or
    /// Serpro.ResponseIncluirContrato.
    /// </summary>
    public abstract class Serpro
    {
        /// <summary>
        /// Keys are four-character strings with leading zeros, so a lookup for code 2 must use
        /// "0002"; an int code needs formatting such as ToString("D4") first, since 2.ToString()
        /// gives "2" and misses. The initializer calls Add, so a repeated key would throw when the
        /// class is first used. A code not listed makes the indexer throw KeyNotFoundException, so
        /// TryGetValue suits unknown codes. Entry order has no effect on lookups.
        /// </summary>
        public static readonly Dictionary<string, string> CodigosErro = new Dictionary<string, string>()
        {
            { "0000", "Serviço realizado com sucesso." },
            { "0002", "Órgão inexistente." },
            { "0024", "Número contrato incorreto." },
            { "0056", "Órgão não está ativo." },
            { "2027", "Matrícula incorreta, Matrícula Instituidor incorreta, Número do contrato incorreto ou Órgão incorreto." },
            { "2046", "CPF não confere com a matrícula." },
            { "2109", "Número do contrato não informado, Órgão não informado ou Matrícula não informada." },
            { "2215", "Registro está sendo utilizado em outra operação." },
            { "4055", "Parâmetro preenchido com um valor inválido ([NOME DO CAMPO])." },
            { "4056", "Parâmetro obrigatório não informado ([NOME DO CAMPO])." },
            { "4057", "Prazo limite de 7 dias para o cancelamento da renovação expirou." },
            { "4095", "Ação não permitida. Órgão não processado pelo SIGEPE." },
            { "8010", "Consignatária inexistente." },
            { "8014", "Servidor inexistente." },
            { "8017", "Contrato não localizado." },
            { "8036", "Consignatária incorreta." },
            { "8056", "Senha da consignatária incorreta." },
            { "8058", "Funcionário não tem margem para essa solicitação." },
            { "8060", "Senha da consignatária bloqueada." },
            { "8081", "CPF incorreto." },
            { "8083", "Senha da consignatária não informada." },
            { "8087", "Código da Companhia não informado." },
            { "8089", "CPF do servidor não informado." },
            { "8888", "Serviço indisponível." },
            { "4006", "O contrato pertence a outro vínculo." },
            { "4012", "Contrato renovado dentro do mês não pode ser excluído." },
            { "4013", "Contrato já se encontra quitado." },
            { "4014", "Contrato sem renovação." },
            { "4017", "Rubrica não pertence a esta consignatária." },
            { "4018", "Rubrica não pode ser tratada por mov. de consignação." },
            { "4019", "Servidor ou Pensionista bloqueado para rubrica/sequência." },
            { "4020", "Atualização nao permitida, conforme §3º do art. 25º do decreto 6386 de 29/02/08." },
            { "4021", "Rubrica não é facultativa." },
            { "4024", "Matrícula ou Órgão inválido." },
            { "4025", "Cronograma do órgão não implantado." },
            { "4026", "Rubrica não cadastrada." },
            { "4027", "Rubrica desativada." },
            { "4028", "Situação funcional da rubrica incompatível com a do servidor." },
            { "4029", "Rubrica com incompatibilidade determinada por decisão judicial." },
            { "4030", "Valor inferior ao valor mínimo permitido." },
            { "4032", "Beneficiário excluído de pagamento." },
            { "4033", "Beneficiário suspenso de pagamento." },
            { "4037", "Contrato não pode desfazer renovação." },
            { "4038", "Rubrica/Sequência do contrato." },
            { "4045", "Não é possível cancelar a renovação. Ano/Mês do último desconto do contrato a ser reativado já foi processado." },
            { "4091", "Não é possível cancelar a renovação. Contrato aguardando anuência." }
        };

        /// <summary>
        /// The document's root must be an element named response in no namespace, or
        /// XmlSerializer.Deserialize throws InvalidOperationException.
        /// </summary>
        [XmlRoot("response")]
        public class ResponseConsultarAutorizacoes
        {
            [XmlElement("dtOperacao")]
            public string DataOperacao { get; set; }

            [XmlElement("nome")]
            public string NomeServidor { get; set; }

            /// <summary>
            /// Expects a wrapper element vinculoFuncional holding one vinculo element per link;
            /// vinculo elements placed directly under response, without the wrapper, are not
            /// collected.
            /// </summary>
            [XmlArray("vinculoFuncional")]
            [XmlArrayItem("vinculo")]
            public List<VinculoFuncional> VinculosFuncionais { get; set; }

            /// <summary>
            /// Parsed as an integer, so a reply code of "0002" becomes 2 and loses the padding
            /// CodigosErro keys use; text that is not a whole number makes deserialization fail.
            /// </summary>
            [XmlElement("cdRetCode")]
            public int CodigoRetorno { get; set; }

            [XmlElement("dsRetCode")]
            public string DescricaoRetorno { get; set; }
        }

        /// <summary>
        /// The órgão, matrícula and classificação codes are parsed as int, so an empty or
        /// non-numeric element for any of them fails the whole deserialization, while the remaining
        /// fields are kept as raw text.
        /// </summary>
        public class VinculoFuncional
        {
            [XmlElement("codTipoVinc")]
            public string CodigoTipoVinculo { get; set; }

            [XmlElement("descTipoVinc")]
            public string DescricaoTipoVinculo { get; set; }

            [XmlElement("codOrgao")]
            public int CodigoOrgao { get; set; }

            [XmlElement("nmOrgao")]
            public string NomeOrgao { get; set; }

            [XmlElement("cnpjOrgao")]
            public string CNPJOrgao { get; set; }

            [XmlElement("cdMatricula")]
            public int CodigoMatricula { get; set; }

            [XmlElement("orgMatInst")]
            public string OrgaoMatriculaInstituidor { get; set; }

            [XmlElement("codClassificacao")]
            public int CodigoClassificacao { get; set; }

            [XmlElement("descClassificacao")]
            public string DescricaoClassificacao { get; set; }

            [XmlElement("cdUpag")]
            public string CodigoUpag { get; set; }

            [XmlElement("cdUfUpag")]
            public string UFUpag { get; set; }

            [XmlElement("codSituacaoFuncional")]
            public string CodigoSituacaoFuncional { get; set; }

            [XmlElement("descSituacaoFuncional")]
            public string DescricaoSituacaoFuncional { get; set; }

            [XmlElement("bancoDomicBancario")]
            public string BancoDomicilioBancario { get; set; }

            [XmlElement("agenciaDomicBancario")]
            public string AgenciaDomicilioBancario { get; set; }

            [XmlElement("contaDomicBancario")]
            public string ContaDomicilioBancario { get; set; }

            /// <summary>
            /// Nullable, so an absent codTipoPensao leaves null rather than the 0 that absent int
            /// fields get.
            /// </summary>
            [XmlElement("codTipoPensao")]
            public int? CodigoTipoPensao { get; set; }

            [XmlElement("descTipoPensao")]
            public string DescricaoTipoPensao { get; set; }

            [XmlElement("validadePensao")]
            public string ValidadePensao { get; set; }

            /// <summary>
            /// Wrapper and items are both named produto, so products must arrive as produto
            /// elements nested inside one outer produto element.
            /// </summary>
            [XmlArray("produto")]
            [XmlArrayItem("produto")]
            public List<Produto> Produtos { get; set; }
        }

        /// <summary>
        /// Each of the five authorization blocks stays null when its element is absent from the
        /// reply.
        /// </summary>
        public class Produto
        {
            [XmlElement("cdRubrica")]
            public int CodigoRubrica { get; set; }

            [XmlElement("dsRubrica")]
            public string DescricaoRubrica { get; set; }

            [XmlElement("cdConvenio")]
            public int CodigoConvenio { get; set; }

            /// <summary>
            /// Read with XML number rules, which take a period as decimal separator: "150.75" reads
            /// as 150.75, while "150,75" fails.
            /// </summary>
            [XmlElement("vlMargemDisp")]
            public decimal ValorMargemDisponivel { get; set; }

            [XmlElement("autorizacaoEmprestimo")]
            public AutorizacaoEmprestimo AutorizacaoEmprestimo { get; set; }

            [XmlElement("autorizacaoPortabilidade")]
            public AutorizacaoPortabilidade AutorizacaoPortabilidade { get; set; }

            [XmlElement("autorizacaoCartao")]
            public AutorizacaoCartao AutorizacaoCartao { get; set; }

            [XmlElement("autorizacaoDescSindical")]
            public AutorizacaoDescSindical AutorizacaoDescSindical { get; set; }

            [XmlElement("autorizacaoDescMensal")]
            public AutorizacaoDescMensal AutorizacaoDescMensal { get; set; }
        }

        /// <summary>
        /// This and the next four authorization classes share the autorizado and dtValidade
        /// elements, both kept as text, so neither the flag value nor the date format is checked
        /// here.
        /// </summary>
        public class AutorizacaoEmprestimo
        {
            [XmlElement("autorizado")]
            public string Autorizado { get; set; }

            [XmlElement("dtValidade")]
            public string DataValidade { get; set; }
        }

        public class AutorizacaoPortabilidade
        {
            [XmlElement("autorizado")]
            public string Autorizado { get; set; }

            [XmlElement("dtValidade")]
            public string DataValidade { get; set; }

            /// <summary>
            /// Ported contracts come from a contratoPortado wrapper holding contrato items.
            /// </summary>
            [XmlArray("contratoPortado")]
            [XmlArrayItem("contrato")]
            public List<ContratoPortado> ContratosPortados { get; set; }
        }

        public class ContratoPortado
        {
            [XmlElement("nrCnpj")]
            public string NumeroCNPJ { get; set; }

            [XmlElement("nmConsignataria")]
            public string NomeConsignataria { get; set; }

            [XmlElement("nrContrato")]
            public string NumeroContrato { get; set; }

            [XmlElement("vlMargemDisp")]
            public decimal ValorMargemDisponivel { get; set; }
        }

        public class AutorizacaoCartao
        {
            [XmlElement("autorizado")]
            public string Autorizado { get; set; }

            [XmlElement("dtValidade")]
            public string DataValidade { get; set; }
        }

        public class AutorizacaoDescSindical
        {
            [XmlElement("autorizado")]
            public string Autorizado { get; set; }

            [XmlElement("dtValidade")]
            public string DataValidade { get; set; }
        }

        public class AutorizacaoDescMensal
        {
            [XmlElement("autorizado")]
            public string Autorizado { get; set; }

            [XmlElement("dtValidade")]
            public string DataValidade { get; set; }
        }
        /// <summary>
        /// Reduced shape with no XML attributes; CodigoRubricaEmpregador has no element in the XML
        /// reply, and the lists use the Internal classes below rather than the XML ones.
        /// </summary>
        public class ConsultaMargemSerproResponse
        {
            public int CodigoRubricaEmpregador { get; set; }
            public string DataOperacao { get; set; }
            public string NomeServidor { get; set; }
            public List<VinculoFuncionalInternal> VinculosFuncionais { get; set; }
        }

        public class VinculoFuncionalInternal
        {
            public int CodigoOrgao { get; set; }
            public string NomeOrgao { get; set; }
            public int CodigoMatricula { get; set; }
            public List<ProdutoInternal> Produtos { get; set; }
        }

        public class ProdutoInternal
        {
            public int CodigoRubrica { get; set; }
            public string DescricaoRubrica { get; set; }
            public int CodigoConvenio { get; set; }
            public decimal ValorMargemDisponivel { get; set; }
        }

        /// <summary>
        /// Flat record that puts the server name next to fields of one link and one product, with
        /// no nested lists.
        /// </summary>
        public class ResumoInfoServidor
        {
            public string NomeServidor { get; set; }
            public int CodigoRubrica { get; set; }
            public string DescricaoRubrica { get; set; }
            public int CodigoConvenio { get; set; }
            public decimal ValorMargemDisponivel { get; set; }
            public int CodigoOrgao { get; set; }
            public int Matricula { get; set; }
        }

        /// <summary>
        /// Every value, including amounts, rates and term, is a string, so decimal separator,
        /// padding and date format are fixed by the caller before assignment; the arrays stay null
        /// unless assigned.
        /// </summary>
        public class RequestInclusaoContrato
        {
            public string CdConsig { get; set; }
            public string CdSenhaConsig { get; set; }
            public string NrCpf { get; set; }
            public string CdOrgao { get; set; }
            public string CdMatricula { get; set; }
            public string OrgMatInst { get; set; }
            public string CdConvenio { get; set; }
            public string NrContrato { get; set; }
            public string PzDesconto { get; set; }
            public string VlBruto { get; set; }
            public string VlLiquido { get; set; }
            public string VlDesconto { get; set; }
            public string TxJurosMensal { get; set; }
            public string Iof { get; set; }
            public string Cet { get; set; }
            public string VlPercentual { get; set; }
            public string CdAssuntoCalculo { get; set; }
            public string[] Rubricas { get; set; }
            public string[] EmailsParaNotificacaoAnuencia { get; set; }
            public string UrlAceite { get; set; }
            public string UrlRecusa { get; set; }
            public string DtValidadeAnuencia { get; set; }    
        }

        /// <summary>
        /// Keeps the code as text, so leading zeros survive and the value matches the CodigosErro
        /// key form directly.
        /// </summary>
        public class ValidaRetorno
        {
            public string CodigoRetorno { get; set; }
        }

        /// <summary>
        /// Here CodigoRetorno is a string, so "0024" stays "0024" and can be looked up in
        /// CodigosErro as is, unlike the int in the authorization reply.
        /// </summary>
        [XmlRoot(ElementName = "response")]
        public class ResponseIncluirContrato
        {
            [XmlElement(ElementName = "dtOperacao")]
            public string DataOperacao { get; set; }

            [XmlElement(ElementName = "nmServ")]
            public string NomeServidor { get; set; }

            [XmlElement(ElementName = "cdBcoServ")]
            public string CodigoBanco { get; set; }

            [XmlElement(ElementName = "cdAgeServ")]
            public string CodigoAgencia { get; set; }

            [XmlElement(ElementName = "cdCcsServ")]
            public string ContaCorrente { get; set; }

            [XmlElement(ElementName = "nrContrato")]
            public string NumeroContrato { get; set; }

            [XmlElement(ElementName = "seqContrato")]
            public string SequenciaContrato { get; set; }

            [XmlElement(ElementName = "cdRetCode")]
            public string CodigoRetorno { get; set; }

            [XmlElement(ElementName = "dsRetCode")]
            public string DescricaoRetorno { get; set; }
        }

        /// <summary>
        /// Captures only the text content of return into XmlContent; escaped markup inside it
        /// arrives as an unescaped string, and child elements of return are not mapped.
        /// </summary>
        [XmlRoot(ElementName = "return")]
        public class ReturnWrapper
        {
            [XmlText]
            public string XmlContent { get; set; }
        }

        /// <summary>
        /// Matched only in the urn:consignataria namespace; an element of the same name in another
        /// namespace is skipped and Return stays null.
        /// </summary>
        [XmlRoot(ElementName = "incluirContratoV2Response", Namespace = "urn:consignataria")]
        public class IncluirContratoV2Response
        {
            [XmlElement(ElementName = "return")]
            public Serpro.ReturnWrapper Return { get; set; }
        }

        /// <summary>
        /// SoapEnvelope holds Body, which holds incluirContratoV2Response, which holds return; each
        /// name and namespace along this path must match the reply, or the level that differs stays
        /// null.
        /// </summary>
        [XmlRoot(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
        public class SoapBody
        {
            [XmlElement(ElementName = "incluirContratoV2Response", Namespace = "urn:consignataria")]
            public Serpro.IncluirContratoV2Response Response { get; set; }
        }

        [XmlRoot(ElementName = "Envelope", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
        public class SoapEnvelope
        {
            [XmlElement(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
            public Serpro.SoapBody Body { get; set; }
            /// <summary>
            /// Built anew on each read; when an envelope is serialized, this declaration makes the
            /// envelope namespace appear with the soap prefix.
            /// </summary>
            [XmlNamespaceDeclarations]
            public XmlSerializerNamespaces XmlNamespaces => new XmlSerializerNamespaces(new[] {
                new XmlQualifiedName("soap", "http://schemas.xmlsoap.org/soap/envelope/")
            });
        }

        /// <summary>
        /// Like the inclusion request, every field is a string with no XML mapping, so formats are
        /// the caller's to set.
        /// </summary>
        public class CancelamentoContrato
        {
            public string CdConsig { get; set; }      
            public string CdSenhaConsig { get; set; }    
            public string CdCia { get; set; }          
            public string CdEmpresa { get; set; }      
            public string CdOrgao { get; set; }        
            public string CdMatricula { get; set; }    
            public string OrgMatInst { get; set; }      
            public string NrCpfA { get; set; }          
            public string CdUsuario { get; set; }       
            public string DtOperacaoA { get; set; }     
            public string NrContrato { get; set; }      
            public string DsLivre { get; set; }        
        }

        /// <summary>
        /// Uses the snake_case names cd_ret_code and ds_ret_code, so it cannot read replies whose
        /// codes use cdRetCode, and those classes cannot read this one.
        /// </summary>
        [XmlRoot(ElementName = "response")]
        public class ResponseCancelamentoContrato
        {
            [XmlElement(ElementName = "cd_ret_code")]
            public string CodigoRetorno { get; set; }

            [XmlElement(ElementName = "ds_ret_code")]
            public string DescricaoRetorno { get; set; }
        }
        public class ParametrosSerpro
        {
            public string URLSerpro { get; set; }
            public string CodigoConsignataria { get; set; }
            public string SenhaConsginataria { get; set; }
        }
    }
}
