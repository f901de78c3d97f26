using TELVOVIO.BPOCartao.DML;
using System.Collections.Generic;
using System.Data;

namespace TELVOVIO.BPOCartao.DAL
{
    /// <summary>
    /// Contract for workflow settings, each with its linked activity numbers.
    /// </summary>
    internal interface IDispatcherParametrosEsteira
    {
        ParametrosEsteira ConsultarListaParametrosEsteira();
        /// <summary>
        /// Realiza a consulta no banco de dados de acordo com o codigo da esteira passado por parametro
        /// e retorna um objeto do tipo <code>ParametroEsteira </code> em memória.
        /// </summary>
        /// <param name="pIDEsteira">Codigo da esteira que sera usado para realiza a consulta no banco de dados.</param>
        /// <returns>Retorno do tipo <code> ParametroEsteira </code> </returns>
        ParametroEsteira ConsultarParametroEsteira(int pIDEsteira);
        /// <summary>
        /// Returns the new setting id, which the activity link and delete calls need; the action
        /// hour arrives as a string.
        /// </summary>
        int IncluirParametrosEsteira(int pCodigoEsteira, int pDiasAtividade, string pUsuarioEsteira, TiposCartao.TipoAcaoEsteira pAcaoEsteira, string pLoginCadastro, string pHoraAcaoEsteira, int pMotivo);
        /// <summary>
        /// The login is passed so the removal can be attributed to a user.
        /// </summary>
        void ExcluirParametrosEsteira(int pIDEsteira, string pLoginUsuario);
        /// <summary>
        /// Links one activity to a setting; call once for each activity after the setting exists.
        /// </summary>
        void IncluirParametrosEsteiraAtividades(int pIDEsteira, int pNumeroAtividade);
        List<int> ConsultarAtividadesParametroEsteira(int pIDEsteira);
        /// <summary>
        /// Proposals stalled in the workflows, for use with the inactivity days set above.
        /// </summary>
        DataSet ConsultarPropostasParadasEsteiras();
    }
}
