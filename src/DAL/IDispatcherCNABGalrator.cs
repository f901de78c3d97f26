/*
 * Internal contract that returns the CNAB remittance proposals as a DataSet.
 */
using System.Data;

namespace TELVOVIO.BPOCartao.DAL
{
    internal interface IDispatcherCNABGalrator
    {
        DataSet ConsultarPropostasRemessaCNAB();
    }
}
