namespace TELVOVIO.BPOCartao.DML
{
	/// <summary>
	/// Classe que trata os valores de Seguro na Operacao de Cartao.
	/// </summary>
	public class Seguro
	{
		
		
		#region Propriedades
		
		/// <summary>
		/// Propriedade que contem o valor da Seguro.
		/// </summary>
		public double ValorSeguro { get; set; }
		
		/// <summary>
		/// Propriedade que contem o valor a ser abatido da Seguro.
		/// </summary>
		public string Abatimento { get; set; }
		
		/// <summary>
		/// Propriedade que contem a recorrency da Seguro.
		/// </summary>
		public string Recorrencia { get; set; }
		
		/// <summary>
		/// Property that indicates whether the operation is exempt from insurance; this class does
		/// not tie it to ValorSeguro, so setting it true leaves the value unchanged.
		/// </summary>
		public bool IsentaSeguro { get; set; }
		#endregion

	}
}
