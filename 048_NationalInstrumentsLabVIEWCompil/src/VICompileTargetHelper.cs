/*
 * Turns a set of compile specs into DFIR VIs and runs a compile target's transforms over them.
 * GetDFIRForCompileSpecs collects each spec's DFIRVI in list order, then hands the list to
 * ApplyTransforms. ApplyTransforms treats the first spec as the top-level VI for one shared
 * CompileCache and one DFIRTransformManager, and transforms every VI in turn.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.LabVIEW.DFIR;

namespace NationalInstruments.LabVIEW.Compiler
{
    public static class VICompileTargetHelper
    {
        /// <summary>
        /// Returns a list of DFIRVIs based on the transformation pipe sequence
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists",
            Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "DFIR",
            Justification = "TODO")]
        public static List<VirtualInstrument> GetDFIRForCompileSpecs(
            IList<VICompileSpec> allCompileSpecs,
            ICompileTarget compileTarget)
        {
            List<VirtualInstrument> dfirVIs =
                new List<VirtualInstrument>(allCompileSpecs.Count);
            foreach (var compileSpec in allCompileSpecs)
            {
                // DFIRVI is built and semantically checked on first access and throws
                // SemanticAnalysisException on errors, so one bad spec stops the whole list.
                dfirVIs.Add(compileSpec.DFIRVI);
            }

            // The first spec is taken as the top-level VI, so an empty list throws here.
            ApplyTransforms(allCompileSpecs[0], dfirVIs, compileTarget);

            return dfirVIs;
        }

        /// <summary>
        /// Applies the correct transform sequence to the given DFIR. 
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "dfir",
            Justification = "TODO")]
        public static void ApplyTransforms(
            VICompileSpec topLevelVI,
            IList<VirtualInstrument> dfirVIs,
            ICompileTarget compileTarget)
        {
            DFIRTransformManager man = new DFIRTransformManager(compileTarget, new CompileCache(topLevelVI));

            foreach (VirtualInstrument vi in dfirVIs)
            {
                man.ApplyTransforms(vi);
            }
        }
    }
}
