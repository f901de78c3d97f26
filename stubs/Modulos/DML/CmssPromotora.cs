// Stand-in for the maker's TELVOVIO.Modulos library: the promoter list handed to the commission (CMSS) module (written from this project's callers).
using System;
using System.Collections.Generic;

namespace TELVOVIO.Modulos.DML
{
    /// <summary>
    /// Promotora como o módulo de comissões a conhece.
    /// </summary>
    [Serializable]
    public class CmssPromotora
    {
        public int CodigoPromotora { get; set; }

        public string NomePromotora { get; set; }

        public string CNPJ { get; set; }
    }

    /// <summary>
    /// Lista de promotoras do módulo de comissões.
    /// </summary>
    [Serializable]
    public class CmssPromotoras : List<CmssPromotora>
    {
    }
}
