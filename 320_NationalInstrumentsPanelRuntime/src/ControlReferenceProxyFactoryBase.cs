using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Base implementation for <see cref="IControlReferenceProxyFactory"/>.
    /// </summary>
    public abstract class ControlReferenceProxyFactoryBase
    {
        #pragma warning disable SA1629, SA1648

        /// <summary>Gets or sets the <see cref="NationalInstruments.Composition.ICompositionHost"/>
        /// that can be used to delegate to the proxy creator for this factory.</summary>
        [Import]
        public ICompositionHost Host { get; set; }
        #pragma warning restore SA1629, SA1648
    }
}
