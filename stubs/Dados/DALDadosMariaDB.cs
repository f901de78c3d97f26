// Stand-in for the maker's TELVOVIO.Dados library: the data access on MariaDB through MySqlConnector (written from this project's callers).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using MySqlConnector;

namespace TELVOVIO.Dados
{
    /// <summary>
    /// Executa procedimentos armazenados no MariaDB.
    /// Chamadas por posição: a lista de parâmetros do procedimento é lida do servidor
    /// (information_schema.PARAMETERS) e o array, um valor por parâmetro, é ligado na ordem dela;
    /// valores OUT/INOUT voltam para o array. Um último parâmetro "OUT RETURN_VALUE INT" faz o
    /// papel do valor de retorno: não ocupa posição no array e é o que ExecuteCmd retorna (0
    /// quando não existe).
    /// </summary>
    internal class DALDadosMariaDB : IDALDados, IDadosParaLogin
    {
        /// <summary>
        /// Nome do parâmetro que faz o papel do valor de retorno do procedimento.
        /// </summary>
        internal const string NOME_RETORNO = "RETURN_VALUE";

        #region => Campos

        private readonly string fStringConexao;
        private MySqlConnection fConexaoTransacao;
        private MySqlTransaction fTransacao;

        /// <summary>
        /// Parâmetros lidos do servidor, por string de conexão e procedimento.
        /// </summary>
        private static readonly ConcurrentDictionary<string, ParametroProcedimento[]> fCacheParametros =
            new ConcurrentDictionary<string, ParametroProcedimento[]>();

        #endregion

        #region => Construtor

        internal DALDadosMariaDB(string pStringConexao)
        {
            MySqlConnectionStringBuilder lBuilder = new MySqlConnectionStringBuilder(pStringConexao);
            // Datas zeradas do banco chegam como DateTime.MinValue em vez de erro.
            lBuilder.ConvertZeroDateTime = true;
            fStringConexao = lBuilder.ConnectionString;
        }

        #endregion

        #region => IDadosParaLogin

        public string StringConexao()
        {
            return fStringConexao;
        }

        #endregion

        #region => IDALDados: chamadas por posição

        public int ExecuteCmd(string pProc, ref object[] pParams)
        {
            int lRetorno;
            Executar(pProc, ref pParams, false, out lRetorno);
            return lRetorno;
        }

        public DataSet GetDataSet(string pProc, ref object[] pParams)
        {
            int lRetorno;
            return Executar(pProc, ref pParams, true, out lRetorno);
        }

        private DataSet Executar(string pProc, ref object[] pParams, bool pComResultado, out int pRetorno)
        {
            object[] lValores = pParams ?? new object[0];
            pRetorno = 0;

            MySqlConnection lConexao = AbrirConexao();
            try
            {
                ParametroProcedimento[] lDefinicao = ObterParametros(lConexao, pProc);

                int lQtdPosicoes = lDefinicao.Length;
                bool lTemRetorno = lQtdPosicoes > 0 && lDefinicao[lQtdPosicoes - 1].EhRetorno;
                if (lTemRetorno)
                    lQtdPosicoes--;

                if (lValores.Length != lQtdPosicoes)
                    throw new ArgumentException(String.Format(
                        "O procedimento {0} tem {1} parâmetro(s), mas foram passados {2} valores.",
                        pProc, lQtdPosicoes, lValores.Length), "pParams");

                using (MySqlCommand lCmd = CriarComando(lConexao, pProc))
                {
                    MySqlParameter[] lLigados = new MySqlParameter[lDefinicao.Length];
                    for (int i = 0; i < lDefinicao.Length; i++)
                    {
                        ParametroProcedimento lDef = lDefinicao[i];
                        MySqlParameter lPar = new MySqlParameter();
                        lPar.ParameterName = lDef.Nome;
                        lPar.Direction = lDef.Direcao;
                        if (lDef.Direcao != ParameterDirection.Output)
                            lPar.Value = ConverterValor(lValores[i]);
                        lCmd.Parameters.Add(lPar);
                        lLigados[i] = lPar;
                    }

                    DataSet lDs = Preencher(lCmd, pComResultado);

                    for (int i = 0; i < lQtdPosicoes; i++)
                    {
                        if (lDefinicao[i].Direcao != ParameterDirection.Input)
                            lValores[i] = lLigados[i].Value ?? DBNull.Value;
                    }

                    if (lTemRetorno)
                    {
                        object lValorRetorno = lLigados[lDefinicao.Length - 1].Value;
                        pRetorno = lValorRetorno == null || lValorRetorno == DBNull.Value ? 0 : Convert.ToInt32(lValorRetorno);
                    }

                    pParams = lValores;
                    return lDs;
                }
            }
            finally
            {
                FecharConexao(lConexao);
            }
        }

        #endregion

        #region => IDALDados: chamadas por nome

        public void ExecuteCmdSemValidacao(string pProc, string[] pNomes, ref object[] pValores, DbType[] pTipos, ParameterDirection[] pDirecoes)
        {
            ExecutarPorNome(pProc, pNomes, ref pValores, pTipos, pDirecoes, false);
        }

        public DataSet GetDataSetSemValidacao(string pProc, string[] pNomes, ref object[] pValores, DbType[] pTipos, ParameterDirection[] pDirecoes)
        {
            return ExecutarPorNome(pProc, pNomes, ref pValores, pTipos, pDirecoes, true);
        }

        private DataSet ExecutarPorNome(string pProc, string[] pNomes, ref object[] pValores, DbType[] pTipos, ParameterDirection[] pDirecoes, bool pComResultado)
        {
            string[] lNomes = pNomes ?? new string[0];
            object[] lValores = pValores ?? new object[lNomes.Length];

            if (lValores.Length != lNomes.Length
                || (pTipos != null && pTipos.Length != lNomes.Length)
                || (pDirecoes != null && pDirecoes.Length != lNomes.Length))
                throw new ArgumentException("Os arrays de nomes, valores, tipos e direções do procedimento " + pProc + " têm tamanhos diferentes.");

            MySqlConnection lConexao = AbrirConexao();
            try
            {
                using (MySqlCommand lCmd = CriarComando(lConexao, pProc))
                {
                    MySqlParameter[] lLigados = new MySqlParameter[lNomes.Length];
                    for (int i = 0; i < lNomes.Length; i++)
                    {
                        MySqlParameter lPar = new MySqlParameter();
                        lPar.ParameterName = (lNomes[i] ?? String.Empty).TrimStart('@');
                        if (pTipos != null)
                            lPar.DbType = pTipos[i];
                        lPar.Direction = pDirecoes != null ? pDirecoes[i] : ParameterDirection.Input;
                        if (lPar.Direction != ParameterDirection.Output && lPar.Direction != ParameterDirection.ReturnValue)
                            lPar.Value = ConverterValor(lValores[i]);
                        lCmd.Parameters.Add(lPar);
                        lLigados[i] = lPar;
                    }

                    DataSet lDs = Preencher(lCmd, pComResultado);

                    for (int i = 0; i < lNomes.Length; i++)
                    {
                        if (lLigados[i].Direction != ParameterDirection.Input)
                            lValores[i] = lLigados[i].Value ?? DBNull.Value;
                    }

                    pValores = lValores;
                    return lDs;
                }
            }
            finally
            {
                FecharConexao(lConexao);
            }
        }

        #endregion

        #region => IDALDados: transação

        public void BeginTrans()
        {
            if (fTransacao != null)
                throw new InvalidOperationException("Já existe uma transação aberta neste acesso a dados.");

            MySqlConnection lConexao = new MySqlConnection(fStringConexao);
            lConexao.Open();
            try
            {
                fTransacao = lConexao.BeginTransaction();
                fConexaoTransacao = lConexao;
            }
            catch
            {
                lConexao.Dispose();
                throw;
            }
        }

        public void Commit()
        {
            if (fTransacao == null)
                throw new InvalidOperationException("Não há transação aberta para confirmar.");

            try
            {
                fTransacao.Commit();
            }
            finally
            {
                EncerrarTransacao();
            }
        }

        public void Rollback()
        {
            // Sem transação aberta não há o que desfazer.
            if (fTransacao == null)
                return;

            try
            {
                fTransacao.Rollback();
            }
            finally
            {
                EncerrarTransacao();
            }
        }

        private void EncerrarTransacao()
        {
            fTransacao.Dispose();
            fConexaoTransacao.Dispose();
            fTransacao = null;
            fConexaoTransacao = null;
        }

        #endregion

        #region => Apoio

        /// <summary>
        /// A conexão da transação aberta, ou uma conexão nova (do pool) para a chamada.
        /// </summary>
        private MySqlConnection AbrirConexao()
        {
            if (fConexaoTransacao != null)
                return fConexaoTransacao;

            MySqlConnection lConexao = new MySqlConnection(fStringConexao);
            lConexao.Open();
            return lConexao;
        }

        private void FecharConexao(MySqlConnection pConexao)
        {
            if (pConexao != fConexaoTransacao)
                pConexao.Dispose();
        }

        private MySqlCommand CriarComando(MySqlConnection pConexao, string pProc)
        {
            MySqlCommand lCmd = new MySqlCommand(pProc, pConexao);
            lCmd.CommandType = CommandType.StoredProcedure;
            lCmd.Transaction = pConexao == fConexaoTransacao ? fTransacao : null;
            return lCmd;
        }

        /// <summary>
        /// Executa o comando; cada conjunto de resultados vira uma tabela (Table, Table1, ...).
        /// </summary>
        private static DataSet Preencher(MySqlCommand pCmd, bool pComResultado)
        {
            DataSet lDs = new DataSet();
            if (pComResultado)
            {
                using (MySqlDataAdapter lAdapter = new MySqlDataAdapter(pCmd))
                {
                    lAdapter.Fill(lDs);
                }
            }
            else
            {
                pCmd.ExecuteNonQuery();
            }
            return lDs;
        }

        private static object ConverterValor(object pValor)
        {
            if (pValor == null)
                return DBNull.Value;
            if (pValor is bool)
                return (bool)pValor ? 1 : 0;
            return pValor;
        }

        /// <summary>
        /// Lê do servidor (uma vez por string de conexão) os parâmetros do procedimento, em ordem.
        /// </summary>
        private ParametroProcedimento[] ObterParametros(MySqlConnection pConexao, string pProc)
        {
            string lChave = fStringConexao + "\n" + pProc.ToUpperInvariant();
            ParametroProcedimento[] lParametros;
            if (fCacheParametros.TryGetValue(lChave, out lParametros))
                return lParametros;

            using (MySqlCommand lCmd = pConexao.CreateCommand())
            {
                lCmd.Transaction = pConexao == fConexaoTransacao ? fTransacao : null;
                lCmd.CommandText =
                    "SELECT COUNT(*) FROM information_schema.ROUTINES " +
                    "WHERE ROUTINE_SCHEMA = DATABASE() AND ROUTINE_NAME = @nome AND ROUTINE_TYPE = 'PROCEDURE'";
                lCmd.Parameters.AddWithValue("@nome", pProc);
                if (Convert.ToInt32(lCmd.ExecuteScalar()) == 0)
                    throw new InvalidOperationException("O procedimento " + pProc + " não existe no banco.");

                lCmd.CommandText =
                    "SELECT PARAMETER_NAME, PARAMETER_MODE FROM information_schema.PARAMETERS " +
                    "WHERE SPECIFIC_SCHEMA = DATABASE() AND SPECIFIC_NAME = @nome " +
                    "AND ROUTINE_TYPE = 'PROCEDURE' AND ORDINAL_POSITION > 0 ORDER BY ORDINAL_POSITION";

                List<ParametroProcedimento> lLista = new List<ParametroProcedimento>();
                using (MySqlDataReader lDr = lCmd.ExecuteReader())
                {
                    while (lDr.Read())
                    {
                        string lModo = Convert.ToString(lDr["PARAMETER_MODE"]).ToUpperInvariant();
                        ParametroProcedimento lPar = new ParametroProcedimento();
                        lPar.Nome = Convert.ToString(lDr["PARAMETER_NAME"]);
                        lPar.Direcao = lModo == "OUT" ? ParameterDirection.Output
                                     : lModo == "INOUT" ? ParameterDirection.InputOutput
                                     : ParameterDirection.Input;
                        lLista.Add(lPar);
                    }
                }

                if (lLista.Count > 0)
                {
                    ParametroProcedimento lUltimo = lLista[lLista.Count - 1];
                    lUltimo.EhRetorno = lUltimo.Direcao == ParameterDirection.Output
                        && String.Equals(lUltimo.Nome, NOME_RETORNO, StringComparison.OrdinalIgnoreCase);
                }

                lParametros = lLista.ToArray();
            }

            fCacheParametros[lChave] = lParametros;
            return lParametros;
        }

        #endregion

        /// <summary>
        /// Um parâmetro do procedimento como o servidor o declara.
        /// </summary>
        private class ParametroProcedimento
        {
            internal string Nome;
            internal ParameterDirection Direcao;
            internal bool EhRetorno;
        }
    }
}
