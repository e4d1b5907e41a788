/*
 * Base factory whose CreateData builds a T through the imported composition host.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Composition;

namespace NationalInstruments.GuidedHelpFramework.Interfaces
{
    public class SimpleDataType<T> : ISimpleDataType where T : AbstractSimpleData, new()
    {
        protected SimpleDataType() { }

        [Import]
        public ICompositionHost Host { get; set; }

        public AbstractSimpleData CreateData()
        {
            // Host is used unchecked, so it must be imported before this call.
            return Host.CreateInstance<T>() as AbstractSimpleData;
        }
    }
}
