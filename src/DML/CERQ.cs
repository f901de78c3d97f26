/*
 * Defines, as classes nested in CERQ, the request and response shapes for registering a CCB.
 * RegistroCCB groups the parties, contract values, guarantees and installments, and
 * ResponseRegistroCCB returns a registration id, per-installment results and errors. Property
 * names are lowercase with underscores, and a name-based serializer uses them unchanged as member
 * names, so renaming a property changes the wire format. The request classes carry no attributes
 * and expose every public property to such a serializer. The response classes are data contracts,
 * and their members take part only when marked [DataMember].
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    public class CERQ
    {
        /// <summary>
        /// Root of the request. The nested object and the lists are never created here, so any left
        /// unset stay null. parcelas_aceitas and parcelas_ofertadas are filled separately, and
        /// nothing ties them to the number of items in parcelas.
        /// </summary>
        public class RegistroCCB
        {
            public RegistroCCB_Agentes agentes { get; set; }
            public RegistroCCB_Contrato contrato_valores { get; set; }
            public List<RegistroCCB_Garantia> garantias { get; set; }
            public List<RegistroCCB_Parcela> parcelas { get; set; }
            public int parcelas_aceitas { get; set; }
            public int parcelas_ofertadas { get; set; }
            public string status { get; set; }
        }

        /// <summary>
        /// Parties to the operation. Beneficiary account and contact data sit in flat properties,
        /// while credores, devedores and garantidores are lists whose items each carry their own
        /// document number and person-type code.
        /// </summary>
        public class RegistroCCB_Agentes
        {
            public string beneficiario_agencia_credito { get; set; }
            public string beneficiario_banco_credito { get; set; }
            public string beneficiario_conta_corrente_credito { get; set; }
            public string beneficiario_numero_documento { get; set; }
            public int beneficiario_tipo_pessoa { get; set; }
            public string celular_beneficiario { get; set; }
            public string cep_beneficiario { get; set; }
            public List<RegistroCCB_Credor> credores { get; set; }
            public string detentor_carteira { get; set; }
            public string detentor_cnpj { get; set; }

            public List<RegistroCCB_Devedor> devedores { get; set; }
            public string email_beneficiario { get; set; }
            public List<RegistroCCB_Garantidor> garantidores { get; set; }
            public string numero_documento_emissor { get; set; }
            public string originador_cnpj { get; set; }
            public int tipo_pessoa_emissor { get; set; }
        }

        public class RegistroCCB_Credor
        {
            public string credor_numero_documento { get; set; }
            public int credor_tipo_pessoa { get; set; }
        }

        public class RegistroCCB_Devedor
        {
            public string devedor_cep { get; set; }
            public string devedor_email { get; set; }
            public string devedor_nome_razao_social { get; set; }
            public string devedor_numero_celular { get; set; }
            public string devedor_numero_documento { get; set; }
            public int devedor_tipo_pessoa { get; set; }
        }

        public class RegistroCCB_Garantidor
        {
            public string celular_garantidor { get; set; }
            public string email_garantidor { get; set; }
            public string garantidor_cep { get; set; }
            public string garantidor_numero_documento { get; set; }
            public bool garantidor_status { get; set; }
            public int garantidor_tipo_pessoa { get; set; }
            public int id { get; set; }
            public int tipo_garantidor { get; set; }
        }

        /// <summary>
        /// Contract values. Amounts and rates are double, so they carry binary floating-point
        /// rounding. Every date is a string passed through as given, with no format checked in this
        /// class. quantidade_parcela_contratada is set on its own and is not derived from
        /// RegistroCCB.parcelas.
        /// </summary>
        public class RegistroCCB_Contrato
        {
            public string codigo_contrato_operacao_credito { get; set; }
            public string codigo_contrato_scr { get; set; }
            public int codigo_modalidade_operacao_credito { get; set; }
            public string codigo_moeda { get; set; }
            public int codigo_sub { get; set; }
            public string data_contrato_sistema_IF { get; set; }
            public string data_registro { get; set; }
            public string data_transacao { get; set; }
            public string identificacao_padronizada_operacao_credito { get; set; }
            public string indexacao { get; set; }
            public string natureza_operacao { get; set; }
            public double percentual_indexador { get; set; }
            public int quantidade_parcela_contratada { get; set; }
            public string referencia_externa { get; set; }
            public double taxa_juros_operacao { get; set; }
            public string tipo_ativo { get; set; }
            public double valor_financiado_contrato { get; set; }
            public double valor_liquido_credito { get; set; }
            public double valor_total_credito { get; set; }
        }

        public class RegistroCCB_Garantia
        {
            public bool garantia_status { get; set; }
            public int id_garantia { get; set; }
            public string tipo_garantia { get; set; }
        }

        public class RegistroCCB_Parcela
        {
            public string codigo_controle_parcela_contrato_if { get; set; }
            public string data_vencimento_parcela { get; set; }
            public int numero_parcela { get; set; }
            public double preco_cessao_parcela { get; set; }
            /// <summary>
            /// An int here, unlike the string status on RegistroCCB and on
            /// ResponseRegistroCCB_Parcela, so the two cannot share one mapping.
            /// </summary>
            public int status { get; set; }
            public double valor_parcela { get; set; }
            public double valor_principal_parcela { get; set; }

        }


        /// <summary>
        /// Any member absent from the incoming JSON stays at its default: 0 for id_registro and
        /// null for the lists and strings. errors and error_description are separate members, so a
        /// reader has to check each one; nothing here derives one from the other or from status.
        /// </summary>
        [DataContract]
        public class ResponseRegistroCCB
        {
            [DataMember]
            public long id_registro { get; set; }

            [DataMember]
            public List<ResponseRegistroCCB_Parcela> parcelas { get; set; }

            [DataMember]
            public string status { get; set; }

            [DataMember]
            public List<ResponseRegistroCCB_Errors> errors { get; set; }

            [DataMember]
            public string error_description { get; set; }
        }

        [DataContract]
        public class ResponseRegistroCCB_Errors
        {
            [DataMember]
            public string mensagem { get; set; }

            [DataMember]
            public string detalhe { get; set; }


        }

        [DataContract]
        public class ResponseRegistroCCB_Parcela
        {
            [DataMember]
            public string data_vencimento_parcela { get; set; }

            [DataMember]
            public int id_parcela { get; set; }

            [DataMember]
            public int numero_parcela { get; set; }

            /// <summary>
            /// These last two properties have no [DataMember]. Serializers that follow the
            /// DataContract opt-in (DataContractJsonSerializer, and Newtonsoft.Json on a
            /// [DataContract] class) skip them, so they keep 0 and null after reading a reply.
            /// </summary>
            public double preco_cessao_parcela { get; set; }

            public string status { get; set; }

        }
    }
}
