/*
 * Loads the single-row parameter record from a stored procedure into a Parametros object that
 * holds one sub-object per configuration section. ConsultarParametros calls
 * AcessoTabelasJD.ObterRegistros with an empty argument array. It creates every section object
 * first, then copies columns from the first row of the first table into them. Most values are
 * copied as strings, while a flag, a two-way choice and two integers are derived. When the table
 * has no rows the method returns null rather than a partly built object, so callers must check for
 * null before reading any section.
 */
namespace TELVOVIO.BPOCartao.DAL {
    using TELVOVIO.BPOCartao.DML;
    using TELVOVIO.Dados;
    using System;
    using System.Data;

    /// <summary>
    /// Data-access dispatcher built on DispatcherBaseJD and exposed through IDispatcherParametros;
    /// it keeps no state of its own, so each call reads the database again.
    /// </summary>
    internal class DispatcherParametros : DispatcherBaseJD, IDispatcherParametros {
        
        #region Procedures
        /// <summary>
        /// Procedure used by ConsultarParametros. Its result set must contain every column name
        /// indexed below, because indexing a DataRow by a name it lacks throws ArgumentException
        /// and aborts the whole load.
        /// </summary>
        private const string PROC_PARAMETROS_CONSULTAR = "JD_SP_PARAMETROS_CONSULTAR_V37";
        private const string PROC_PARAMETROS_ATUALIZAR = "JD_SP_PARAMETROS_ATUALIZAR_V8";
        private const string PROC_PARAMETROS_TI_ATUALIZAR = "JD_SP_PARAMETROS_TI_ATUALIZAR_V32";
        #endregion

        #region Parâmetros

        /// <summary>
        /// Returns null when the procedure yields no rows; otherwise it returns an object in which
        /// every section is non-null. A column that is null in the database becomes an empty
        /// string, except the two integer columns, which throw.
        /// </summary>
        public Parametros ConsultarParametros() {
            // The procedure takes no inputs, but the access layer's signature still needs an array
            // passed by ref, so an empty one is supplied.
            object[] objRequerido = new object[] { }; //1 à X, posiciona do último parâmetro
            // The parameter array is passed by ref so the access layer can write output values
            // back into it; with an empty array nothing comes back through it.
            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_PARAMETROS_CONSULTAR, ref objRequerido);

            Parametros oParametros = null;
            // Tables[0] is read directly, so the procedure must return at least one result table.
            // When that table is empty the section objects are never created and null flows to the
            // return.
            if (ds.Tables[0].Rows.Count > 0) {
                oParametros = new Parametros();
                oParametros.parametrosWebservicefuncao = new ParametrosWebServiceFuncao();
                oParametros.parametrosGerais = new ParametrosGerais();
                oParametros.parametrosCodigoLiberacao = new ParametrosCodigoLiberacao();
                oParametros.parametrosSsa = new ParametrosSaa();
                oParametros.parametrosBpo = new ParametrosBpo();
                oParametros.parametrosAvancard = new ParametrosAvancard();
                oParametros.parametrosMaxima = new ParametrosMaxima();
                oParametros.parametrosSaaSiape = new ParametrosSaaSiape();
                oParametros.parametrosFormalizacaodigital = new ParametrosFormalizacaoDigital();
                oParametros.parametrosNaoperturbe = new ParametrosNaoPerturbe();
                oParametros.parametrosCredilink = new ParametrosCredilink();
                oParametros.parametrosVellevik = new ParametrosVellevik();
                oParametros.parametrosVortx = new ParametrosVortx();
                oParametros.parametrosCerq = new ParametrosCerq();
                oParametros.parametrosKdb = new ParametrosKdb();
                oParametros.parametrosMcc = new ParametrosMcc();
                oParametros.parametrosNeoconsig = new ParametrosNeoConsig();
                oParametros.parametrosD4sign = new ParametrosD4sign();
                oParametros.parametrosClicksign = new ParametrosClicksign();
                oParametros.parametrosBigdata = new ParametrosBigdata();
                oParametros.parametrosCartos = new ParametrosCartos();
                oParametros.parametrosAutbank = new ParametrosApiAutbank();
                oParametros.parametrosUy3 = new ParametrosUy3();
                oParametros.parametrosCdcbank = new ParametrosCdcBank();
                oParametros.parametrosZetra = new ParametrosZetra();
                oParametros.parametrosConsigfacil = new ParametrosConsigFacil();
                oParametros.parametrosUnico = new ParametrosUnico();
                oParametros.parametrosQitech = new ParametrosQiTech();
                oParametros.parametrosQisign = new ParametrosQiSign();
                oParametros.parametrosBritetec = new ParametrosBritetec();
                oParametros.parametrosMonbank = new ParametrosMonbank();
                oParametros.parametrosCcb = new ParametrosCcb();
                oParametros.parametrosPeak = new ParametrosPeak();
                oParametros.parametrosRamam = new ParametrosRamam();
                oParametros.parametrosRms = new ParametrosRms();
                oParametros.parametrosSafeconsig = new ParametrosSafeConsig();
                oParametros.parametrosBanktools = new ParametrosBankTools();
                oParametros.parametrosBmp = new ParametrosBmp();
                
                // Only the first row is used; any further rows the procedure returns are ignored.
                DataRow dr = ds.Tables[0].Rows[0];
                // Convert.ToString maps DBNull to an empty string, so a missing setting shows up
                // as "" and not as null, and callers that test for null will not detect it.
                oParametros.parametrosWebservicefuncao.URLWsAutorizador = Convert.ToString(dr["PAURLWSAUT"]);
                oParametros.parametrosWebservicefuncao.UsuarioWsAutorizador = Convert.ToString(dr["PAUSUWSAUT"]);
                oParametros.parametrosWebservicefuncao.TokenWsAutorizador = Convert.ToString(dr["PATOKEN"]);
                // Only the exact value "S" gives true. For example, "s", "N", an empty string or a
                // null column all give false.
                oParametros.parametrosWebservicefuncao.OperadorCertificadoWsAutorizador = Convert.ToString(dr["PAOPCERTWSAUT"]) == "S";

                oParametros.parametrosGerais.ConvenioConsultaRefin = Convert.ToString(dr["PACODCONVREFIN"]);
                oParametros.parametrosCodigoLiberacao.CodigoLiberacaoCliente = Convert.ToString(dr["PACODLIBCLI"]);
                oParametros.parametrosCodigoLiberacao.CodigoLiberacaoTransf = Convert.ToString(dr["PACODLIBTRANSF"]);
                oParametros.parametrosCodigoLiberacao.CodigoLiberacaoTransfCartaSaldo = Convert.ToString(dr["PACODLIBTRANSFC"]);
                oParametros.parametrosCodigoLiberacao.CodigoLiberacaoRefin = Convert.ToString(dr["PACODLIBREFIN"]);
                oParametros.parametrosGerais.CodigoBaixaRefin = Convert.ToString(dr["PACODBXREFIN"]);

                #region SSA - TELVOVIO BPO
                oParametros.parametrosSsa.URLSAA = Convert.ToString(dr["PAURLSAA"]);
                oParametros.parametrosSsa.UsuarioSAA = Convert.ToString(dr["PAUSUSAA"]);
                oParametros.parametrosSsa.SenhaSAA = Convert.ToString(dr["PASENHASAA"]);
                #endregion

                #region BPO Financeira
                oParametros.parametrosBpo.NomeBancoBPO = Convert.ToString(dr["PABANCOBPO"]);

                oParametros.parametrosAvancard.NomeBancoAvancard = Convert.ToString(dr["PABANCOAVN"]);

                oParametros.parametrosBpo.URLDigitalBPO = Convert.ToString(dr["PAURLDIGBPO"]);

                oParametros.parametrosBpo.URLBPO = Convert.ToString(dr["PAURLBPO"]);
                oParametros.parametrosBpo.UsuarioBPO = Convert.ToString(dr["PAUSUBPO"]);
                oParametros.parametrosBpo.SenhaBPO = Convert.ToString(dr["PASENHABPO"]);
                #endregion

                #region Máxima
                oParametros.parametrosMaxima.URLMaximaAutorizador = Convert.ToString(dr["PAURLAUTMAX"]);
                oParametros.parametrosMaxima.UsuarioMaximaAutorizador = Convert.ToString(dr["PAUSUAUTMAX"]);
                oParametros.parametrosMaxima.SenhaMaximaAutorizador = Convert.ToString(dr["PASENHAAUTMAX"]);
                oParametros.parametrosMaxima.AutorizacaoMaximaAutorizador = Convert.ToString(dr["PACHVAUTMAX"]);
                oParametros.parametrosMaxima.URLMaximaConsignado = Convert.ToString(dr["PAURLMAXCONSIG"]);
                oParametros.parametrosMaxima.ClientIDMaximaConsignado = Convert.ToString(dr["PAMAXCONSIGCID"]);
                oParametros.parametrosMaxima.UsuarioMaximaConsignado = Convert.ToString(dr["PAMAXCONSIGUSER"]);
                oParametros.parametrosMaxima.SenhaMaximaConsignado = Convert.ToString(dr["PAMAXCONSIGKEY"]);
                oParametros.parametrosMaxima.URLMaximaCard = Convert.ToString(dr["PAURLMAXCARD"]);
                oParametros.parametrosMaxima.UsuarioMaximaCard = Convert.ToString(dr["PAUSUMAXCARD"]);
                #endregion

                #region SSA - SIAPE
                oParametros.parametrosSaaSiape.URLSAASiape = Convert.ToString(dr["PAURLSIAPE"]);
                oParametros.parametrosSaaSiape.UsuarioSAASiape = Convert.ToString(dr["PAUSUSIAPE"]);
                oParametros.parametrosSaaSiape.SenhaSAASiape = Convert.ToString(dr["PASENHASIAPE"]);
                #endregion

                #region FormalizacaoDigital 
                oParametros.parametrosFormalizacaodigital.URLKapMug = Convert.ToString(dr["PAURLKAPMUG"]);
                oParametros.parametrosFormalizacaodigital.UsuarioKapMug = Convert.ToString(dr["PAUSUKAPMUG"]);
                oParametros.parametrosFormalizacaodigital.SenhaKapMug = Convert.ToString(dr["PASENHAKAPMUG"]);
                #endregion

                #region Não Perturbe
                // The two directory paths are copied as raw strings. Nothing here checks that they
                // exist or end with a separator.
                oParametros.parametrosNaoperturbe.DiretorioArquivoNaoPerturbeCaptura = Convert.ToString(dr["PADIRARQNPCAPT"]);
                oParametros.parametrosNaoperturbe.DiretorioArquivoNaoPerturbeExtracao = Convert.ToString(dr["PADIRARQNPEXTRACT"]);
                #endregion

                #region CrediLink
                oParametros.parametrosCredilink.URLCrediLink = Convert.ToString(dr["PAURLCREDILINK"]);
                oParametros.parametrosCredilink.UsuarioCrediLink = Convert.ToString(dr["PAUSUCREDILINK"]);
                oParametros.parametrosCredilink.SenhaCrediLink = Convert.ToString(dr["PASENHACREDILINK"]);
                oParametros.parametrosCredilink.SiglaCrediLink = Convert.ToString(dr["PASIGLACREDILINK"]);
                #endregion


                #region Vellevik
                // The column names in this region do not match the property names. Renaming either
                // side means changing this mapping by hand, because nothing ties the two together.
                oParametros.parametrosVellevik.URLApiVellevik = Convert.ToString(dr["PAURLAPILECCA"]);
                oParametros.parametrosVellevik.TokenVellevik = Convert.ToString(dr["PATOKENLECCA"]);
                #endregion

                #region Vortx
                oParametros.parametrosVortx.URLApiVortX = Convert.ToString(dr["PAURLVORTX"]);
                oParametros.parametrosVortx.TokenVortX = Convert.ToString(dr["PATOKENVORTX"]);
                #endregion

                #region Cerq
                oParametros.parametrosCerq.URLCERQ = Convert.ToString(dr["PAURLCERQ"]);
                oParametros.parametrosCerq.URLTOKENCERQ = Convert.ToString(dr["PAURLTOKENCERQ"]);
                oParametros.parametrosCerq.ClientIDCERQ = Convert.ToString(dr["PACLIENTIDCERQ"]);
                // Client credentials are copied as plain text into the returned object, so
                // anything that logs or serializes Parametros will carry them too.
                oParametros.parametrosCerq.ClientSecretCERQ = Convert.ToString(dr["PACLIENTSECRETCERQ"]);
                #endregion

                #region Kdb
                oParametros.parametrosKdb.URLKDB = Convert.ToString(dr["PAURLKDB"]);
                oParametros.parametrosKdb.ClientIDKDB = Convert.ToString(dr["PACLIENTIDKDB"]);
                oParametros.parametrosKdb.UsuarioKDB = Convert.ToString(dr["PAUSERKDB"]);
                oParametros.parametrosKdb.SenhaKDB = Convert.ToString(dr["PASENHAKDB"]);
                oParametros.parametrosKdb.URLPWAKDB = Convert.ToString(dr["PAURLPWAKDB"]);
                oParametros.parametrosKdb.ApiKeyPWAKDB = Convert.ToString(dr["PAKEYPWAKDB"]);

                // This column goes into the same section object as the other settings in this
                // region, even though its property name carries a different suffix.
                oParametros.parametrosKdb.URLKDB_BMP = Convert.ToString(dr["PAURLKDBBMP"]);
                #endregion

                #region Mcc
                oParametros.parametrosMcc.URLApiCessaoMCC = Convert.ToString(dr["PAURLCESSMCC"]);
                oParametros.parametrosMcc.TokenCessaoMCC = Convert.ToString(dr["PATOKENCESSMCC"]);
                #endregion

                #region NeoConsig
                // Although this line sits in the NeoConsig region, the value is stored on the Kdb
                // section. Callers read it from parametrosKdb, so moving it would change where it
                // is found.
                oParametros.parametrosKdb.URLKMargem = Convert.ToString(dr["PAURLKMARGEM"]);

                #endregion

                #region BMP

                oParametros.parametrosBmp.URLBMP = Convert.ToString(dr["PAURLBMP"]);
                oParametros.parametrosBmp.URLBMPReports = Convert.ToString(dr["PAURLBMPREP"]);
                oParametros.parametrosBmp.ClientIDBMP = Convert.ToString(dr["PACLIENTIDBMP"]);
                oParametros.parametrosBmp.ClientIDBMP2 = Convert.ToString(dr["PACLIENTIDBMP2"]);
                oParametros.parametrosBmp.URLJWTBMP = Convert.ToString(dr["PAURLJWTBMP"]);
                oParametros.parametrosBmp.URLTokenBMP = Convert.ToString(dr["PAURLTKBMP"]);

                oParametros.parametrosNeoconsig.URLNeoConsig = Convert.ToString(dr["PAURLNEOCONSIG"]);
                oParametros.parametrosNeoconsig.ClientIdNeoConsig = Convert.ToString(dr["PACLIENTIDNEOCONSIG"]);
                oParametros.parametrosNeoconsig.ClientSecretNeoConsig = Convert.ToString(dr["PACLIENTSECRETNEOCONSIG"]);
                #endregion

                #region D4SignAssinatura   
                oParametros.parametrosD4sign.URLD4Sign = Convert.ToString(dr["PAURLD4SIGN"]);
                oParametros.parametrosD4sign.APIKEYD4Sign = Convert.ToString(dr["PAAPIKEYD4SIGN"]);
                oParametros.parametrosD4sign.CryptKeyD4Sign = Convert.ToString(dr["PACRYPTKEYD4SIGN"]);
                oParametros.parametrosD4sign.IDCofreD4Sign = Convert.ToString(dr["PAIDSAFED4SIGN"]);
                #endregion

                #region ClickSignAssinatura   
                oParametros.parametrosClicksign.URLClickSign = Convert.ToString(dr["PAURLCKSIGN"]);
                oParametros.parametrosClicksign.APIKEYClickSign = Convert.ToString(dr["PAAPIKEYCKSIGN"]);
                oParametros.parametrosClicksign.CryptKeyClickSign = Convert.ToString(dr["PACRYPTKEYCKSIGN"]);
                oParametros.parametrosClicksign.IDCofreClickSign = Convert.ToString(dr["PAIDSAFECKSIGN"]);
                #endregion

                #region BigData
                oParametros.parametrosBigdata.URLBigData = Convert.ToString(dr["PAURLBIGDATA"]);
                oParametros.parametrosBigdata.UsuarioBigData = Convert.ToString(dr["PAUSERBIGDATA"]);
                oParametros.parametrosBigdata.SenhaBigData = Convert.ToString(dr["PASENHABIGDATA"]);
                oParametros.parametrosBigdata.TokenBigData = Convert.ToString(dr["PATOKENBIGDATA"]);
                #endregion

                #region Cartos
                oParametros.parametrosCartos.URLCartos = Convert.ToString(dr["PAURLCARTOS"]);
                oParametros.parametrosCartos.URLTokenCartos = Convert.ToString(dr["PAURLTKCARTOS"]);
                oParametros.parametrosCartos.UsuarioCartos = Convert.ToString(dr["PAUSERCARTOS"]);
                oParametros.parametrosCartos.SenhaCartos = Convert.ToString(dr["PASENHACARTOS"]);
                // The template identifier comes from a column whose name does not follow the
                // property name and is copied as a string with no format check.
                oParametros.parametrosCartos.TemplateIDCartos = Convert.ToString(dr["PACCBIDCARTOS"]);
                #endregion

                #region Autbank
                oParametros.parametrosAutbank.URLAutBank = Convert.ToString(dr["PAURLAUTBK"]);
                oParametros.parametrosAutbank.ClientIDAutBank = Convert.ToString(dr["PACLIENTIDAUTBK"]);
                oParametros.parametrosAutbank.ClientSecretAutBank = Convert.ToString(dr["PACLIENTSECRETAUTBK"]);
                oParametros.parametrosAutbank.URLWebHookAutBank = Convert.ToString(dr["PAURLWHOOKAUTBK"]);
                
                #endregion

                #region UY3
                oParametros.parametrosUy3.URLUY3 = Convert.ToString(dr["PAURLUY3"]);
                // The token is kept exactly as stored. Nothing here encodes or prefixes it.
                oParametros.parametrosUy3.BasicTokenUY3 = Convert.ToString(dr["PATOKENUY3"]);
               
                #endregion



                #region CDcBank
                oParametros.parametrosCdcbank.URLCDCBank = Convert.ToString(dr["PAURLCDCBANK"]);
                oParametros.parametrosCdcbank.UsuarioCDCBank = Convert.ToString(dr["PAUSUCDCBANK"]);
                oParametros.parametrosCdcbank.SenhaCDCBank = Convert.ToString(dr["PASENHACDCBANK"]);
                oParametros.parametrosCdcbank.TemplateCDCBank = Convert.ToString(dr["PATEMPLATECDC"]);
                #endregion

                #region Zetra
                oParametros.parametrosZetra.UsuarioZetra = Convert.ToString(dr["PAUSUZETRA"]);
                oParametros.parametrosZetra.SenhaZetra = Convert.ToString(dr["PASENHAZETRA"]);
                oParametros.parametrosZetra.URLZetra = Convert.ToString(dr["PAURLZETRA"]);
                #endregion

                #region ConsigFácil
                oParametros.parametrosConsigfacil.UsuarioFacil = Convert.ToString(dr["PAUSUFACIL"]);
                oParametros.parametrosConsigfacil.SenhaFacil = Convert.ToString(dr["PASENHAFACIL"]);
                oParametros.parametrosConsigfacil.URLFacil = Convert.ToString(dr["PAURLFACIL"]);
                #endregion

                #region Unico
                oParametros.parametrosUnico.URLUnicoAccessToken = Convert.ToString(dr["PAURLUNICOACCESSTOKEN"]);
                oParametros.parametrosUnico.URLUnicoApi = Convert.ToString(dr["PAURLUNICOAPI"]);
                oParametros.parametrosUnico.URLJWTApi = Convert.ToString(dr["PAURLUNICOJWT"]);
                oParametros.parametrosUnico.ApiKeyUnico = Convert.ToString(dr["PAUNICOAPIK"]);
                oParametros.parametrosUnico.TemplateUnico = Convert.ToString(dr["PAUNICOTEMPLATE"]);
                #endregion

                #region Qitech
                oParametros.parametrosQitech.URLQiTech= Convert.ToString(dr["PAURLQITECH"]);
                oParametros.parametrosQitech.ApiKeyQiTech = Convert.ToString(dr["PAAPIKEYQITECH"]);
                #endregion

                #region QISIGN
                oParametros.parametrosQisign.URLQiSign = Convert.ToString(dr["PAURLQISIGN"]);
                oParametros.parametrosQisign.ApiKeyQiSign = Convert.ToString(dr["PAAPIKEYQISIGN"]);
                #endregion

                // The start and end hours are copied as raw strings with no parsing or range
                // check, so any format conversion happens wherever they are used.
                oParametros.parametrosAutbank.HoraInicioAutbank = Convert.ToString(dr["PAHORAINIAUTBANK"]);
                oParametros.parametrosAutbank.HoraFimAutbank = Convert.ToString(dr["PAHORAFIMAUTBANK"]);
                // The Britetec section gets its single URL here, outside any region.
                oParametros.parametrosBritetec.URLApiBritetec = Convert.ToString(dr["PAURLCIPAPI"]);

                // Only the exact value "DU" is kept; every other value, including "du", an empty
                // string or a null column, becomes "DC". The property therefore always holds one
                // of those two strings.
                oParametros.parametrosGerais.EsteiraAutomaticaAcionamentoDUDC = Convert.ToString(dr["PAESTAUTDUDC"]) == "DU" ? "DU" : "DC";

                #region MONBANK
                oParametros.parametrosMonbank.URLMonBank= Convert.ToString(dr["PAURLMONBANK"]);
                oParametros.parametrosMonbank.ApiKeyMonBank = Convert.ToString(dr["PAAPIKEYMONBANK"]);
                #endregion

                #region CCBZIP-AWS
                // The access and secret keys are copied verbatim into the returned object, like
                // the other credentials in this method.
                oParametros.parametrosCcb.CCBZIP_AWSAccessKey = Convert.ToString(dr["PAAWSACCESSKEY"]);
                oParametros.parametrosCcb.CCBZIP_AWSSecretKey = Convert.ToString(dr["PAAWSSECRETKEY"]);
                oParametros.parametrosCcb.CCBZIP_AWSRegion = Convert.ToString(dr["PAAWSREGION"]);
                oParametros.parametrosCcb.CCBZIP_Ativo = Convert.ToString(dr["PAAWSATIVO"]);
                #endregion

                // The Peak section is filled outside any region and uses two URL columns, one for
                // the main service and one for the API.
                oParametros.parametrosPeak.UrlPeak = Convert.ToString(dr["PAURLPEAK"]);
                oParametros.parametrosPeak.UsuarioPeak = Convert.ToString(dr["PAUSERPEAK"]);
                oParametros.parametrosPeak.SenhaPeak= Convert.ToString(dr["PASENHAPEAK"]);
                oParametros.parametrosPeak.UrlAPIPEAK = Convert.ToString(dr["PAURLWSAPIPEAK"]);

                #region RAMAN
                oParametros.parametrosRamam.UrlRamam = Convert.ToString(dr["PAURLRAMAM"]);
                oParametros.parametrosRamam.TokenRamam = Convert.ToString(dr["PATOKENRAMAM"]);
                #endregion

                #region RMS
                oParametros.parametrosRms.URLRmsSys = Convert.ToString(dr["PAURLRMSSYS"]);
                oParametros.parametrosRms.TokenRmsSys = Convert.ToString(dr["PATOKENRMSSYS"]);
                // Unlike the string columns, these two values use Convert.ToInt32, which throws
                // InvalidCastException on a null column and FormatException on non-numeric text,
                // so both columns must hold numbers or the whole load fails.
                oParametros.parametrosGerais.CodContrPlano = Convert.ToInt32(dr["PACODCONTRPLANO"]);
                oParametros.parametrosGerais.CodCliente = Convert.ToInt32(dr["PACODCLIENTE"]);
                // The plan type is stored on the RMS section, while the two integers just above go
                // to the general section.
                oParametros.parametrosRms.RmsTipoPlano = Convert.ToString(dr["PATIPOPLANO"]);


                #endregion

                #region Safeconsig
                oParametros.parametrosSafeconsig.URLSafeConsig = Convert.ToString(dr["PAURLSAFECONSIG"]);
                #endregion

                #region BankTools
                oParametros.parametrosBanktools.URLBankTools = Convert.ToString(dr["PAURLBANKTOOLS"]);
                oParametros.parametrosBanktools.UsuarioBankTools = Convert.ToString(dr["PAUSUBANKTOOLS"]);
                oParametros.parametrosBanktools.SenhaBankTools = Convert.ToString(dr["PASENHABANKTOOLS"]);
                #endregion

            }
                       
            // The result is either null, when there were no rows, or a fully allocated object. No
            // partly built state is returned, because an exception while mapping leaves before
            // this line.
            return oParametros;
        }

        public void AtualizarParametros(Parametros pParametros) {
            object[] objRequerido = new object[] { }; //1 à X, posiciona do último parâmetro
        }

        public void AtualizarParametrosTI(Parametros pParametros) {
            object[] objRequerido = new object[] { }; //1 à X, posiciona do último parâmetro
        }

        #endregion
    }
}
