/*
 * Declares plain data-contract classes that a serializer writes as request bodies or fills from
 * response bodies for three partner integrations, with no constructors, logic or validation. Every
 * property carries [DataMember] without a Name, so the property name is the wire key.
 * MonBankOperacaoRequest is the root of a nested tree built from MonBankCustomer, MonBankPerson,
 * MonBankAccount and the other MonBank types, while the response classes are small flat shapes
 * read after a call. Nothing is initialized, so every list and nested object stays null until the
 * caller assigns it, and there is no required order of assignment.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    #region Vellevik

    /// <summary>
    /// Proposal payload for the Vellevik partner. Every DataMember has no Name, so each snake_case
    /// property name is the exact wire key. Every field is a string, so amounts, rates, dates and
    /// counts go out already formatted by the caller and are not checked here.
    /// </summary>
    [DataContract]
    public class VellevikRequestCreateProposal
    {
        /// <summary>
        /// With DataContractSerializer or DataContractJsonSerializer, members with no Order go out
        /// in alphabetical order, so moving these lines around does not change the output. Renaming
        /// a property does change the key, because the name is the key.
        /// </summary>
        [DataMember] public string codigo_produto { get; set; }
        [DataMember] public string data_operacao { get; set; }
        [DataMember] public string codigo_agencia { get; set; }
        [DataMember] public string codigo_rede { get; set; }
        [DataMember] public string digito_rede { get; set; }
        [DataMember] public string codigo_loja { get; set; }
        [DataMember] public string digito_loja { get; set; }
        [DataMember] public string nome_loja { get; set; }
        [DataMember] public string numero_operacao { get; set; }
        [DataMember] public string codigo_tabela_juros { get; set; }
        [DataMember] public string taxa_juros { get; set; }
        [DataMember] public string data_primeira_parcela { get; set; }
        /// <summary>
        /// Money values are strings, so the decimal separator, the number of decimals and any
        /// thousands marks are exactly what the caller put in. Turning one of these into decimal
        /// would change its JSON value from a quoted string to a bare number.
        /// </summary>
        [DataMember] public string valor_compra { get; set; }
        [DataMember] public string valor_entrada { get; set; }
        [DataMember] public string valor_principal { get; set; }
        [DataMember] public string valor_cac { get; set; }
        [DataMember] public string quantidade_parcela { get; set; }
        [DataMember] public string valor_parcela { get; set; }
        [DataMember] public string valor_ioc { get; set; }
        [DataMember] public string forma_liberacao { get; set; }
        [DataMember] public string forma_liquidacao { get; set; }
        /// <summary>
        /// The properties ending in _doc form their own set of payee bank data, separate from the
        /// banco, agencia and conta set further down. Nothing here links, copies or compares the
        /// two sets.
        /// </summary>
        [DataMember] public string digito_agenda_pagamento_doc { get; set; }
        [DataMember] public string digito_conta_pagamento_doc { get; set; }
        [DataMember] public string nome_favorecido_pagamento_doc { get; set; }
        [DataMember] public string praca_doc { get; set; }
        [DataMember] public string banco_pagamento_doc { get; set; }
        [DataMember] public string agencia_pagamento_doc { get; set; }
        [DataMember] public string conta_pagamento_doc { get; set; }
        [DataMember] public string ccb_conta_pagamento_doc { get; set; }
        [DataMember] public string cnpj_cpf_doc { get; set; }
        [DataMember] public string tac_financiada { get; set; }
        [DataMember] public string valor_doc { get; set; }
        /// <summary>
        /// Customer data starts here and runs through area_celular. Dates such as
        /// data_nascimento_cliente and data_expedicao_rg are strings, so their format is fixed by
        /// whoever fills them.
        /// </summary>
        [DataMember] public string nome_cliente { get; set; }
        [DataMember] public string pais_nacionalidade { get; set; }
        [DataMember] public string estado_civil { get; set; }
        [DataMember] public string sexo { get; set; }
        [DataMember] public string numero_rg { get; set; }
        [DataMember] public string uf_rg { get; set; }
        [DataMember] public string uf_naturalidade { get; set; }
        [DataMember] public string naturalidade { get; set; }
        [DataMember] public string nome_pai { get; set; }
        [DataMember] public string nome_mae { get; set; }
        [DataMember] public string orgao_emissor_rg { get; set; }
        [DataMember] public string sigla_uf_outros_documentos { get; set; }
        [DataMember] public string descricao_profissao { get; set; }
        [DataMember] public string descricao_cargo { get; set; }
        [DataMember] public string cpf_cliente { get; set; }
        [DataMember] public string data_nascimento_cliente { get; set; }
        [DataMember] public string codigo_profissao { get; set; }
        [DataMember] public string valor_salario_liquido { get; set; }
        [DataMember] public string data_expedicao_rg { get; set; }
        [DataMember] public string observacao { get; set; }
        [DataMember] public string tipo_residencia { get; set; }
        [DataMember] public string descricao_logradouro { get; set; }
        [DataMember] public string numero_logradouro { get; set; }
        [DataMember] public string complemento_logradouro { get; set; }
        [DataMember] public string uf_endereco { get; set; }
        [DataMember] public string bairro { get; set; }
        [DataMember] public string cidade { get; set; }
        [DataMember] public string pais { get; set; }
        [DataMember] public string cep { get; set; }
        [DataMember] public string area_telefone { get; set; }
        [DataMember] public string numero_telefone { get; set; }
        [DataMember] public string numero_celular { get; set; }
        [DataMember] public string email { get; set; }
        [DataMember] public string area_celular { get; set; }
        /// <summary>
        /// The properties prefixed empresa_ describe the customer's employer. empresa_valor_renda
        /// is a string like the other amounts, not a number.
        /// </summary>
        [DataMember] public string empresa_razao_social { get; set; }
        [DataMember] public string empresa_data_admissao { get; set; }
        [DataMember] public string empresa_cnpj { get; set; }
        [DataMember] public string empresa_logradouro { get; set; }
        [DataMember] public string empresa_numero_logradouro { get; set; }
        [DataMember] public string empresa_complemento { get; set; }
        [DataMember] public string empresa_bairro { get; set; }
        [DataMember] public string empresa_cidade { get; set; }
        [DataMember] public string empresa_uf { get; set; }
        [DataMember] public string empresa_valor_renda { get; set; }
        [DataMember] public string empresa_cep { get; set; }
        /// <summary>
        /// Bank account data for the customer starts here and runs through tipo_conta. Agency and
        /// account digits are kept in properties of their own, apart from agencia and conta.
        /// </summary>
        [DataMember] public string digito_agencia { get; set; }
        [DataMember] public string digito_conta { get; set; }
        [DataMember] public string nome_agencia { get; set; }
        [DataMember] public string flag_titularidade { get; set; }
        [DataMember] public string nome_favorecido { get; set; }
        [DataMember] public string cc_numero_telefone { get; set; }
        [DataMember] public string praca { get; set; }
        [DataMember] public string banco { get; set; }
        [DataMember] public string agencia { get; set; }
        [DataMember] public string conta { get; set; }
        [DataMember] public string tipo_conta { get; set; }
        [DataMember] public string tipo_documento_cpf { get; set; }
        [DataMember] public string data_abertura { get; set; }
        /// <summary>
        /// These keys go out exactly as spelled. Renaming either property would rename the wire key
        /// unless a Name is added to its [DataMember].
        /// </summary>
        [DataMember] public string codigo_natureza_reidencia { get; set; }
        [DataMember] public string ranting { get; set; }
        [DataMember] public string cnpj_conveniada { get; set; }
    }

    /// <summary>
    /// Reply to a VellevikRequestCreateProposal. When the reply lacks a key, the matching property
    /// keeps its default, so codigo or mensagem can be null.
    /// </summary>
    [DataContract]
    public class VellevikResponseCreateProposal
    {
        [DataMember] public string codigo { get; set; }
        [DataMember] public string mensagem { get; set; }
        /// <summary>
        /// If the reply has no errors key, this stays null rather than becoming an empty list, so
        /// check it for null before iterating.
        /// </summary>
        [DataMember] public List<string> errors { get; set; }
    }

    #endregion Vellevik

    #region Mon Bank

    #region Gerar Operacao

    /// <summary>
    /// Root of the MonBank operation request. EmitDefaultValue is left at its default of true, so
    /// unset value-type members are still written. For example, a request with only requestedValue
    /// = 1500 also sends installmentQuantity 0, every rate as 0 and every finance flag as false.
    /// </summary>
    [DataContract]
    public class MonBankOperacaoRequest
    {
        /// <summary>
        /// Dates in this tree are strings. The caller must format them, and the trailing samples
        /// show an ISO 8601 UTC timestamp.
        /// </summary>
        [DataMember] public string acceptanceDate { get; set; }             // 2023-01-13T11:06:14.872Z
        [DataMember] public string firstDueDate { get; set; }               // 2023-01-13T11:06:14.872Z
        [DataMember] public string lastDueDate { get; set; }                // 2023-01-13T11:06:14.872Z
        [DataMember] public int installmentQuantity { get; set; }           // 0
        /// <summary>
        /// These are binary doubles, so decimal amounts are held approximately. For example, 0.1 +
        /// 0.2 gives 0.30000000000000004, and any rounding to cents has to happen before these
        /// properties are set.
        /// </summary>
        [DataMember] public double tfc { get; set; }                        // 0
        [DataMember] public double tfcPct { get; set; }                     // 0
        [DataMember] public double monthlyInterestRate { get; set; }        // 0
        [DataMember] public double iofRate { get; set; }                    // 0
        [DataMember] public double additionalIOFRate { get; set; }          // 0
        [DataMember] public double totalIOFValue { get; set; }              // 0
        [DataMember] public double financedIOFValue { get; set; }           // 0
        [DataMember] public double gracePeriod { get; set; }                // 0
        [DataMember] public double monthlyTEC { get; set; }                 // 0
        [DataMember] public double yearlyTEC { get; set; }                  // 0
        [DataMember] public double disbursementAmount { get; set; }         // 0
        [DataMember] public double totalDisbursementAmount { get; set; }    // 0
        [DataMember] public double requestedValue { get; set; }             // 0
        [DataMember] public double totalValue { get; set; }                 // 0
        [DataMember] public double downPayment { get; set; }                // 0
        [DataMember] public double creditLifeInsurance { get; set; }        // 0
        [DataMember] public double additionalInsuranceValue { get; set; }   // 0
        /// <summary>
        /// A bool left unset goes out as false; the trailing true is only a sample value.
        /// </summary>
        [DataMember] public bool financeIOF { get; set; }                   // true
        [DataMember] public bool financeTFC { get; set; }                   // true
        [DataMember] public bool financeCreditLifeInsurance { get; set; }   // true
        [DataMember] public bool financeAdditionalInsurance { get; set; }   // true
        [DataMember] public bool inPersonSale { get; set; }                 // true
        [DataMember] public string growthType { get; set; }                 // string
        [DataMember] public double installmentFactor { get; set; }          // 0
        [DataMember] public double coefficient { get; set; }                // 0
        [DataMember] public double installmentValueWithoutIOF { get; set; } // 0
        [DataMember] public double installmentValueWithIOF { get; set; }    // 0
        [DataMember] public double financedValue { get; set; }              // 0
        [DataMember] public string assetDescription { get; set; }           // string
        [DataMember] public string paymentFrequencyID { get; set; }         // string
        [DataMember] public string paymentMethodID { get; set; }            // string
        [DataMember] public string productID { get; set; }                  // string
        [DataMember] public string operationStatusID { get; set; }          // string
        [DataMember] public string companyID { get; set; }                  // string
        [DataMember] public string companyType { get; set; }                // string
        [DataMember] public double yearlyInterestRate { get; set; }         // 0
        /// <summary>
        /// Nested objects and lists are null unless assigned, and a null member is written as null
        /// because default emission is on.
        /// </summary>
        [DataMember] public MonBankCustomer customer { get; set; }
        [DataMember] public List<MonBankCustomData> customData { get; set; }
        [DataMember] public List<MonBankGuarantors> guarantors { get; set; }
        [DataMember] public List<MonBankCollaterals> collaterals { get; set; }
        [DataMember] public List<MonBankInstallments> installments { get; set; }
    }

    /// <summary>
    /// Holds both a personID string and a nested person object, and nothing here decides which one
    /// is used. company is a plain string in this class, while guarantors and occupations carry a
    /// full MonBankCompany.
    /// </summary>
    [DataContract]
    public class MonBankCustomer
    {
        [DataMember] public string personID { get; set; }           // string
        [DataMember] public string customerType { get; set; }       // string
        [DataMember] public MonBankPerson person { get; set; }
        [DataMember] public string company { get; set; }            // string
    }
    /// <summary>
    /// One free-form entry, where key, label, type and value are all strings. required defaults to
    /// false when unset.
    /// </summary>
    [DataContract]
    public class MonBankCustomData
    {
        [DataMember] public string key { get; set; }                // string
        [DataMember] public string label { get; set; }              // string
        [DataMember] public string type { get; set; }               // string
        [DataMember] public bool required { get; set; }             // true
        [DataMember] public string value { get; set; }              // string
    }
    /// <summary>
    /// Reused for the customer, the person inside an occupation and a guarantor. Through
    /// occupations the types nest recursively: MonBankOccupations holds a MonBankPerson again. An
    /// instance that points back to an ancestor forms a cycle, which the common serializers reject
    /// unless reference tracking is enabled.
    /// </summary>
    [DataContract]
    public class MonBankPerson
    {
        /// <summary>
        /// An int, so it goes out as 0 when unset instead of being left out.
        /// </summary>
        [DataMember] public int id { get; set; }                    // 0
        [DataMember] public string email { get; set; }              // string
        [DataMember] public string fullName { get; set; }           // string
        [DataMember] public string documentNumber { get; set; }     // string
        [DataMember] public string documentIssuingBody { get; set; }// string
        [DataMember] public string mobilePhoneNumber { get; set; }  // string
        [DataMember] public string landlinePhoneNumber { get; set; }// string
        [DataMember] public string mothersFullName { get; set; }    // string
        [DataMember] public string fathersFullName { get; set; }    // string
        [DataMember] public string nationalityID { get; set; }      // string
        [DataMember] public string birthplaceLevel1AdminDivID { get; set; }   // string
        [DataMember] public string birthplaceLevel2AdminDivID { get; set; }   // string
        [DataMember] public string birthdate { get; set; }          // 2023-01-13T11:06:14.872Z
        [DataMember] public string civilStatusID { get; set; }      // string
        [DataMember] public string educationLevelID { get; set; }   // string
        [DataMember] public string sexID { get; set; }              // string
        /// <summary>
        /// Net worth is carried as a string, not a number.
        /// </summary>
        [DataMember] public string netWorth { get; set; }           // string
        [DataMember] public List<MonBankAccount> accounts { get; set; }
        [DataMember] public List<MonBankSocialNetworks> socialNetworks { get; set; }
        [DataMember] public List<MonBankAdditionalDocuments> additionalDocuments { get; set; }
        [DataMember] public List<MonBankOccupations> occupations { get; set; }
        [DataMember] public MonBankAddress address { get; set; }
        /// <summary>
        /// Attachment ids as a list of strings. Null means the key is written as null, not as an
        /// empty array.
        /// </summary>
        [DataMember] public List<string> personAttachmentIDs { get; set; }      // ARRAY string
    }
    /// <summary>
    /// Used as a list entry in MonBankPerson.accounts and
    /// MonBankOperacaoResponseCustomerPerson.accounts, and as a single object in
    /// MonBankCompany.accounts. Nothing here ensures that exactly one account has primaryAccount
    /// set, and an unset flag is false.
    /// </summary>
    [DataContract]
    public class MonBankAccount
    {
        [DataMember] public int id { get; set; }        // 0
        [DataMember] public string agencyNumber { get; set; }       // string
        [DataMember] public string accountNumber { get; set; }      // string
        [DataMember] public string accountNumberDigit { get; set; } // string
        [DataMember] public string accountTypeID { get; set; }      // string
        [DataMember] public string accountPixKeyTypeID { get; set; }// string
        [DataMember] public string accountPixKey { get; set; }      // string
        [DataMember] public string bankID { get; set; }             // string
        [DataMember] public bool primaryAccount { get; set; }       // true
        [DataMember] public string holderName { get; set; }         // string
        [DataMember] public string documentNumber { get; set; }     // string
    }
    /// <summary>
    /// Pairs a network type id with a username, both as strings.
    /// </summary>
    [DataContract]
    public class MonBankSocialNetworks
    {
        [DataMember] public string socialNetworkTypeID { get; set; }
        [DataMember] public string username { get; set; }
    }

    /// <summary>
    /// An extra identity document. issueDate is a string formatted by the caller.
    /// </summary>
    [DataContract]
    public class MonBankAdditionalDocuments
    {
        [DataMember] public string number { get; set; }         // string
        [DataMember] public string authority { get; set; }      // string
        [DataMember] public string ufID { get; set; }           // string
        [DataMember] public string typeID { get; set; }         // string
        [DataMember] public string issueDate { get; set; }      // 2023-01-13T11:06:14.872Z
    }

    /// <summary>
    /// salary, hasOwnershipLink and equityPercentage are strings, so their JSON values are quoted
    /// text even when they hold numbers or flags.
    /// </summary>
    [DataContract]
    public class MonBankOccupations
    {
        [DataMember] public string salary { get; set; }             // string
        [DataMember] public string employmentStartDate { get; set; }// 2023-01-13T11:06:14.872Z
        [DataMember] public string hasOwnershipLink { get; set; }   // string
        [DataMember] public string professionID { get; set; }       // string
        /// <summary>
        /// Both company and person can be set at once. The nested person can itself hold
        /// occupations, so the depth depends only on how far the caller fills the tree.
        /// </summary>
        [DataMember] public MonBankCompany company { get; set; }
        [DataMember] public MonBankPerson person { get; set; }
        [DataMember] public string businessPartner { get; set; }        // string
        [DataMember] public string businessPartnerTypeID { get; set; }  // string
        [DataMember] public string equityPercentage { get; set; }       // string
    }
    /// <summary>
    /// Address with latitude and longitude held as strings, so the coordinate precision is whatever
    /// text the caller supplies.
    /// </summary>
    [DataContract]
    public class MonBankAddress
    {
        [DataMember] public string postalCode { get; set; }             // string
        [DataMember] public string countryID { get; set; }              // string
        [DataMember] public string level1AdminDivID { get; set; }       // string
        [DataMember] public string level2AdminDivID { get; set; }       // string
        [DataMember] public string line1 { get; set; }                  // string
        [DataMember] public string houseNumber { get; set; }            // string
        [DataMember] public string line2 { get; set; }                  // string
        [DataMember] public string neighborhood { get; set; }           // string
        [DataMember] public string latitude { get; set; }               // string
        [DataMember] public string longitude { get; set; }              // string
    }
    /// <summary>
    /// accounts and socialNetworks are single objects in this class, while MonBankPerson holds
    /// lists under the same keys. In JSON this class therefore writes an object under those keys,
    /// not an array.
    /// </summary>
    [DataContract]
    public class MonBankCompany
    {
        [DataMember] public string documentNumber { get; set; }             // string
        [DataMember] public string legalName { get; set; }                  // string
        [DataMember] public string tradeName { get; set; }                  // string
        [DataMember] public string email { get; set; }                      // string
        [DataMember] public string mobilePhoneNumber { get; set; }          // string
        [DataMember] public string incorporationDate { get; set; }          // 2023-01-13T11:06:14.874Z
        [DataMember] public string shareCapital { get; set; }               // string
        [DataMember] public string equity { get; set; }                     // string
        [DataMember] public string monthlyAverageRevenue { get; set; }      // string
        [DataMember] public string stateTaxNumber { get; set; }             // string
        [DataMember] public string cityTaxNumber { get; set; }              // string
        [DataMember] public string address { get; set; }                    // string
        [DataMember] public string companyHierarchyTypeID { get; set; }     // string
        [DataMember] public MonBankAccount accounts { get; set; }
        [DataMember] public MonBankSocialNetworks socialNetworks { get; set; }  
        [DataMember] public string employees { get; set; }                  // string
    }
    /// <summary>
    /// person and company are both nullable, and nothing here picks between them or requires either
    /// one.
    /// </summary>
    [DataContract]
    public class MonBankGuarantors
    {
        [DataMember] public MonBankPerson person { get; set; }
        [DataMember] public MonBankCompany company { get; set; }
        [DataMember] public string relationshipTypeID { get; set; }        // string
    }
    /// <summary>
    /// financed is a string, so it is serialized as quoted text rather than a JSON boolean. value
    /// is also a string.
    /// </summary>
    [DataContract]
    public class MonBankCollaterals
    {
        [DataMember] public string custodian { get; set; }                  // string
        [DataMember] public string documentNumber { get; set; }             // string
        [DataMember] public string value { get; set; }                      // string
        [DataMember] public string description { get; set; }                // string
        [DataMember] public string collateralTypeID { get; set; }           // string
        [DataMember] public string assetTypeID { get; set; }                // string
        [DataMember] public MonBankAddress address { get; set; }
        [DataMember] public string financed { get; set; }                   // boolean
        [DataMember] public List<string> collateralAttachmentIDs { get; set; }    // ARRAY string
    }
    /// <summary>
    /// One entry in the installments list. Nothing here checks that the list size matches
    /// installmentQuantity or that index values run in order.
    /// </summary>
    [DataContract]
    public class MonBankInstallments
    {
        [DataMember] public int index { get; set; }                 // 0
        [DataMember] public double interestRate { get; set; }       // 0
        [DataMember] public double baseIOFRate { get; set; }        // 0
        [DataMember] public double additionalIOFRate { get; set; }  // 0
        [DataMember] public double installmentFactor { get; set; }  // 0
        [DataMember] public double valueWithoutIOF { get; set; }    // 0
        [DataMember] public double amortization { get; set; }       // 0
        [DataMember] public double interest { get; set; }           // 0
        [DataMember] public double balance { get; set; }            // 0
        [DataMember] public double baseIOFValue { get; set; }       // 0
        [DataMember] public double additionalIOFValue { get; set; } // 0
        [DataMember] public double totalIOFValue { get; set; }      // 0
        [DataMember] public double valueWithIOF { get; set; }       // 0
        [DataMember] public string dueDate { get; set; }            // 2023-01-13T11:06:14.874Z
    }

    /// <summary>
    /// An id and code pair, collected by MonBankResponseGenerateContracts.documents.
    /// </summary>
    [DataContract]
    public class MonBankResponseDocuments
    {
        [DataMember] public string id { get; set; }         // string
        [DataMember] public string code { get; set; }       // string
    }
    #endregion Gerar Operacao

    #region Status
    /// <summary>
    /// API de retorno de operacao
    /// </summary>
    [DataContract]
    public class MonBankOperacaoResponse
    {
        /// <summary>
        /// Keys missing from the reply leave these properties null. Reply keys with no matching
        /// member are ignored by the data-contract serializers.
        /// </summary>
        [DataMember] public string id { get; set; }                 // string
        [DataMember] public string operationCode { get; set; }      // string
        [DataMember] public string customerID { get; set; }         // string
        [DataMember] public string code { get; set; }               // string
        [DataMember] public string message { get; set; }            // string
        /// <summary>
        /// Only the path customer.person.accounts is mapped from the reply, so any other person
        /// data in it is not read.
        /// </summary>
        [DataMember] public MonBankOperacaoResponseCustomer customer { get; set; }
    }

    [DataContract]
    public class MonBankOperacaoResponseCustomer
    {
        [DataMember] public MonBankOperacaoResponseCustomerPerson person { get; set; }
    }
    [DataContract]
    public class MonBankOperacaoResponseCustomerPerson
    {
        [DataMember] public List<MonBankAccount> accounts { get; set; }
    }
    #endregion Status

    #region Callback

    /// <summary>
    /// documents is null when the key is absent from the payload, so check it before iterating.
    /// </summary>
    [DataContract]
    public class MonBankResponseGenerateContracts
    {
        [DataMember] public List<MonBankResponseDocuments> documents { get; set; }
    }

    /// <summary>
    /// operationStatusID is an int here but a string in MonBankOperacaoRequest, so this class
    /// writes a JSON number where the request writes a quoted string.
    /// </summary>
    [DataContract]
    public class MonBankAtualizarStatus
    {
        [DataMember] public int operationStatusID { get; set; } // 0
    }
    #endregion Callback

    /// <summary>
    /// A simple code, message and details shape, all strings, left null when the matching key is
    /// absent.
    /// </summary>
    [DataContract]
    public class MonBankResponse
    {
        [DataMember] public string code { get; set; }
        [DataMember] public string message { get; set; }
        [DataMember] public string details { get; set; }
    }

    #endregion Mon Bank

    #region Neo Consig

    /// <summary>
    /// Endpoint de consulta de margem de crédito
    /// </summary>
    [DataContract]
    public class NeoConsigConsultaMargemRequest
    {
        /// <summary>
        /// codBanco and codConvenio are strings, so leading zeros survive.
        /// </summary>
        [DataMember] public string codBanco { get; set; }
        [DataMember] public string codConvenio { get; set; }
        /// <summary>
        /// cpf is a long, so leading zeros are lost. For example, the digits 01234567890 are stored
        /// as 1234567890 and sent as a JSON number without the zero, and any padding back to 11
        /// digits is up to the receiver.
        /// </summary>
        [DataMember] public long cpf { get; set; }
        [DataMember] public string matricula { get; set; }
    }

    /// <summary>
    /// Endpoint de consulta de margem de crédito
    /// </summary>
    [DataContract]
    public class NeoConsigConsultaMargemResponse
    {
        /// <summary>
        /// Repeats codBanco and codConvenio from the request. dadosConsulta stays null if the reply
        /// lacks it.
        /// </summary>
        [DataMember] public string codBanco { get; set; }
        [DataMember] public string codConvenio { get; set; }
        [DataMember] public NeoConsigConsultaMargemDadosConsulta dadosConsulta { get; set; }
    }

    #endregion Neo Consig
}
