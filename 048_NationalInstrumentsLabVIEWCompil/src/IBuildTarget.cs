using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
using NationalInstruments.LabVIEW.SemanticAnalysis;
using NationalInstruments.LabVIEW.VI.SourceModel;
using VirtualInstrument = NationalInstruments.LabVIEW.DFIR.VirtualInstrument;
using SourceVirtualInstrument = NationalInstruments.LabVIEW.VI.SourceModel.VirtualInstrument;

namespace NationalInstruments.LabVIEW.Compiler
{
    /// <summary>
    /// Represents a named group of components associated one after the other to build a DFIRVI
    /// </summary>
    public interface IBuildTarget : IAnalyzerTarget, IDisposable
    {
        /// <summary>
        /// Builds and loads the DFIRVIs and the VIs associated with them into the appropriate servers.
        /// </summary>
        /// <param name="dfirVIs">dataflow VIs containing all of the attached information needed for building an entire HL block diagram tree.</param>
        /// <param name="vis">the corresponding VirtualInstrument to each item in dfirVis.</param>
        /// <returns>IExecutionTarget which can be used to run the component</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "dfir",
            Justification = "TODO")]
        IExecutionTarget BuildAndLoad(IList<VirtualInstrument> dfirVIs, IList<SourceVirtualInstrument> vis);

        /// <summary>
        /// Gets the transforms needed to build DFIRVIs for this build target
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate",
            Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "DFIR",
            Justification = "TODO")]
        IEnumerable<IDFIRTransform> GetDFIRTransformSchedule();
    }
}
