using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MetaDiagram.SourceModel
{
    /// <summary>
    /// Provides utilities for writing merge scripts.
    /// </summary>
    internal static class MergeScriptUtilities
    {
        /// <summary>
        /// Hides the value of the specified symbol of the <paramref name="content"/> if the value references content which is not part of the document.
        /// </summary>
        /// <param name="api">The merge script api.</param>
        /// <param name="content">The content to evaluate.</param>
        /// <param name="referenceSymbol">The reference symbol.</param>
        /// <param name="additionalSymbolsToHide">Additional symbols of the <paramref name="content"/> which should be hidden as well.</param>
        /// <returns><c>true</c> if the symbol value is hidden; otherwise, <c>false</c>.</returns>
        public static bool HideSymbolIfReferenceToUnselectedContent(MergeScriptApi api, SystemModelContent content, DynamicPropertySymbol referenceSymbol, params DynamicPropertySymbol[] additionalSymbolsToHide)
        {
            // Only symbols whose value type is system model content can refer to other content;
            // any other symbol is left visible.
            if (!typeof(ISystemModelContent).IsAssignableFrom(referenceSymbol.ValueType))
            {
                return false;
            }

            // A null content or an unset reference leaves the symbol visible.
            var referencedContent = content?.GetValueUnsafe<ISystemModelContent>(referenceSymbol);
            if (referencedContent == null)
            {
                return false;
            }

            // The document's elements are matched against the referenced content and all its
            // ancestors, so a reference to something nested in selected content stays.
            var documentContent = api.AllElements.OfType<ISystemDocumentContent>().Select(dc => dc.SystemModelContent);

            if (!referencedContent.SelfAndAncestorContent.Intersect(documentContent).Any())
            {
                // Substitutions go on the first prototype; First throws if the content has none.
                var substituteContent = content.Prototypes.First();
                // The reference symbol is hidden together with the additional symbols, so no
                // dependent value is generated without it.
                foreach (DynamicPropertySymbol symbol in additionalSymbolsToHide.Append(referenceSymbol))
                {
                    api.AddPropertySubstitution(new PropertySubstitution()
                    {
                        Element = substituteContent,
                        PropertyName = symbol.Name,
                        DoNotGenerate = true
                    });
                }
                return true;
            }
            return false;
        }
    }
}
