/*
 * Extension methods over the card enums. One formats a process description with the system name,
 * and two decide whether a proposal type has a linked withdrawal. One more reads the margin
 * processor from an attribute on a consignment layout value. The attribute lookup goes through the
 * private GetFieldInfo, which finds the enum field by name, so it only works for values that are a
 * single named member.
 */
using TELVOVIO.Clientes;
using TELVOVIO.Util.Tipos;
using System.Linq;
using System.Reflection;
namespace TELVOVIO.BPOCartao.DML
{
    public static class TiposCartaoExtensions
    {
        private static FieldInfo GetFieldInfo(this TiposCartao.LayoutConsignacao layoutConsignacao)
        {
            // The field is resolved by the value's name. A value that isn't a single named member
            // has a name that no field matches, so the result is null.
            return layoutConsignacao.GetType().GetField(layoutConsignacao.ToString());
        }
        public static string ToDescricao(this TiposCartao.ProcessoEsteira pProcesso)
        {
            // The ToDescription text is used as a format string with Sigla.NomeSistema as argument
            // {0}. Braces in the description that aren't valid placeholders make string.Format
            // throw.
            return string.Format(pProcesso.ToDescription(), Sigla.NomeSistema);
        }
        /// <summary>
        /// Nine proposal types count as having a linked withdrawal. A new qualifying type must be
        /// added here, and also in the method below unless it is CompraDivida.
        /// </summary>
        public static bool PossuiSaqueVinculado(this TiposCartao.TipoProposta pProcesso) => pProcesso == TiposCartao.TipoProposta.AutomaticoSC ||
                                                                                      pProcesso == TiposCartao.TipoProposta.AutomaticoCC ||
                                                                                      pProcesso == TiposCartao.TipoProposta.AutomaticoAC ||
                                                                                      pProcesso == TiposCartao.TipoProposta.QualificaMais ||
                                                                                      pProcesso == TiposCartao.TipoProposta.AverbacaoOnline ||
                                                                                      pProcesso == TiposCartao.TipoProposta.CompraDivida ||
                                                                                      pProcesso == TiposCartao.TipoProposta.AtivoZan ||
                                                                                      pProcesso == TiposCartao.TipoProposta.AtivoPan ||
                                                                                      pProcesso == TiposCartao.TipoProposta.Novavida;
        /// <summary>
        /// This is the same list as PossuiSaqueVinculado minus CompraDivida, giving eight types.
        /// The two lists are kept by hand and are not derived from each other.
        /// </summary>
        public static bool PossuiSaqueVinculadoExcetoCompraDivida(this TiposCartao.TipoProposta pTipoProposta) => pTipoProposta == TiposCartao.TipoProposta.AutomaticoSC ||
                                                                                                      pTipoProposta == TiposCartao.TipoProposta.AutomaticoCC ||
                                                                                                      pTipoProposta == TiposCartao.TipoProposta.AutomaticoAC ||
                                                                                                      pTipoProposta == TiposCartao.TipoProposta.QualificaMais ||
                                                                                                      pTipoProposta == TiposCartao.TipoProposta.AverbacaoOnline ||
                                                                                                      pTipoProposta == TiposCartao.TipoProposta.AtivoZan ||
                                                                                                      pTipoProposta == TiposCartao.TipoProposta.AtivoPan ||
                                                                                                      pTipoProposta == TiposCartao.TipoProposta.Novavida;
        ///<Summary> Descobre a processadora para margens vinculadas dependendo o layout</Summary>
        public static TiposCartao.ProcessadoraMargem ObterProcessadoraMargem(this TiposCartao.LayoutConsignacao pLayout)
        {
            var fieldInfo = pLayout.GetFieldInfo();
            // A layout value with no matching field falls back to NaoDefinido instead of throwing.
            if (fieldInfo == null) return TiposCartao.ProcessadoraMargem.NaoDefinido;

            var processadoraMargemVinculadaArray = fieldInfo.GetCustomAttributes(typeof(ProcessadoraMargemVinculada), false);
            // A layout member without the ProcessadoraMargemVinculada attribute also yields
            // NaoDefinido.
            if (processadoraMargemVinculadaArray == null || processadoraMargemVinculadaArray.Length == 0) return TiposCartao.ProcessadoraMargem.NaoDefinido;

            // If a member carries several ProcessadoraMargemVinculada attributes, only the first
            // one returned is used, and reflection does not guarantee attribute order.
            ProcessadoraMargemVinculada processMargVinculada = (ProcessadoraMargemVinculada)processadoraMargemVinculadaArray.First();

            return processMargVinculada.processadoraMargem;
        }
    }
}
