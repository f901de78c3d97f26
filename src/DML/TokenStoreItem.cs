using System;

namespace TELVOVIO.BPOCartao.DML
{
    /// <summary>
    /// Cached token plus what is needed to tell if it has expired, GeneratedAt plus ExpiresIn
    /// seconds.
    /// </summary>
    public class TokenStoreItem
    {
        /// <summary>
        /// Token Criptografado
        /// </summary>
        public string Token { get; set; }
        /// <summary>
        /// Data expiração do token em segundos
        /// </summary>
        public int ExpiresIn { get; set; }
        /// <summary>
        /// Data de geração do token
        /// </summary>
        public DateTime GeneratedAt { get; set; }
    }
}
