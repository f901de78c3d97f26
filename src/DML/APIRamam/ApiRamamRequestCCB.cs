/*
 * Defines the data-contract shape of a CCB request. ApiRamamDadosCCB is the root and holds one
 * Operacao, one Cliente with its Endereco, one Empregador and a list of Arquivo entries. Every
 * member carries [DataMember] without a Name. A data-contract serializer therefore uses the
 * property names as written, lowercase with underscores, as the wire names.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML.APIRamam
{
    [DataContract]
    public class ApiRamamDadosCCB
    {
        [DataMember]
        public Operacao operacao { get; set; }

        [DataMember]
        public Cliente cliente { get; set; }

        [DataMember]
        public Empregador empregador { get; set; }

        /// <summary>
        /// The list stays null unless a caller sets it, and a null list is serialized as null
        /// rather than as an empty array.
        /// </summary>
        [DataMember]
        public List<Arquivo> arquivos { get; set; }
    }

    [DataContract]
    public class Arquivo
    {
        [DataMember]
        public string tipo { get; set; }
        [DataMember]
        public string data { get; set; }
    }

    [DataContract]
    public class Cliente
    {
        [DataMember]
        public string id { get; set; }

        [DataMember]
        public string cpf { get; set; }

        [DataMember]
        public string nome { get; set; }

        /// <summary>
        /// The DateTime fields are not nullable. A date left unset is serialized as
        /// DateTime.MinValue rather than being omitted.
        /// </summary>
        [DataMember]
        public DateTime data_nascimento { get; set; }

        [DataMember]
        public string rg { get; set; }

        [DataMember]
        public DateTime data_emissao_rg { get; set; }

        [DataMember]
        public string orgao_expeditor { get; set; }

        [DataMember]
        public string cargo { get; set; }

        [DataMember]
        public double remuneracao_mes { get; set; }

        [DataMember]
        public Endereco endereco { get; set; }
    }

    [DataContract]
    public class Endereco
    {
        [DataMember]
        public string logradouro { get; set; }
        
        [DataMember]
        public string numero { get; set; }
        
        [DataMember]
        public string complemento { get; set; }
        
        [DataMember]
        public string bairro { get; set; }
        
        [DataMember]
        public string cidade { get; set; }

        [DataMember]
        public string uf { get; set; }
        
        [DataMember]
        public string cep { get; set; }
    }

    [DataContract]
    public class Empregador
    {
        [DataMember]
        public string cnpj { get; set; }

        [DataMember]
        public string nome { get; set; }
    }

    [DataContract]
    public class Operacao
    {
        [DataMember]
        public string numero_operacao { get; set; }

        [DataMember]
        public string id { get; set; }

        /// <summary>
        /// The operation date and both due dates are non-nullable DateTime values, so all three
        /// always appear in the serialized output.
        /// </summary>
        [DataMember]
        public DateTime data_operacao { get; set; }

        [DataMember]
        public double valor_financiado { get; set; }

        [DataMember]
        public double valor_liquido_cliente { get; set; }

        [DataMember]
        public double quantidade_parcelas { get; set; }

        [DataMember]
        public double valor_parcela { get; set; }

        [DataMember]
        public DateTime data_primeiro_vencimento { get; set; }

        [DataMember]
        public DateTime data_ultimo_vencimento { get; set; }
    }
}
