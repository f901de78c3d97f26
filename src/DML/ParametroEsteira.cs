/*
 * Holds one parameter record with its action, reason, registration data and activity codes, plus a
 * list type for it. Neither class has logic beyond its properties. Both are marked Serializable,
 * so a list of them can be binary-serialized together with its items.
 */
using System;
using System.Collections.Generic;

namespace TELVOVIO.BPOCartao.DML
{
    [Serializable]
   public class ParametroEsteira
    {
       public int IDParametroEsteira { get; set; }

       public int CodigoEsteira { get; set; }

       public string NomeEsteira { get; set; }

       public int DiasNaAtividade { get; set; }

       public string LoginAcaoEsteira { get; set; }

       public TiposCartao.TipoAcaoEsteira AcaoEsteira { get; set; }

       public int MotivoCodigo { get; set; }

       public string MotivoDescricao { get; set; }

       public string LoginCadastro { get; set; }

       public DateTime DataDeCadastro { get; set; }

       /// <summary>
       /// Has no initializer, so it stays null until a list is assigned, and callers must check
       /// before iterating.
       /// </summary>
       public List<int> AtividadesEsteira { get; set; }

       public string HoraAcao { get; set; }

    }

    [Serializable]
    public class ParametrosEsteira : List<ParametroEsteira>
    {
        public ParametrosEsteira() { }
        /// <summary>
        /// Copies the items of pList into the new list and does not keep pList; a null pList throws
        /// ArgumentNullException.
        /// </summary>
        public ParametrosEsteira(List<ParametroEsteira> pList) : base(pList) { }
    }
}
