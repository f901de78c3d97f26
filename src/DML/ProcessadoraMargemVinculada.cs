/*
 * Marks a field, at most once, with one TiposCartao.ProcessadoraMargem value, which reflection can
 * later read from that field.
 */
using System;

namespace TELVOVIO.BPOCartao.DML
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class ProcessadoraMargemVinculada : Attribute
    {
        public TiposCartao.ProcessadoraMargem processadoraMargem { get; }

        public ProcessadoraMargemVinculada(TiposCartao.ProcessadoraMargem pProcessadoraMargem)
        {
            // The property has no setter, so the value is fixed once the attribute is constructed.
            processadoraMargem = pProcessadoraMargem;
        }
    }
}
