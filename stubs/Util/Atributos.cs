// Stand-in for the maker's TELVOVIO.Util library (TELVOVIO.Util.Atributos): attributes placed on enum members (written from this project's callers).
using System;

namespace TELVOVIO.Util.Atributos
{
    /// <summary>
    /// Liga um membro de enum a uma rotina de acesso: o código da rotina e as páginas que ela
    /// libera. Um membro pode levar mais de uma.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class RotaRotinaAttribute : Attribute
    {
        /// <summary>
        /// Código da rotina, por exemplo "PRCADEMPR".
        /// </summary>
        public string CodigoRotina { get; }

        /// <summary>
        /// Caminhos das páginas liberadas pela rotina, por exemplo "~/Pages/Empregador/ICEmpregadorConsulta".
        /// </summary>
        public string[] Rotas { get; }

        public RotaRotinaAttribute(string pCodigoRotina, params string[] pRotas)
        {
            CodigoRotina = pCodigoRotina;
            Rotas = pRotas ?? new string[0];
        }
    }

    /// <summary>
    /// Marca os processos da esteira cujo retorno de fluxo pode ser alterado.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class PermiteAlterarRetornoDeFluxoAttribute : Attribute
    {
    }

    /// <summary>
    /// Marca os processos da esteira cujo processamento em lote pode ser alterado.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class PermiteAlterarProcessamentoEmLoteAttribute : Attribute
    {
    }
}
