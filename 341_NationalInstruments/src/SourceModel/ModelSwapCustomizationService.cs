using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Manages any catalog item chooser customizations for Model Swap scenarios including controlling what
    /// choices are presented in the catalog item chooser.
    /// </summary>
    public class ModelSwapCustomizationService
    {
        /// <summary>
        /// Gets a collection of filepaths to use as choices for the model swap catalog item chooser
        /// </summary>
        /// <param name="content">System model content</param>
        /// <returns>Collection of filepaths to catalog items</returns>
        public virtual IEnumerable<XName> GetModelSwapCatalogItemChoices(ISystemModelContent content)
        {
            // Null content offers no choices.
            if (content == null)
            {
                return Enumerable.Empty<XName>();
            }
            var catalog = content.FindCatalog();
            var processFactory = content.Parent?.ProcessFactory;
            // Uses the factory's adoptable items when a factory exists and returns a list.
            // Otherwise every catalog key is a candidate.
            var xmlNames = processFactory?.AdoptableCatalogItems(content.Parent) ?? catalog.GetMetadata().Keys;

            var itemChoices = new List<XName>();
            foreach (var xmlName in xmlNames)
            {
                var metadata = catalog.GetMetadata(xmlName);

                var isPublished = metadata.AccessModifier == CatalogAccessModifier.Published;
                // A kind counts as related in either direction, more specific or more general.
                // Items with no Kind are never offered.
                var isRelatedKind = metadata.Kind != null && (metadata.Kind.IsKind(content.Kind) || content.Kind.IsKind(metadata.Kind));
                if (isPublished && isRelatedKind)
                {
                    itemChoices.Add(xmlName);
                }
            }
            return itemChoices;
        }

        /// <summary>
        /// Allows customization of the swap operation.
        /// </summary>
        /// <param name="originalProcess">The process that will have the swap occur for.</param>
        /// <returns>A memento object filled with details about the model swap.</returns>
        public virtual object PreModelSwap(IProcess originalProcess)
        {
            // Returning null means there is no memento; PostModelSwap receives whatever this
            // returns.
            return null;
        }

        /// <summary>
        /// Allows customizing properties of the new model after the swap.
        /// </summary>
        /// <param name="newProcess">The new Process (FamDescriptor) created from the catalog item.</param>
        /// <param name="memento">Anything that was returned from the PreModelSwap function.</param>
        public virtual void PostModelSwap(IProcess newProcess, object memento)
        {
        }
    }
}
