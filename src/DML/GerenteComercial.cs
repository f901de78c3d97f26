using System.Collections.Generic;

namespace TELVOVIO.BPOCartao.DML
{
    /// <summary>
    /// Codigo e nome do gerente comercial 
    /// </summary>
    [System.Serializable]
    public class GerenteComercial
    {
        /// <summary>
        /// Codigo do gerente comercial
        /// </summary>
        public int CodigoGerenteComercial { get; set; }
        /// <summary>
        /// Nome do gerente comercial
        /// </summary>
        public string NomeGerenteComercial { get; set; }
        /// <summary>
        /// CPF do gerente comercial
        /// </summary>
        public string CPFGerenteComercial { get; set; }
        /// <summary>
        /// Construtor
        /// </summary>
        public GerenteComercial() { }
    }
    /// <summary>
    /// Coleção do codigo e nome do gerente comercial
    /// </summary>
    [System.Serializable]
    public class GerentesComerciais : List<GerenteComercial>
    {
        /// <summary>
        /// Construtor
        /// </summary>
        public GerentesComerciais() : base() { }
        /// <summary>
        /// Contrutor com uma lista para ser adicionada na coleção
        /// </summary>
        /// <param name="pList">Lista de GerenteComercial</param>
        public GerentesComerciais(List<GerenteComercial> pList) : base(pList) { }
    }
}
