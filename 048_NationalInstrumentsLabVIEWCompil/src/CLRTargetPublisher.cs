using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.LabVIEW.Compiler
{
    /// <summary>
    /// Publisher implementation.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT015:TypeNamesDoNotUseMfcConventions", Justification = "TODO")]
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "CLR", Justification = "TODO")]
    [TargetModel("InProcessCLRTarget", UserFriendlyName = "CLR")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class CLRTargetPublisher : ITargetServicePublisher
    {
        /// <summary>
        /// Constructs a new CLRtargetPublisher object.
        /// </summary>
        public CLRTargetPublisher()
        {
        }
    }
}
