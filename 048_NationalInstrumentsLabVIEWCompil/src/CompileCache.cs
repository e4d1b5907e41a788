/*
 * Answers requests for a VI's source DFIR by looking the VI up by name in the compile spec tree
 * rooted at the top-level spec given to the constructor.
 */
using NationalInstruments.LabVIEW.Compiler.Interfaces;
using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.LabVIEW.SemanticAnalysis;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.Compiler
{
    /// <summary>
    /// Compiler Cache
    /// </summary>
    public class CompileCache : ICompileCache
    {
        private VICompileSpec _topLevelCompileSpec;

        /// <summary>
        /// Constructs the CLR target compiler cache object.
        /// </summary>
        /// <param name="topLevelCompileSpec"></param>
        public CompileCache(VICompileSpec topLevelCompileSpec)
        {
            _topLevelCompileSpec = topLevelCompileSpec;
        }

        /// <summary>
        /// Implements the ICompilerCache interface.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public VirtualInstrument GetSourceDFIRFor(string viName)
        {
            // A spec that is missing or is not a VICompileSpec yields null instead of an
            // exception.
            var compileSpecForVi = _topLevelCompileSpec.GetCompileSpec(viName) as VICompileSpec;
            if (compileSpecForVi != null)
            {
                // Returns whatever the spec's GetCopyOfSourceDFIR gives for this VI.
                return compileSpecForVi.GetCopyOfSourceDFIR();
            }
            return null;
        }
    }
}
