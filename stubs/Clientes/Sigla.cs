// Stand-in for the maker's TELVOVIO.Clientes library: the installation's client and system name (written from this project's callers).
using System;

namespace TELVOVIO.Clientes
{
    /// <summary>
    /// Cliente da instalação e nome do sistema, lidos das configurações (variáveis de ambiente)
    /// a cada leitura:
    /// TELVOVIO_CLIENTE = nome de um membro de Clientes (por exemplo "Futura"); vazio dá BPO.
    /// TELVOVIO_SISTEMA = nome do sistema mostrado nos textos; vazio dá "BPOCartao".
    /// </summary>
    public static class Sigla
    {
        /// <summary>
        /// Variável de ambiente com o cliente da instalação.
        /// </summary>
        private const string VariavelCliente = "TELVOVIO_CLIENTE";

        /// <summary>
        /// Variável de ambiente com o nome do sistema.
        /// </summary>
        private const string VariavelSistema = "TELVOVIO_SISTEMA";

        /// <summary>
        /// Clientes cujas regras diferem no código (tipos de proposta oferecidos, cálculo).
        /// BPO é a instalação padrão.
        /// </summary>
        public enum Clientes
        {
            BPO = 0,
            Futura = 1,
            GalvaTia = 2,
            GalvaTia_BPO = 3,
            LorraVo = 4,
            Meltatec = 5,
            RenleLio = 6,
            TorbeMex = 7
        }

        /// <summary>
        /// Cliente da instalação (TELVOVIO_CLIENTE, sem diferença entre maiúsculas e minúsculas).
        /// Sem a variável dá BPO; um nome que não é membro de Clientes lança
        /// InvalidOperationException, para que um erro de configuração não passe por outro cliente.
        /// </summary>
        public static Clientes Cliente
        {
            get
            {
                string valor = Environment.GetEnvironmentVariable(VariavelCliente);
                if (string.IsNullOrWhiteSpace(valor))
                    return Clientes.BPO;

                Clientes cliente;
                if (Enum.TryParse(valor.Trim(), true, out cliente) && Enum.IsDefined(typeof(Clientes), cliente))
                    return cliente;

                throw new InvalidOperationException(string.Format("{0}='{1}' não é um cliente conhecido. Use um destes: {2}.",
                    VariavelCliente, valor, string.Join(", ", Enum.GetNames(typeof(Clientes)))));
            }
        }

        /// <summary>
        /// Nome do sistema (TELVOVIO_SISTEMA), usado no lugar de "{0}" nas descrições dos
        /// processos da esteira. Sem a variável dá "BPOCartao".
        /// </summary>
        public static string NomeSistema
        {
            get
            {
                string valor = Environment.GetEnvironmentVariable(VariavelSistema);
                return string.IsNullOrWhiteSpace(valor) ? "BPOCartao" : valor.Trim();
            }
        }
    }
}

namespace TELVOVIO.Clientes.Fachada
{
    /// <summary>
    /// O namespace é importado pelo projeto sem que nada dele seja usado.
    /// </summary>
    internal static class EspacoDeNomes
    {
    }
}
