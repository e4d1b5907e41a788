using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.LabVIEW.DFIRVIModelTranslation;
using NationalInstruments.LabVIEW.SemanticAnalysis;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Naming;
using VirtualInstrument = NationalInstruments.LabVIEW.DFIR.VirtualInstrument;
using SourceVirtualInstrument = NationalInstruments.LabVIEW.VI.SourceModel.VirtualInstrument;

namespace NationalInstruments.LabVIEW.Compiler
{
    /// <summary>
    /// The VICompileSpec is a module for converting a non-DFIR VI into a DFIR VI.
    /// The output of this module - the DFIRVI - is what gets transformed into an IL.
    /// </summary>
    public sealed class VICompileSpec : ICompileSpec
    {
        private readonly SourceVirtualInstrument _sourceVI;

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF004:InstanceFieldsArePrefixedWithUnderscore",
            Justification = "TODO")]
        private VirtualInstrument _cachedDFIRVI;

        private readonly IAnalyzerTarget _analyzerTarget;

        /// <summary>
        /// Maps each VI name to its compile spec, holding this VI under its own name plus every VI
        /// it depends on directly or transitively. Built once on first access and never rebuilt, so
        /// later changes to the source VI's dependencies are not picked up.
        /// </summary>
        private Dictionary<string, VICompileSpec> _viAndDependencies;
        private Dictionary<string, VICompileSpec> VIAndDependencies
        {
            get
            {
                if (_viAndDependencies == null)
                {
                    // This VI is added before the walk so that a dependency cycle leading back to
                    // it stops at the ContainsKey check instead of recursing forever.
                    _viAndDependencies = new Dictionary<string, VICompileSpec>();
                    _viAndDependencies.Add(this.VIName, this);
                    RecursivelyGenerateCompileSpecsForDependencies(this, _viAndDependencies);
                }
                return _viAndDependencies;
            }
        }

        /// <summary>
        /// For getting a VI compile spec on a VI without a parent, and with no dependencies
        /// </summary>
        public static VICompileSpec CreateVICompileSpec(SourceVirtualInstrument sourceVI,
            IAnalyzerTarget analyzerTarget)
        {
            var spec = new VICompileSpec(sourceVI, analyzerTarget);

            return spec;
        }

        /// <summary>
        /// Gets all of the VI Spec dependents
        /// </summary>
        /// <returns>List of VI Compile Specs</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate",
            Justification = "TODO")]
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists",
            Justification = "TODO")]
        public List<VICompileSpec> GetVICompileSpecsForThisAndDependentVIs()
        {
            return VIAndDependencies.Values.ToList();
        }

        /// <summary>
        /// Recusively looks for SubVIs and other types of references and generates for each of those a VICOmpileSpec
        /// </summary>
        private static void RecursivelyGenerateCompileSpecsForDependencies(VICompileSpec sourceVISpec, Dictionary<string, VICompileSpec> viAndDependencies)
        {
            // Depth-first walk. The ContainsKey check makes a VI that is reached by several paths,
            // or through a cycle, get only one spec, namely the first one found.
            foreach (string name in sourceVISpec.GetAllDependencyNames())
            {
                if (!viAndDependencies.ContainsKey(name))
                {
                    // Returns null when the dependency is not a source VI, for example a library
                    // or other non-VI item. Such names are left out of the map, so GetCompileSpec
                    // returns null for them.
                    VICompileSpec dependentSpec = sourceVISpec.GetDependentVICompileSpec(name);
                    if (dependentSpec != null)
                    {
                        viAndDependencies.Add(name, dependentSpec);
                        // The recursion goes as deep as the dependency chain, so a very deep chain
                        // of subVIs uses a matching depth of stack.
                        RecursivelyGenerateCompileSpecsForDependencies(dependentSpec, viAndDependencies);
                    }
                }
            }
        }

        /// <summary>
        /// VICompileSpec constructor. 
        /// </summary>
        public VICompileSpec(SourceVirtualInstrument sourceVI, IAnalyzerTarget analyzerTarget)
        {
            Verifier.VerifyArgumentIsNotNull(sourceVI, "sourceVI");
            Verifier.VerifyArgumentIsNotNull(analyzerTarget, "analyzerTarget");

            _sourceVI = sourceVI;
            _analyzerTarget = analyzerTarget;
        }
        /// <summary>
        /// Gets and generates the DFIRVI on demand.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "DFIRVI",
            Justification = "TODO")]
        public VirtualInstrument DFIRVI
        {
            get
            {
                // The first read builds the DFIR and runs semantic analysis, so this getter can
                // throw SemanticAnalysisException. On failure nothing is cached, and the next read
                // tries again.
                if (_cachedDFIRVI == null)
                {
                    _cachedDFIRVI = RegenerateDFIRVI();
                }

                return _cachedDFIRVI;
            }

        }

        /// <summary>
        /// Gets a copy of the VI DFIR.  Use this when you don't want to mutate the one that is cached.  For instance, when copying VIs this is useful.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate",
            Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "DFIR",
            Justification = "TODO")]
        public VirtualInstrument GetCopyOfSourceDFIR()
        {
            // Builds a new DFIR every time and also reruns semantic analysis, so the copy shares
            // no state with the cached DFIRVI.
            return RegenerateDFIRVI();
        }

        public string VIName
        {
            get
            {
                // This name is the key in the dependency map and is matched ordinally against
                // dependency names.
                return (_sourceVI.Name).ToString();
            }
        }

        public string VINamespace
        {
            get
            {
                // The first namespace of the file is used. Without one, the project name is used
                // instead.
                if (_sourceVI.File.Namespaces.Count != 0)
                    return _sourceVI.File.Namespaces[0].Name.ToString();
                else
                    return _sourceVI.File.Envoy.Project.Name.ToString();
            }
        }

        public string GetXaml(XamlPlatformOption platform)
        {
            var fpElement = _sourceVI.FrontPanel;
            // A VI whose panel the UI thread has not made yet (a subVI loaded in the background) has none: its panel
            // XAML is empty, as AssemblyGenerator gives a VI without a front panel.
            return fpElement == null ? string.Empty : fpElement.GetXaml(XamlGeneratorOption.CompileTime, platform);
        }

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate",
            Justification = "TODO")]
        public IEnumerable<string> GetAllDependencyNames()
        {
            // The same query as in GetDependentVICompileSpec. The names reported here must match
            // the names checked there, or dependencies will be silently skipped.
            foreach (var dependency in _sourceVI.GetExternalDependencies(QualifiedDependentDepths.All))
            {
                yield return dependency.Name.ToString();
            }
        }

        public ICompileSpec GetCompileSpec(string name)
        {
            Verifier.VerifyArgumentIsNotNull(name, "name");

            VICompileSpec spec;
            if (VIAndDependencies.TryGetValue(name, out spec))
                return spec;
            else
                return null;
        }


        private VICompileSpec GetDependentVICompileSpec(string name)
        {
            Verifier.VerifyArgumentIsNotNull(name, "name");

            foreach (var dependency in _sourceVI.GetExternalDependencies(QualifiedDependentDepths.All))
            {
                // Only the first qualified object is checked, so a name that resolves to several
                // objects is judged by its first one alone.
                var qualifiedObject = dependency.QualifiedObjects.FirstOrDefault();
                if (qualifiedObject != null)
                {
                    var vi = qualifiedObject as SourceVirtualInstrument;
                    // The result is a new spec with its own caches, not a spec shared with other
                    // parents. Sharing happens only through the dependency map.
                    if (vi != null && string.CompareOrdinal(dependency.Name.ToString(), name) == 0)
                    {
                        return new VICompileSpec(vi, _analyzerTarget);
                    }
                }
            }
            return null;
        }



        /// <summary>
        /// Takes the TLVI source and uses the DFIR builder to create a DFIR version.
        /// </summary>
        /// <returns>DFIR VI object</returns>
        private VirtualInstrument RegenerateDFIRVI()
        {
            DFIRBuilder builder = new DFIRBuilder();
            // The builder walks the whole source VI, and its DFIRVI is read only after the walk
            // has finished.
            _sourceVI.AcceptVisitor(builder);
            VirtualInstrument dfirVI = builder.DFIRVI;

            SemanticAnalyzer sa = new SemanticAnalyzer(dfirVI, _analyzerTarget);
            sa.CheckSemantics();

            // At build time, it's OK to have valid only structures, as they get eliminated by constant propagation
            // later. It's not OK to have errors.
            if (sa.AnyErrors())
                throw new SemanticAnalysisException(dfirVI, dfirVI,
                    sa.ListAllNodeUserMessages(false),
                    "We cannot compile the VI named " + dfirVI.Name + "; Semantic analysis found errors in it.\nLook at the Messages window for more information.");

            return dfirVI;
        }
    }
}
