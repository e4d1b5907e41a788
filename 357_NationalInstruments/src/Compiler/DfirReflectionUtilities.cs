using System.Linq;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// The collection of all reflectors we create for a diagram mirrors the same functionality as reflectors
    /// but limits the scope of the functionality to changing the reflector on the diagram.
    /// </summary>
    public static class DfirReflectionUtilities
    {
        /// <summary>
        /// The reflector list is stored as a named sparse attribute on the graph under this key, so
        /// every graph has at most one list, created the first time it is asked for.
        /// </summary>
        private static readonly AttributeDescriptor _attributeName = new AttributeDescriptor("MoCReflectors", false);

        private static ReflectorList GetReflectorsCore(this DfirRoot graph)
        {
            // Creates the attribute on first access, so callers never see a null list even on a
            // graph that never had a reflector set.
            return graph.GetOrCreateNamedSparseAttributeToken<ReflectorList>(_attributeName)
                .GetAttribute(graph);
        }

        internal static void SetReflector(this DfirRoot graph, MocReflector reflector)
        {
            // A reflector whose compile specification differs from the graph's would describe a
            // different specialization, so the mismatch is rejected before anything is stored.
            Verifier.Verify(
                graph.CompileSpecification == reflector.CompileSpecification,
                ExceptionGenerator.InvalidState,
                $"The DfirRoot and MocReflector must have matching CompileSpecifications.");
            // The list itself refuses this call if it already holds any reflector, so a graph can
            // only get a reflector this way while its list is empty.
            graph.GetReflectorsCore().SetReflector(reflector);
        }

        /// <summary>
        /// Copies the first <see cref="MocReflector"/> found on <paramref name="originalDfirRoot"/> to <paramref name="outlinedDfirRoot"/>
        /// after changing the <see cref="CompileSpecification"/> of that coped <see cref="MocReflector"/> to
        /// <see cref="CompileSpecification"/> of <paramref name="outlinedDfirRoot"/>.
        /// </summary>
        public static void SetReflectorOnOutlinedDfirRoot(this DfirRoot outlinedDfirRoot, DfirRoot originalDfirRoot)
        {
            // This is a special case method for "outlined" dfir copies.
            // We will only take the first found reflector on the original DfirRoot and copy it so that any outlined Dfir roots will
            // at least contain some reflection information from where they orginated from
            MocReflector originalMocReflector = originalDfirRoot.GetFirstOrDefaultReflector();
            // Throws when the original graph has no reflector, so outlining a graph that was never
            // reflected fails here rather than producing an outlined graph with no source mapping.
            Verifier.VerifyArgumentIsNotNull(originalMocReflector, nameof(originalMocReflector));
            var copiedReflector = originalMocReflector.CopyReflectorAndChangeCompileSpecification(outlinedDfirRoot.CompileSpecification);
            outlinedDfirRoot.SetReflector(copiedReflector);
        }

        /// <summary>
        /// Also clears the first-reflector reference, so GetFirstOrDefaultReflector returns null
        /// afterwards.
        /// </summary>
        public static void RemoveAllReflectors(this DfirRoot graph)
        {
            graph.GetReflectorsCore().RemoveAllReflectors();
        }

        /// <summary>
        /// The active reflector is whichever one the Reflectors enumeration is currently yielding;
        /// outside an enumeration it is left at the last position reached.
        /// </summary>
        public static MocReflector GetActiveReflector(this DfirRoot graph)
        {
            return graph.GetReflectorsCore().GetActiveReflector();
        }

        public static MocReflector GetFirstOrDefaultReflector(this DfirRoot graph)
        {
            return graph.GetReflectorsCore().FirstOrDefaultReflector;
        }

        public static bool GetIsActiveReflectorFirstReflector(this DfirRoot graph)
        {
            return graph.GetReflectorsCore().IsActiveReflectorFirstReflector;
        }

        public static bool GetIsActiveReflectorLastReflector(this DfirRoot graph)
        {
            return graph.GetReflectorsCore().IsActiveReflectorLastReflector;
        }

        internal static System.Collections.Generic.IEnumerable<MocReflector> GetReflectors(this DfirRoot graph)
        {
            return graph.GetReflectorsCore().Reflectors;
        }

        public static void CopyReflectorsFromInlinedDfirRoot(this DfirRoot dfirRoot, DfirRoot inlinedDfirRoot)
        {
            var reflectors = dfirRoot.GetReflectorsCore();
            var inlinedReflectors = inlinedDfirRoot.GetReflectorsCore();
            reflectors.CopyReflectorsFrom(inlinedReflectors);
        }

        public static bool AreAnyReflectorsNotStale(this DfirRoot graph)
        {
            return graph.GetReflectorsCore().AreAnyReflectorsNotStale();
        }

        public static bool AreAnyReflectorsStale(this DfirRoot graph)
        {
            return graph.GetReflectorsCore().AreAnyReflectorsStale();
        }

        /// <summary>
        /// The copy is changed, not the original, so the source graph keeps its own compile
        /// specification.
        /// </summary>
        public static MocReflector CopyReflectorAndChangeCompileSpecification(this MocReflector reflector, CompileSpecification newCompileSpecification)
        {
            var copiedMocReflector = reflector.CopyMocReflector();
            copiedMocReflector.CompileSpecification = newCompileSpecification;
            return copiedMocReflector;
        }
    }

    /// <summary>
    /// Holds one reflector per envoy and tracks which one an in-progress enumeration of Reflectors
    /// has reached, so per-reflector work can ask whether it is on the first or last one.
    /// </summary>
    internal sealed class ReflectorList : IAttributeCopier<ReflectorList>
    {
        private readonly System.Collections.Generic.Dictionary<SourceModel.Envoys.Envoy, MocReflector> _reflectors =
            new System.Collections.Generic.Dictionary<SourceModel.Envoys.Envoy, MocReflector>();

        /// <summary>
        /// Index into the dictionary's enumeration order; only meaningful relative to that order,
        /// which Dictionary does not promise to keep after removals.
        /// </summary>
        private int _activeReflector;
        /// <summary>
        /// Remembers the first reflector ever added, independent of dictionary order; reset only by
        /// RemoveAllReflectors.
        /// </summary>
        private MocReflector _firstReflector;

        public ReflectorList()
        {
        }

        public void CopyReflectorsFrom(ReflectorList copyFrom)
        {
            // Copy the reflectors over from another list
            foreach (var reflector in copyFrom._reflectors.Values)
            {
                // Reflectors for an envoy already present are kept and the incoming one is
                // skipped, so copying from several lists never overwrites an existing entry.
                if (!_reflectors.ContainsKey(reflector.Envoy))
                {
                    var copiedMocReflector = reflector.CopyMocReflector();
                    _reflectors.Add(copiedMocReflector.Envoy, copiedMocReflector);
                    _firstReflector ??= copiedMocReflector;
                }
            }
        }

        public void SetReflector(MocReflector reflector)
        {
            Verifier.VerifyArgumentIsNotNull(reflector, nameof(reflector));
            // Precondition: the list must be empty, which makes the TryAdd below always succeed
            // and the new reflector always become the first.
            Verifier.Verify(
                !Reflectors.Any(),
                ExceptionGenerator.InvalidState,
                $"There should not be any reflectors when calling {nameof(SetReflector)}.");
            if (!_reflectors.ContainsKey(reflector.Envoy))
            {
                _reflectors.Add(reflector.Envoy, reflector);
                _firstReflector ??= reflector;
            }
        }

        public bool AreAnyReflectorsNotStale()
        {
            return _reflectors.Any(reflector => !reflector.Value.IsStale);
        }

        public bool AreAnyReflectorsStale()
        {
            return _reflectors.Any(reflector => reflector.Value.IsStale);
        }

        public System.Collections.Generic.IEnumerable<MocReflector> Reflectors
        {
            get
            {
                // Enumerating resets the active index and advances it after each yield, so
                // GetActiveReflector and the first/last checks reflect the element the consumer is
                // currently handling. Two overlapping enumerations share this one index.
                _activeReflector = 0;
                foreach (var reflector in _reflectors)
                {
                    yield return reflector.Value;
                    _activeReflector++;
                }
            }
        }

        public MocReflector FirstOrDefaultReflector => _firstReflector;

        /// <summary>
        /// With two reflectors this is true while the second (index 1) is being yielded; after a
        /// full enumeration the index equals Count, so this reads false.
        /// </summary>
        public bool IsActiveReflectorLastReflector => _activeReflector + 1 == _reflectors.Count;

        public bool IsActiveReflectorFirstReflector => _activeReflector == 0;

        public MocReflector GetActiveReflector()
        {
            // Returns null when empty or when an enumeration has run past the end, since the index
            // then equals Count.
            if (_reflectors.Count <= 0 || _activeReflector >= _reflectors.Count)
            {
                return null;
            }

            return _reflectors.ElementAt(_activeReflector).Value;
        }

        internal void RemoveAllReflectors()
        {
            _reflectors.Clear();
            _firstReflector = null;
        }

        public void CopyAttributeFieldsTo(ReflectorList destination, NodeCopyInfo copyInfo)
        {
            // An empty source leaves the destination untouched, including its active index.
            if (_reflectors.Count <= 0)
            {
                return;
            }

            destination.CopyReflectorsFrom(this);
            // Carries the enumeration position over so the copy reports the same active reflector
            // as the source.
            destination._activeReflector = _activeReflector;

            var sourceDfirRoot = copyInfo.SourceDfirRoot;
            var targetDfirRoot = copyInfo.TargetDfirRoot;

            // If we're copying the graph into another specialization of a MoC, we
            // want to change the compilespec on the MocReflector associated with
            // the graph.  Only do this with one MocReflector, till we get to multiple specializations.

            // If there is no source or target, or they are the same, return
            if (sourceDfirRoot is null || targetDfirRoot is null || sourceDfirRoot == targetDfirRoot)
            {
                return;
            }

            // If they have the same compile specification, return
            if (sourceDfirRoot.CompileSpecification == targetDfirRoot.CompileSpecification)
            {
                return;
            }

            // Only the first reflector's compile specification is retargeted; any others keep
            // their original one.
            var firstReflector = _reflectors.ElementAt(0).Value;

            // If the source is the same envoy name, update the compile specification
            if (sourceDfirRoot.Name.GetCompilableEnvoyName() == firstReflector.SourceName &&
                firstReflector.BuildSpec == sourceDfirRoot.BuildSpec)
            {
                // Relies on the destination's first entry being the copy of this list's first
                // entry, which holds when the destination was empty before CopyReflectorsFrom.
                destination._reflectors.ElementAt(0).Value.CompileSpecification = targetDfirRoot.CompileSpecification;
            }
        }
    }
}
