using System;

namespace TELVOVIO.BPOCartao.DML.Exceptions
{
    /// <summary>
    /// Exceção personalizada que será emitida no arquivo do Diário.
    /// Servirá para avisos, warnings e erros
    /// na apuração.
    /// </summary>
    public class MsgErroException : Exception
    {
        /// <summary>
        /// Construtor de exceção de erro que será emitido
        /// no arquivo Diário de um cliente.
        /// </summary>
        /// <param name="mensagem">Mensagem com erro que
        /// será emitida no Diário.</param>
        /// <param name="args">Parâmetros passados
        /// na mensagem de erro que será emitida no Diário.</param>
        public MsgErroException(string mensagem, params object[] args)
            : base(String.Format(mensagem, args))
        {
        }
    }

    /// <summary>
    /// Exceção personalizada que será emitida no arquivo do Diário.
    /// Servirá para avisos, warnings e erros
    /// na apuração.
    /// </summary>
    public class MsgWarningException : Exception
    {
        /// <summary>
        /// Construtor de exceção de warning que será emitido
        /// no arquivo Diário de um cliente.
        /// </summary>
        /// <param name="mensagem">Mensagem com warning que
        /// será emitida no Diário.</param>
        /// <param name="args">Parâmetros passados
        /// na mensagem de warning que será emitida no Diário.</param>
        public MsgWarningException(string mensagem, params object[] args)
            : base(String.Format(mensagem, args))
        {
        }
    }
}
