/*
 * Runs the compile target's schedule of DFIR transforms on one VI in order. Types are propagated
 * again after each transform, and the run stops with an exception at the first transform whose
 * result carries errors. The compile cache is only passed through to the target when it asks for
 * the schedule.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.LabVIEW.Compiler.Interfaces;
using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.LabVIEW.SemanticAnalysis;

namespace NationalInstruments.LabVIEW.Compiler
{
    /// <summary>
    /// Transform manager
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "DFIR", Justification = "TODO")]
    public class DFIRTransformManager
    {
        private readonly ICompileTarget _compileTarget;
        private readonly ICompileCache _compileCache;

        /// <summary>
        /// Constructs the transform manager
        /// </summary>
        public DFIRTransformManager(ICompileTarget compileTarget, ICompileCache compileCache)
        {
            Verifier.VerifyArgumentIsNotNull(compileTarget, "compileTarget");
            _compileTarget = compileTarget;
            // Not checked for null; it is forwarded as it is to GetDFIRTransformSchedule.
            _compileCache = compileCache;
            GenerateIntermediateDOTFiles = false;
        }

        /// <summary>
        /// Toggles graph layout of the transform manager
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "DOT", Justification = "TODO")]
        public bool GenerateIntermediateDOTFiles
        {
            get;
            set;
        }

        /// <summary>
        /// Executes and type propagates after executing transforms.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "dfir", Justification = "TODO")]
        public void ApplyTransforms(VirtualInstrument dfirVI)
        {
            Verifier.VerifyArgumentIsNotNull(dfirVI, "dfirVI");
            // Created once per call, so every semantic-analysis pass in the loop marks nodes
            // through the same token.
            var nodeMarkingToken = dfirVI.CreateSparseAttributeToken<bool>("DFIRTransformSemanticAnalysisNodeMarkingToken");
            IEnumerable<IDFIRTransform> tmSchedule = _compileTarget.GetDFIRTransformSchedule(_compileCache);
            foreach (IDFIRTransform t in tmSchedule)
            {
                t.Execute(dfirVI);
                // A new analyzer for each transform sees the graph as that transform left it, so
                // an error is blamed on the transform that introduced it.
                SemanticAnalyzer analyzer = new SemanticAnalyzer(dfirVI, _compileTarget);
                var messages = analyzer.PropagateTypesAfterTransforms(nodeMarkingToken);

                if (messages.AnyErrorInThisNodeOrItsChildren)
                {
                    // Transforms that already ran stay applied to dfirVI, and the rest of the
                    // schedule is skipped.
                    throw new SemanticAnalysisException(dfirVI,
                        dfirVI, analyzer.ListAllNodeUserMessages(false),
                         "A DFIR transform (" + t + ") has introduced errors in the DFIR VI " + dfirVI.Name + ".");
                }
            }
        }
    }
}
