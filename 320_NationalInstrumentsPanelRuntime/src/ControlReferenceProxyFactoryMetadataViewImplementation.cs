using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Default implementation of <see cref="IControlReferenceProxyFactoryMetadataView"/>.
    /// </summary>
    public class ControlReferenceProxyFactoryMetadataViewImplementation : MetadataViewBase, IControlReferenceProxyFactoryMetadataView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ControlReferenceProxyFactoryMetadataViewImplementation"/> class.
        /// </summary>
        /// <param name="metadataValues">Input metadata values dictionary.</param>
        public ControlReferenceProxyFactoryMetadataViewImplementation(IDictionary<string, object> metadataValues)
            : base(metadataValues)
        {
        }

        /// <summary>
        /// Gets the name of the kind of original MFT control this factory creates controls for.
        /// </summary> 
        public string ControlProxyKind { get; private set; }
    } // ControlReferenceProxyFactoryMetadataViewImplementation
}
