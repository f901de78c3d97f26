/*
 * Records one block placed on a proposal, with its CPF, user, date and activity, plus a list type
 * for such records. Neither class is marked Serializable, so binary serialization of them fails.
 */
using TELVOVIO.BPOCartao.DML;
using System;
using System.Collections.Generic;

namespace TELVOVIO.BPOCartao.DML
{
    public class PropostaBloqueio
    {
        #region [ Propriedades ]

        public int NumeroProposta { get; set; }

        public string CPF { get; set; }

        public string LoginUsuario { get; set; }

        /// <summary>
        /// Not nullable, so an unset block date reads as DateTime.MinValue.
        /// </summary>
        public DateTime DataBloqueio { get; set; }

        public int NumeroAtividade { get; set; }

        public string DescricaoAtividade { get; set; }
         
        #endregion
    }

    public class PropostaBloqueios : List<PropostaBloqueio>
    {
        public PropostaBloqueios() { }
        public PropostaBloqueios(List<PropostaBloqueio> pList) : base(pList) { }
    }

}
