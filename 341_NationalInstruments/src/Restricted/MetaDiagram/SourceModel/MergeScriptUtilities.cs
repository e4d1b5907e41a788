using System;
using System.Linq;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MetaDiagram.SourceModel
{
    /// <summary>
    /// Merges resolver utility methods specific to the editing framework merge script api.
    /// </summary>
    internal static class MergeScriptUtilities
    {
        /// <summary>
        /// Hides the reference symbol and addition symbols to hide if the reference symbol value
        /// is deselected and not a dependent value in content still selected for the merge.
        /// </summary>
        /// <param name="api">Merge Script API used to add prototype map</param>
        /// <param name="content">Prototype content instance to hide dynamic properties on</param>
        /// <param name="referenceSymbol">The symbol referring to the cross-referenced content</param>
        /// <param name="additionalSymbolsToHide">Additional symbols to hide on the prototype content</param>
        public static bool HideSymbolIfReferenceToUnselectedContent(MergeScriptApi api, SystemModelContent content, DynamicPropertySymbol referenceSymbol, params DynamicPropertySymbol[] additionalSymbolsToHide)
        {
            // Symbols whose value type is not system model content are left alone, and false is
            // returned.
            if (!typeof(ISystemModelContent).IsAssignableFrom(referenceSymbol.ValueType))
            {
                return false;
            }

            // A null content or an unset reference also returns false, and nothing is hidden.
            var referencedContent = content?.GetValueUnsafe<ISystemModelContent>(referenceSymbol);
            if (referencedContent == null)
            {
                return false;
            }

            // The "<Master>" implementation of this method only handles root output and system view content references.
            // We also want this recognition for system model content cross references since system behind view use them
            var mergeSelectedSystemModelContent = api.AllElements.OfType<ISystemDocumentContent>().Select(dc => dc.SystemModelContent);
            // The reference is kept if the referenced content, or any ancestor of it, is the
            // system model content of an element in the merge.
            var hideReference = !referencedContent.SelfAndAncestorContent.Intersect(mergeSelectedSystemModelContent).Any();

            if (hideReference)
            {
                // Substitutions are attached to the first prototype only; this throws if the
                // content has no prototypes.
                var prototypeContent = content.Prototypes.First();
                // The reference symbol is appended last, so it is hidden together with the
                // additional symbols.
                foreach (var dynamicPropertySymbol in additionalSymbolsToHide.Append(referenceSymbol))
                {
                    api.AddPropertySubstitution(new PropertySubstitution()
                    {
                        Element = prototypeContent,
                        PropertyName = dynamicPropertySymbol.Name,
                        DoNotGenerate = true
                    });
                }
            }

            return hideReference;
        }
    }
}
