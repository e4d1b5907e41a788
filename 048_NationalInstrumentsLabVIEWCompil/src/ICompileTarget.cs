using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.LabVIEW.Compiler.Interfaces;
using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
using NationalInstruments.LabVIEW.SemanticAnalysis;

namespace NationalInstruments.LabVIEW.Compiler
{
    /// <summary>
    /// A compile target also acts as an analyzer target, so it sets the rules that semantic
    /// analysis checks against before any transform runs.
    /// </summary>
    public interface ICompileTarget : IAnalyzerTarget, IDisposable
    {
        /// <summary>
        /// Compiles the given compile spec into a package which can be targeted to the given execution target.
        /// </summary>
        IBuiltPackage Compile(ICompileSpec compileSpec);

        /// <summary>
        /// Returns a collection of all the transformations that need to be done to build a DFIRVI.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "DFIR",
            Justification = "TODO")]
        IEnumerable<IDFIRTransform> GetDFIRTransformSchedule(ICompileCache compileCache);
    }
}
