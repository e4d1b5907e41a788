/*
 * Exposes composition metadata values as the IControlDesignInfo view used to filter control design
 * providers.
 */
using NationalInstruments.Core;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace NationalInstruments.PanelCommon.SourceModel
{
    public class ControlDesignInfoImplementation : MetadataViewBase, IControlDesignInfo
    {
        public ControlDesignInfoImplementation(System.Collections.Generic.IDictionary<string, object> metadataValues) : base(metadataValues)
        {
        }

        /// <summary>
        /// ControlDesignManager treats null or empty as a provider that must be asked about every
        /// design name.
        /// </summary>
        public IEnumerable<string> ProvidedControlDesigns { get; private set; }
    }
}
