using System;
using NationalInstruments.Restricted.MultirateDiagram.Analysis.Core;
using System.Runtime.Serialization;
using NationalInstruments.Core;
using NationalInstruments.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    /// <summary>
    /// Attributes attached to a DSPD diagram.
    /// </summary>
    [DataContract(IsReference = true)]
    public class DiagramAttributes : IAttributeCopier<DiagramAttributes>
    {
        /// <summary>
        /// Gets or sets The Optimization level to use in the LabVIEW compile.
        /// </summary>
        public int OptimizationLevel { get; set; }

        /// <summary>
        /// Gets or sets The design clock frequency. This frequency is desired but not guaranteed.
        /// </summary>
        public UInt64 DesignClockFrequencyHertz { get; set; }

        /// <summary>
        /// Gets or sets the step out breakpoint id.
        /// </summary>
        public ContentId InnerStepOutDebugProxyId { get; set; }

        /// <summary>
        /// Gets or sets the step out breakpoint id.
        /// </summary>
        public ContentId OuterStepOutDebugProxyId { get; set; }

        /// <summary>
        /// Gets or sets the parameter configurations of the DSPD diagram
        /// </summary>
        public IParameterConfigurations ParameterConfigurations { get; set; }

        /// <inheritdoc/>
        public void CopyAttributeFieldsTo(DiagramAttributes destination, NodeCopyInfo copyInfo)
        {
            // ParameterConfigurations is not copied, so the destination keeps whatever
            // configurations it already had.
            destination.OptimizationLevel = OptimizationLevel;
            destination.DesignClockFrequencyHertz = DesignClockFrequencyHertz;
            destination.InnerStepOutDebugProxyId = InnerStepOutDebugProxyId;
            destination.OuterStepOutDebugProxyId = OuterStepOutDebugProxyId;
        }
    }
}
