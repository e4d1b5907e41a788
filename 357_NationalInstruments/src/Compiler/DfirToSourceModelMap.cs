/*
 * Maps DFIR elements back to the source-model elements of one compilable envoy. Each element
 * carries stacks of source-model ids. A filter strategy picks one name from each stack, and names
 * that belong to another envoy are skipped. The instance method resolves the remaining ids through
 * the identifier dictionary and yields each model element with its subpart id. The static method
 * yields reference identifiers without resolving them, so it needs neither the model nor the
 * dictionary. Both methods are lazy iterators.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Compiler
{
    public class DfirToSourceModelMap
    {
        private readonly CompilableEnvoyName _sourceName;
        private readonly IdentifierDictionary _sourceModelIdentifierDictionary;
        private readonly IReflectableModel _model;

        public DfirToSourceModelMap(
            IReflectableModel model,
            CompilableEnvoyName sourceFileName,
            IdentifierDictionary sourceModelIdentifierDictionary)
        {
            _model = model;
            _sourceName = sourceFileName;
            _sourceModelIdentifierDictionary = sourceModelIdentifierDictionary;
        }

        public IEnumerable<Tuple<Element, string>> GetAllModelElements(DfirElement element)
        {
            // The default strategy searches every entry of each id stack, not just the last one.
            return GetAllModelElements(element, DfirToSourceModelMapFilterStrategy.CheckAllSourceModelIds);
        }

        public IEnumerable<Tuple<Element, string>> GetAllModelElements(
            DfirElement element,
            DfirToSourceModelMapFilterStrategy filterStrategy)
        {
            // Because the method is an iterator, this assertion runs only when enumeration starts,
            // not at the call.
            Log.Assert(1150098162u, element != null, "Element shouldn't be null.");

            // If no model is found for an id and the element is the DfirRoot,
            // fall back to the top-level message target of the model.
            foreach (var id in element.SourceModelIds)
            {
                var extendedQualifiedName = FilterIds(id, filterStrategy, _sourceName);
                // Ids produced while this element was compiled inside a different envoy do not
                // belong to this map and yield nothing.
                if (_sourceName != extendedQualifiedName.GetNameOfCompilableEnvoy())
                {
                    continue;
                }

                if (_sourceModelIdentifierDictionary.TryGetValue(extendedQualifiedName.SourceModelId, out var foundModel))
                {
                    // A dictionary hit whose value is null yields nothing, and unlike a miss it
                    // does not fall back to the top-level target.
                    if (foundModel != null)
                    {
                        yield return new Tuple<Element, string>(foundModel, extendedQualifiedName.SubpartId);
                    }
                }
                else if (element is DfirRoot && _model.TopLevelMessageTarget != null)
                {
                    yield return new Tuple<Element, string>(_model.TopLevelMessageTarget, extendedQualifiedName.SubpartId);
                }
            }
        }

        private static ExtendedQualifiedName FilterIds(SourceModelIdStack ids, DfirToSourceModelMapFilterStrategy filterStrategy, CompilableEnvoyName sourceName)
        {
            switch (filterStrategy)
            {
                case DfirToSourceModelMapFilterStrategy.CheckAllSourceModelIds:
                    // Picks the first entry in the stack that belongs to the given envoy, so a
                    // match at any nesting depth is found.
                    return ids.FirstOrDefault(e => e.GetNameOfCompilableEnvoy() == sourceName);
                case DfirToSourceModelMapFilterStrategy.CheckLastSourceModelId:
                    // Takes only the innermost name, even if it belongs to another envoy; the
                    // caller's envoy comparison then drops it.
                    return ids.LastName;
                default:
                    Log.Assert(3572206847u, false, "Invalid filter strategy.");
                    // An unrecognized strategy asserts and then returns Empty instead of throwing.
                    return ExtendedQualifiedName.Empty;
            }
        }

        public static IEnumerable<ModelReferenceIdentifier> GetAllModelReferenceIdentifiers(
            DfirElement element,
            DfirToSourceModelMapFilterStrategy filterStrategy,
            CompilableEnvoyName sourceName)
        {
            Log.Assert(184079668u, element != null, "Element shouldn't be null.");

            // Every id stack yields at most one identifier, whether or not it still resolves to an
            // existing element.
            foreach (var id in element.SourceModelIds)
            {
                var extendedQualifiedName = FilterIds(id, filterStrategy, sourceName);
                if (sourceName != extendedQualifiedName.GetNameOfCompilableEnvoy())
                {
                    continue;
                }

                // The two-argument form is used only when a subpart exists, so whole-element
                // references carry no subpart.
                if (extendedQualifiedName.HasSubpartId)
                {
                    yield return new ModelReferenceIdentifier(extendedQualifiedName.SourceModelId, extendedQualifiedName.SubpartId);
                }
                else
                {
                    yield return new ModelReferenceIdentifier(extendedQualifiedName.SourceModelId);
                }
            }
        }
    }
}
