using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Reflects the messages <see cref="ComputeErrorsToReflectTransform"/> collected on a graph onto the model of the
    /// graph's active reflector, as messages of one compile phase. The messages of the categories the compile could
    /// have changed replace those the last reflection of the phase placed; the others stay.
    /// </summary>
    public sealed class ReflectErrorsTransform : IDfirReflectionTransform
    {
        /// <summary>
        /// Initializes a reflection of the messages of <paramref name="compilePhase"/>.
        /// </summary>
        /// <param name="compilePhase">The phase the reflected messages belong to.</param>
        public ReflectErrorsTransform(CompilePhase compilePhase)
        {
            CompilePhase = compilePhase;
        }

        /// <summary>Gets the phase the reflected messages belong to.</summary>
        public CompilePhase CompilePhase { get; }

        /// <summary>
        /// Adds to <paramref name="transforms"/> what reflects the graph's messages in <paramref name="compilePhase"/>:
        /// the transform collecting them, then this one.
        /// </summary>
        /// <param name="transforms">The transforms of a compile phase.</param>
        /// <param name="compilePhase">The phase.</param>
        public static void AddErrorReflection(ICollection<IDfirTransformBase> transforms, CompilePhase compilePhase)
        {
            Verifier.VerifyArgumentIsNotNull(transforms, nameof(transforms));
            transforms.Add(new ComputeErrorsToReflectTransform());
            transforms.Add(new ReflectErrorsTransform(compilePhase));
        }

        /// <summary>Every reflector reflects messages.</summary>
        /// <param name="reflector">The reflector.</param>
        /// <returns>True for any reflector.</returns>
        public bool ImplementsMyReflectionInterface(MocReflector reflector) => reflector != null;

        /// <summary>Placing messages changes the model, so it runs in a transaction.</summary>
        public bool NeedsTransaction => true;

        /// <inheritdoc />
        public ThreadAndHierarchyLockingStrategy ThreadAndHierarchyLockingStrategy =>
            ThreadAndHierarchyLockingStrategy.RequiresUIThreadAndReadLockOnHierarchy;

        /// <inheritdoc />
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                CompileCanceledException.ThrowIt();
            }
            if (dfirRoot == null)
            {
                return;
            }

            var reflector = dfirRoot.GetActiveReflector();
            if (reflector != null && reflector.ShouldModifySourceModel(dfirRoot))
            {
                var messages = (ComputeErrorsToReflectTransformHelper.GetAllCollectedMessages(dfirRoot) ?? Enumerable.Empty<DfirElementAndMessages>()).ToList();
                reflector.ReflectMessages(dfirRoot, messages, GetCategoriesToReplace(dfirRoot, messages), CompilePhase);
            }

            // The changed categories are reset once the last reflector got them, so the next reflection of the graph
            // replaces only what changed after this one.
            if (reflector == null || dfirRoot.GetIsActiveReflectorLastReflector())
            {
                dfirRoot.ClearAllCategories();
            }
        }

        /// <summary>
        /// Gets the categories whose messages the reflection replaces: those marked changed since the last reflection,
        /// those of the reflected messages and the built-in ones semantic analysis always computes again.
        /// </summary>
        private static HashSet<string> GetCategoriesToReplace(DfirRoot dfirRoot, IEnumerable<DfirElementAndMessages> messages)
        {
            var categories = dfirRoot.GetAllChangedCategoriesAfterLastReflection();
            foreach (var message in messages.SelectMany(elementAndMessages => elementAndMessages.DfirMessages))
            {
                if (!string.IsNullOrEmpty(message.TransformCategory))
                {
                    categories.Add(message.TransformCategory);
                }
            }
            categories.Add(BuiltInMessageCategory.CompileTarget);
            categories.Add(BuiltInMessageCategory.Semantic);
            categories.Add(BuiltInMessageCategory.WireBreaking);
            categories.Add(SemanticAnalysisMessageCategories.Connection);
            categories.Add(SemanticAnalysisMessageCategories.Cycle);
            categories.Add(SemanticAnalysisMessageCategories.Direction);
            return categories;
        }
    }
}
