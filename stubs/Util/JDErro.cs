// Stand-in for the maker's TELVOVIO.Util library: coded errors (written from this project's callers).
using System;
using TELVOVIO.Util.Excecoes;

namespace TELVOVIO.Util
{
    /// <summary>
    /// Levanta erros com código numérico.
    /// </summary>
    public static class JDErro
    {
        /// <summary>
        /// Lança uma JDErroException com o código e a mensagem informados; nunca retorna.
        /// </summary>
        /// <param name="pCodigo">Código do erro, por exemplo 106</param>
        /// <param name="pMensagem">Mensagem do erro</param>
        public static void GerarErro(int pCodigo, string pMensagem)
        {
            throw new JDErroException(pCodigo, pMensagem);
        }
    }
}

namespace TELVOVIO.Util.Excecoes
{
    /// <summary>
    /// Erro levantado por JDErro.GerarErro: a mensagem é a recebida e o código fica em Codigo.
    /// </summary>
    [Serializable]
    public class JDErroException : Exception
    {
        /// <summary>
        /// Código do erro.
        /// </summary>
        public int Codigo { get; }

        public JDErroException(int pCodigo, string pMensagem) : base(pMensagem)
        {
            Codigo = pCodigo;
        }
    }
}
