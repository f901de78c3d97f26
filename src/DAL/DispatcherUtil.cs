/*
 * Reads the profession list for one occupation nature from a stored procedure and maps each row to
 * a Profissao.
 */
using System;
using System.Data;

using TELVOVIO.Util;
using TELVOVIO.Dados;
using TELVOVIO.Clientes.Fachada;

using TELVOVIO.BPOCartao.DML;
using TELVOVIO.BPOCartao.DAL.Factory;
using static TELVOVIO.BPOCartao.DML.TiposCartao;

namespace TELVOVIO.BPOCartao.DAL
{
    internal class DispatcherUtil : DispatcherBaseJD, IDispatcherUtil
    {
        private const string PROC_PROFISSOES_LISTA = "JD_SP_PROFISSOES_LISTA";
        private const string PROC_MOTIVOS_RECUSA = "JD_SP_MOTIVOS_RECUSA";

        public Profissoes ObterListaDeProfissao(NaturezaOcupacao pNaturezaOcupacao)
        {
            // The enum is turned into the procedure's code by ConverterNaturezaOcupacao before it
            // is sent.
            object[] p = { ConverterNaturezaOcupacao(pNaturezaOcupacao) };
            DataSet dsProf = AcessoTabelasJD.ObterRegistros(PROC_PROFISSOES_LISTA, ref p);
            Profissoes lProfissoes = new Profissoes();

            // A null DataSet or one with no tables gives an empty Profissoes rather than null. A
            // DBNull in PFCODPROF would make Convert.ToInt32 throw.
            if (dsProf != null && dsProf.Tables.Count > 0)
            {
                foreach (DataRow dr in dsProf.Tables[0].Rows)
                {
                    lProfissoes.Add(new Profissao
                    {
                        CodigoProfissao = Convert.ToInt32(dr["PFCODPROF"]),
                        DescricaoProfissao = Convert.ToString(dr["PFDESCRICAO"])
                    });
                }
            }

            return lProfissoes;
        }
    }
}
