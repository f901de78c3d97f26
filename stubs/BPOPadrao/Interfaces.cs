// Stand-in for the maker's TELVOVIO.BPOPadrao library: the shared interfaces (written from this project's callers).
using System;
using System.Data;

namespace TELVOVIO.BPOPadrao.Interfaces
{
    /// <summary>
    /// Classes que entregam os seus registros para exportação em CSV.
    /// </summary>
    public interface IExtrairDadosCSV
    {
        /// <summary>
        /// Registros a exportar, vistos pelo usuário informado.
        /// </summary>
        DataSet GetDataSetToCSV(string pLoginUsuario);
    }

    /// <summary>
    /// Serviço de log das chamadas de API (BoLogAPI). Nenhum membro é chamado pela interface
    /// neste projeto.
    /// </summary>
    public interface ILogApiService
    {
    }

    /// <summary>
    /// Marca uma classe para registro na injeção de dependência com uma instância por uso.
    /// </summary>
    public interface ITransient
    {
    }

    /// <summary>
    /// Registro de log de um webhook, como devolvido por BoLogAPI.ConsultarLogWebHookIDRequisicao.
    /// </summary>
    public interface ILogWebHookModel
    {
        int IDRequisicao { get; }

        int NumeroProposta { get; }

        string EndPoint { get; }

        DateTime DataRequisicao { get; }

        string Body { get; }
    }

    /// <summary>
    /// Regra de log de um endpoint: o nível de log aplicado a ele.
    /// </summary>
    public interface IRegraLogApi
    {
        string Endpoint { get; }

        int Nivel { get; }
    }

    /// <summary>
    /// Endereço. Nenhum membro é lido pela interface neste projeto.
    /// </summary>
    public interface IEnderecoModel
    {
    }
}

namespace TELVOVIO.BPOPadrao.Log
{
    using TELVOVIO.BPOPadrao.Interfaces;

    /// <summary>
    /// Regra de log de um endpoint, gravada na tabela de parâmetros de log.
    /// </summary>
    [Serializable]
    public class RegraLogApi : IRegraLogApi
    {
        /// <summary>
        /// Endpoint a que a regra se aplica.
        /// </summary>
        public string Endpoint { get; set; }

        /// <summary>
        /// Nível de log do endpoint.
        /// </summary>
        public int Nivel { get; set; }
    }
}
