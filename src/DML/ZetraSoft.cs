using System;
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    /// <summary>
    /// Only the outer class carries DataContract; the nested request classes have none, so each
    /// serializes by its own public properties under the serializer's default rules.
    /// </summary>
    [DataContract]
    public class ZetraSoft
    {
        /// <summary>
        /// Request to reserve margin for a new sale. It carries both the platform login (Usuario,
        /// Senha) and the employee's own password (SenhaServidor), so instances hold credentials
        /// and should not be logged whole.
        /// </summary>
        public class ReservarMargemZetraRequest
        {
            /// <summary>
            /// Número da proposta
            /// </summary>
            public Int32 NumeroProposta { get; set; }

            /// <summary>
            /// Endereço do cliente.
            /// </summary>
            public String Cliente { get; set; }

            /// <summary>
            /// Número do convenio
            /// </summary>
            public String Convenio { get; set; }

            /// <summary>
            /// Usuário de acesso a plataforma web service (obtido de Acesso LDAP)
            /// </summary>
            public String Usuario { get; set; }

            /// <summary>
            /// Senha de acesso a plataforma web service (obtida de Acesso LDAP)
            /// </summary>
            public String Senha { get; set; }

            /// <summary>
            /// Matrícula do servidor a consultar na plataforma ZETRA
            /// </summary>
            public String Matricula { get; set; }

            /// <summary>
            /// Senha do servidor na plataforma web service
            /// </summary>
            public String SenhaServidor { get; set; }

            /// <summary>
            /// CPF do servidor
            /// </summary>
            public String CPF { get; set; }

            /// <summary>
            /// Valor Parcela solicitado
            /// </summary>
            public Double ValorParcela { get; set; }

            /// <summary>
            /// Valor liberado do empréstimo caso queria obter a quantidade de parcelas referente ao valor liberado
            /// </summary>
            public Double ValorLiberado { get; set; }

            /// <summary>
            /// Prazo Financiado
            /// </summary>
            public Int32 Prazo { get; set; }

            /// <summary>
            /// Carência, Ver parâmetro <b>NIM_INC_PRESTACAO</b>
            /// </summary>
            public Int32 Carencia { get; set; }

            /// <summary>
            /// Service code at the platform; ReservarMargem and ConsultarMargem both carry it next
            /// to CodigoVerba, and it has no description here.
            /// </summary>
            public String CodigoServico { get; set; }

            /// <summary>
            /// Verba da simulação, código dado por convênio
            /// </summary>
            public String CodigoVerba { get; set; }

            /// <summary>
            /// Código identificador da venda
            /// </summary>
            public String AdeIdentificador { get; set; }
        }

        /// <summary>
        /// Margin check, a subset of the reservation fields: no term, grace period, released amount
        /// or sale identifier, since nothing is reserved.
        /// </summary>
        public class ConsultarMargemZetraRequest
        {
            /// <summary>
            /// Número da proposta
            /// </summary>
            public Int32 NumeroProposta { get; set; }

            /// <summary>
            /// Endereço do cliente.
            /// </summary>
            public String Cliente { get; set; }

            /// <summary>
            /// Número do convenio
            /// </summary>
            public String Convenio { get; set; }

            /// <summary>
            /// Usuário de acesso a plataforma web service (obtido de Acesso LDAP)
            /// </summary>
            public String Usuario { get; set; }

            /// <summary>
            /// Senha de acesso a plataforma web service (obtida de Acesso LDAP)
            /// </summary>
            public String Senha { get; set; }

            /// <summary>
            /// Matrícula do servidor a consultar na plataforma ZETRA
            /// </summary>
            public String Matricula { get; set; }

            /// <summary>
            /// Senha do servidor na plataforma web service
            /// </summary>
            public String SenhaServidor { get; set; }

            /// <summary>
            /// CPF do servidor
            /// </summary>
            public String CPF { get; set; }

            /// <summary>
            /// Valor Parcela solicitado
            /// </summary>
            public Double ValorParcela { get; set; }

            /// <summary>
            /// Sent along with CodigoVerba; when CPF is filled and CodigoVerba is blank the check
            /// is not split by Verba.
            /// </summary>
            public String CodigoServico { get; set; }

            /// <summary>
            /// Caso o CPF do Servidor seja preenchido e a Verba em branco a consulta é realizada sem discriminar a Verba.
            /// </summary>
            public String CodigoVerba { get; set; }

        }

        /// <summary>
        /// Changes a deduction already reserved. AdeNumero comes back from the reservation, so this
        /// request is only valid after ReservarMargem has succeeded for the proposal.
        /// </summary>
        public class AlterarConsignacaoZetraRequest
        {
            /// <summary>
            /// Número da proposta
            /// </summary>
            public Int32 NumeroProposta { get; set; }

            /// <summary>
            /// Endereço do cliente.
            /// </summary>
            public String Cliente { get; set; }

            /// <summary>
            /// Número do convenio
            /// </summary>
            public String Convenio { get; set; }

            /// <summary>
            /// Usuário de acesso a plataforma web service (obtido de Acesso LDAP)
            /// </summary>
            public String Usuario { get; set; }

            /// <summary>
            /// Senha de acesso a plataforma web service (obtida de Acesso LDAP)
            /// </summary>
            public String Senha { get; set; }

            /// <summary>
            /// Número da consignação do zetra gerado na reserva de margem e retornado na proposta
            /// </summary>
            public String AdeNumero { get; set; }

            /// <summary>
            /// Código identificador da venda
            /// </summary>
            public String AdeIdentificador { get; set; }

            /// <summary>
            /// Identificador novo a ser gravado na reserva em caso de alteração da venda
            /// </summary>
            public String NovoAdeIdentificador { get; set; }

            /// <summary>
            /// Valor Parcela solicitado
            /// </summary>
            public Double ValorParcela { get; set; }

            /// <summary>
            /// Valor liberado do empréstimo caso queria obter a quantidade de parcelas referente ao valor liberado
            /// </summary>
            public Double ValorLiberado { get; set; }

            /// <summary>
            /// Prazo Financiado
            /// </summary>
            public Int32 Prazo { get; set; }

            /// <summary>
            /// Carência, Ver parâmetro <b>NIM_INC_PRESTACAO</b>
            /// </summary>
            public Int32 Carencia { get; set; }

            /// <summary>
            /// Senha do servidor na plataforma web service
            /// </summary>
            public String SenhaServidor { get; set; }

            /// <summary>
            /// Código do motivo de operação cadastrado ZETRA
            /// </summary>
            public String CodigoMotivoOperacao { get; set; }

            /// <summary>
            /// Observação do motivo de operação cadastrado ZETRA
            /// </summary>
            public String ObsMotivoOperacao { get; set; }

            /// <summary>
            /// Caso a externalização esteja habilitada para o convênio/estabelecimento esse atributo deve ser informado true, para um novo ade_identificador ser gerado, caso habilitado e informado false, será alterado o próprio ade_identificador
            /// </summary>
            public Boolean Reserva { get; set; }
        }

        /// <summary>
        /// One shape serves both settling and cancelling; the operation chosen by the caller
        /// decides which, and the reason fields record why.
        /// </summary>
        public class LiquidarCancelarConsignacaoZetraRequest
        {
            /// <summary>
            /// Número da proposta
            /// </summary>
            public Int32 NumeroProposta { get; set; }

            /// <summary>
            /// Endereço do cliente.
            /// </summary>
            public String Cliente { get; set; }

            /// <summary>
            /// Número do convenio
            /// </summary>
            public String Convenio { get; set; }

            /// <summary>
            /// Usuário de acesso a plataforma web service (obtido de Acesso LDAP)
            /// </summary>
            public String Usuario { get; set; }

            /// <summary>
            /// Senha de acesso a plataforma web service (obtida de Acesso LDAP)
            /// </summary>
            public String Senha { get; set; }

            /// <summary>
            /// Número da consignação do zetra gerado na reserva de margem e retornado na proposta
            /// </summary>
            public String AdeNumero { get; set; }

            /// <summary>
            /// Código identificador da venda
            /// </summary>
            public String AdeIdentificador { get; set; }

            /// <summary>
            /// Código do motivo de operação cadastrado ZETRA
            /// </summary>
            public String CodigoMotivoOperacao { get; set; }

            /// <summary>
            /// Observação do motivo de operação cadastrado ZETRA
            /// </summary>
            public String ObsMotivoOperacao { get; set; }
        }

        /// <summary>
        /// Lookup of a deduction. It has no SenhaServidor, so it depends only on the platform
        /// login, and it can search by Matricula/CPF or by AdeNumero/AdeIdentificador.
        /// </summary>
        public class BuscarConsignacaoZetraRequest
        {
            /// <summary>
            /// Número da proposta
            /// </summary>
            public Int32 NumeroProposta { get; set; }

            /// <summary>
            /// Endereço do cliente.
            /// </summary>
            public String Cliente { get; set; }

            /// <summary>
            /// Número do convenio
            /// </summary>
            public String Convenio { get; set; }

            /// <summary>
            /// Usuário de acesso a plataforma web service (obtido de Acesso LDAP)
            /// </summary>
            public String Usuario { get; set; }

            /// <summary>
            /// Senha de acesso a plataforma web service (obtida de Acesso LDAP)
            /// </summary>
            public String Senha { get; set; }

            /// <summary>
            /// Matrícula do servidor a consultar na plataforma ZETRA
            /// </summary>
            public String Matricula { get; set; }

            /// <summary>
            /// CPF do servidor
            /// </summary>
            public String CPF { get; set; }

            /// <summary>
            /// Número da consignação do zetra gerado na reserva de margem e retornado na proposta
            /// </summary>
            public String AdeNumero { get; set; }

            /// <summary>
            /// Código identificador da venda
            /// </summary>
            public String AdeIdentificador { get; set; }
        }
    }
}
