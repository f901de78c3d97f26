/*
 * Runs the stored procedures that manage consultation plans: creating and changing plans, adding
 * and removing their detail lines, linking plans to promoters, listing plans, and checking a
 * promoter's plan and remaining balance. Each method packs its arguments into an object array in
 * the procedure's parameter order and passes it by ref to AcessoTabelasJD. Commands go through
 * ExecutarRequisicao, and queries go through ObterRegistros and map the rows of the first table
 * into DML collections. Output values come back in trailing placeholder slots of the same array,
 * which is why some arrays end in 0 or string.Empty and why results are read from the end.
 */
namespace TELVOVIO.BPOCartao.DAL {
    using TELVOVIO.BPOBack.DML;
    using TELVOVIO.BPOCartao.DML;
    using TELVOVIO.Dados;
    using System;
    using System.Data;

    /// <summary>
    /// Stateless dispatcher exposed through IDispatcherPlanoConsulta. Argument order in each array
    /// must match the parameter order of its procedure, because values are bound by position.
    /// </summary>
    internal class DispatcherPlanoConsulta : DispatcherBaseJD, IDispatcherPlanoConsulta {
        #region Procedures
        private const string PROC_PLANOCONSULTA_LISTA = "JD_SP_PLANOCONSULTA_LISTA";
        private const string PROC_PLANOCONSULTA_DETALHES_CONSULTA = "JD_SP_PLANOCONSULTA_DETALHES_CONSULTA";
        private const string PROC_PLANOCONSULTA_INCLUIR = "JD_SP_PLANOCONSULTA_INCLUIR";
        private const string PROC_PLANOCONSULTA_ALTERAR = "JD_SP_PLANOCONSULTA_ALTERAR";
        private const string PROC_PLANOCONSULTA_DETALHE_INCLUIR = "JD_SP_PLANOCONSULTA_DETALHES_INCLUIR";
        private const string PROC_PLANOCONSULTA_DETALHE_EXCLUIR = "JD_SP_PLANOCONSULTA_DETALHES_EXCLUIR";
        private const string PROC_PLANOCONSULTA_PROMOTORA_ALTERAR = "JD_SP_PLANOCONSULTA_PROMOTORA_ALTERAR";
        private const string PROC_PLANOCONSULTA_PROMOTORA_EXCLUIR = "JD_SP_PLANOCONSULTA_PROMOTORA_EXCLUIR";
        private const string PROC_PLANOCONSULTA_PROMOTORA_LISTA = "JD_SP_PLANOCONSULTA_PROMOTORA_LISTA";
        private const string PROC_PLANOCONSULTA_VALIDAR = "JD_SP_PLANOCONSULTA_VALIDAR";
        private const string PROC_PLANOCONSULTA_SALDO = "JD_SP_PLANOCONSULTA_SALDO";
        #endregion

        #region Métodos

        /// <summary>
        /// The trailing 0 is a placeholder for the procedure's output value. After the call, that
        /// last slot is converted to Int32 and returned.
        /// </summary>
        public Int32 IncluirPlanoConsulta(String pNomePlano, String pTipoPlano) {
            object[] objRequerido = new object[] { pNomePlano, pTipoPlano, 0 }; //1 à X, posiciona do último parâmetro
            AcessoTabelasJD.ExecutarRequisicao(PROC_PLANOCONSULTA_INCLUIR, ref objRequerido);
            
            return Convert.ToInt32(objRequerido[objRequerido.Length - 1]);
        }

        /// <summary>
        /// Same output-slot pattern as IncluirPlanoConsulta. The array has five elements, so the
        /// result is read from index 4, and whatever integer the procedure writes there is returned
        /// unchanged.
        /// </summary>
        public Int32 AlterarPlanoConsulta(Int32 pCodigoPlano, String pNomePlano, String pTipoPlano, Int32 pControleVersao) {
            object[] objRequerido = new object[] { pCodigoPlano, pNomePlano, pTipoPlano, pControleVersao, 0 }; //1 à X, posiciona do último parâmetro
            AcessoTabelasJD.ExecutarRequisicao(PROC_PLANOCONSULTA_ALTERAR, ref objRequerido);
            
            return Convert.ToInt32(objRequerido[objRequerido.Length - 1]);
        }

        /// <summary>
        /// Both enum arguments are converted through the TiposBack converters before binding, so
        /// the procedure receives their converted values and not the enums themselves. No output
        /// slot is reserved, so nothing is returned.
        /// </summary>
        public void IncluirDetalhePlanoConsulta(Int32 pCodigoPlano, Int32 pNrSeq, TiposBack.TipoConsultaFonte pTipoFonte, TiposBack.MetodoConsultaFonte pMetodo,
                                                Int32 pQtd, Int32 pQtdAdic, Double pValorUnitario) {
            object[] objRequerido = new object[] { pCodigoPlano, pNrSeq, TiposBack.ConverterTipoConsultaFonte(pTipoFonte),
                                                   TiposBack.ConverterMetodoConsultaFonte(pMetodo), pQtd, pQtdAdic, pValorUnitario
                                                 }; //1 à X, posiciona do último parâmetro
            AcessoTabelasJD.ExecutarRequisicao(PROC_PLANOCONSULTA_DETALHE_INCLUIR, ref objRequerido);
        }

        /// <summary>
        /// The plan code and sequence number identify the detail line to remove. The return code of
        /// ExecutarRequisicao is discarded, so this method reports no outcome.
        /// </summary>
        public void ExcluirDetalhePlanoConsulta(Int32 pCodigoPlano, Int32 pNrSeq) {
            object[] objRequerido = new object[] { pCodigoPlano, pNrSeq }; //1 à X, posiciona do último parâmetro
            AcessoTabelasJD.ExecutarRequisicao(PROC_PLANOCONSULTA_DETALHE_EXCLUIR, ref objRequerido);
        }

        /// <summary>
        /// Binds the promoter code before the plan code; swapping them would silently target other
        /// records, because both are Int32.
        /// </summary>
        public void AlterarPlanoNaPromotora(Int32 pCodigoPromotora, Int32 pCodigoPlano) {
            object[] objRequerido = new object[] { pCodigoPromotora, pCodigoPlano }; //1 à X, posiciona do último parâmetro
            AcessoTabelasJD.ExecutarRequisicao(PROC_PLANOCONSULTA_PROMOTORA_ALTERAR, ref objRequerido);
        }

        public void ExcluirPlanoNaPromotora(Int32 pCodigoPromotora, Int32 pCodigoPlano) {
            object[] objRequerido = new object[] { pCodigoPromotora, pCodigoPlano }; //1 à X, posiciona do último parâmetro
            AcessoTabelasJD.ExecutarRequisicao(PROC_PLANOCONSULTA_PROMOTORA_EXCLUIR, ref objRequerido);
        }

        /// <summary>
        /// Returns an empty collection, not null, when no rows come back. A null registration date
        /// makes Convert.ToDateTime throw and aborts the whole list.
        /// </summary>
        public PlanosConsulta ConsultarListaDePlanos(Int32 pCodigoPlano, Int32 pSequencial) {
            object[] objRequerido = new object[] { pCodigoPlano, pSequencial }; //1 à X, posiciona do último parâmetro
            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_PLANOCONSULTA_LISTA, ref objRequerido);

            PlanosConsulta oPlanos = new PlanosConsulta();
            foreach (DataRow dr in ds.Tables[0].Rows) {
                oPlanos.Add(new PlanoConsulta() {
                    CodigoPlano = Convert.ToInt32(dr["PCCODPLANO"]),
                    Sequencial = Convert.ToInt32(dr["PCNRSEQ"]),
                    NomePlano = Convert.ToString(dr["PCNOMEPLANO"]),
                    TipoPlano = Convert.ToString(dr["PCTPPLANO"]),
                    DataCadastro = Convert.ToDateTime(dr["PCDTCAD"]),
                });
            }

            return oPlanos;
        }

        /// <summary>
        /// Maps the source and method columns back to enums through the TiposBack converters, the
        /// reverse of the conversions used in IncluirDetalhePlanoConsulta.
        /// </summary>
        public PlanosConsultaDetalhes ConsultarDetalhesPlano(Int32 pCodigoPlano, Int32 pSequencial) {
            object[] objRequerido = new object[] { pCodigoPlano, pSequencial }; //1 à X, posiciona do último parâmetro
            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_PLANOCONSULTA_DETALHES_CONSULTA, ref objRequerido);
            
            PlanosConsultaDetalhes oDetalhesConsultaPlanos = new PlanosConsultaDetalhes();
            foreach (DataRow dr in ds.Tables[0].Rows) {
                oDetalhesConsultaPlanos.Add(new PlanoConsultaDetalhes() {
                    CodigoPlano = Convert.ToInt32(dr["PDCODPLANO"]),
                    Sequencial = Convert.ToInt32(dr["PDNRSEQ"]),
                    EmpresaConsulta = TiposBack.ConverterTipoConsultaFonte(Convert.ToInt32(dr["PDCODFONTE"])),
                    Metodo = TiposBack.ConverterMetodoConsultaFonte(Convert.ToInt32(dr["PDMETODO"])),
                    QuantidadeMes = Convert.ToInt32(dr["PDQTD"]),
                    QuantidadeAdic = Convert.ToInt32(dr["PDQTDADIC"]),
                    ValorUnitario = Convert.ToDouble(dr["PDVLRUNIT"])
                });
            }

            return oDetalhesConsultaPlanos;
        }

        /// <summary>
        /// The promoter code column is read as text and passed through Util.Caracter.StrZ with 6
        /// before being stored, while the plan code stays numeric.
        /// </summary>
        public Promotoras ConsultarPromotorasPlano(Int32 pCodigoPlano) {
            object[] objRequerido = new object[] { pCodigoPlano }; //1 à X, posiciona do último parâmetro
            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_PLANOCONSULTA_PROMOTORA_LISTA, ref objRequerido);

            Promotoras oPromotoras = new Promotoras();
            foreach (DataRow dr in ds.Tables[0].Rows) {
                oPromotoras.Add(new Promotora {
                    Codigo = Util.Caracter.StrZ(Convert.ToString(dr["PRCODPROM"]), 6),
                    NomePromotora = Convert.ToString(dr["PRNOMEPROM"]),
                    CodigoPlano = Convert.ToInt32(dr["PRCODPLANO"]),
                });
            }

            return oPromotoras;
        }

        /// <summary>
        /// The last three elements (0, 0, string.Empty) are output slots. With a seven-element
        /// array they are indexes 4, 5 and 6, which are read as Length-3, Length-2 and Length-1.
        /// </summary>
        public PlanoConsulta ValidarPlano(Int32 pCodigoPromotora, Int32 pCodigoLoja, TiposBack.TipoConsultaFonte pTipoFonte, TiposBack.MetodoConsultaFonte pMetodo) {
            object[] objRequerido = new object[] { pCodigoPromotora, pCodigoLoja, TiposBack.ConverterTipoConsultaFonte(pTipoFonte), 
                                                   TiposBack.ConverterMetodoConsultaFonte(pMetodo), 0, 0, string.Empty }; //1 à X, posiciona do último parâmetro
            // The return code is checked before the outputs are read. A code of 1 or 2 throws with
            // a message for the user, and any other value, including 0, goes on to build the
            // result.
            Int32 sucesso = AcessoTabelasJD.ExecutarRequisicao(PROC_PLANOCONSULTA_VALIDAR, ref objRequerido);
            if (sucesso == 1)
                throw new Exception("Plano de Consulta não cadastrado. Favor contatar o administrador do sistema.");
            else if (sucesso == 2)
                throw new Exception("O limite de consultas foi atingido. Favor contatar o administrador do sistema para liberação de novas consultas.");

            PlanoConsulta oPlano = new PlanoConsulta();
            // The indexes are counted from the end, so adding an input parameter before the
            // placeholders keeps these reads correct, while adding one after them breaks them.
            oPlano.CodigoPlano = Convert.ToInt32(objRequerido[objRequerido.Length - 3]);
            oPlano.Sequencial = Convert.ToInt32(objRequerido[objRequerido.Length - 2]);
            oPlano.ValidadePlano = Convert.ToString(objRequerido[objRequerido.Length - 1]);
            
            return oPlano;
        }

        /// <summary>
        /// Uses the same column mapping as ConsultarDetalhesPlano plus the two consumed-quantity
        /// columns, so a change to the shared columns has to be made in both methods.
        /// </summary>
        public PlanosConsultaDetalhes ConsultarSaldoPlano(Int32 pCodigoPromotora) {
            object[] objRequerido = new object[] { pCodigoPromotora }; //1 à X, posiciona do último parâmetro
            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_PLANOCONSULTA_SALDO, ref objRequerido);

            PlanosConsultaDetalhes oDetalhesConsultaPlanos = new PlanosConsultaDetalhes();
            foreach (DataRow dr in ds.Tables[0].Rows) {
                oDetalhesConsultaPlanos.Add(new PlanoConsultaDetalhes() {
                    CodigoPlano = Convert.ToInt32(dr["PDCODPLANO"]),
                    Sequencial = Convert.ToInt32(dr["PDNRSEQ"]),
                    EmpresaConsulta = TiposBack.ConverterTipoConsultaFonte(Convert.ToInt32(dr["PDCODFONTE"])),
                    Metodo = TiposBack.ConverterMetodoConsultaFonte(Convert.ToInt32(dr["PDMETODO"])),
                    QuantidadeMes = Convert.ToInt32(dr["PDQTD"]),
                    QuantidadeAdic = Convert.ToInt32(dr["PDQTDADIC"]),
                    ValorUnitario = Convert.ToDouble(dr["PDVLRUNIT"]),
                    QuantidadeConsumidaMes = Convert.ToInt32(dr["QTDMES"]),
                    QuantidadeConsumidaAdic = Convert.ToInt32(dr["QTDADIC"])
                });
            }

            return oDetalhesConsultaPlanos;
        }

        #endregion
    }
}
