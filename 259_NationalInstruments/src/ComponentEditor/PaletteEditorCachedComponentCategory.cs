using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor
{
    /// <summary>
    /// A component category which dynamically maintains the component palette item cache.
    /// </summary>
    public class PaletteEditorCachedComponentCategory : PaletteEditorComponentCategory
    {
        /// <summary>
        /// A dictionary keap between cached palette elements and their backing envoy
        /// </summary>
        private readonly Dictionary<WeakReference<Envoy>, PaletteElement> _cachedPaletteElements =
            new Dictionary<WeakReference<Envoy>, PaletteElement>();

        /// <summary>
        /// Initializes a new instance of the <see cref="PaletteEditorCachedComponentCategory" /> class.
        /// </summary>
        /// <param name="componentNamespaceEnvoy">The envoy for the component namespace.</param>
        /// <param name="paletteIdentifier">The globally unique palette identifier.</param>
        /// <param name="name">The name of the node to create.</param>
        /// <param name="targetPaletteIdentifier">Palette identifier source of the components that will be added to this category.</param>
        public PaletteEditorCachedComponentCategory(Envoy componentNamespaceEnvoy, string paletteIdentifier, string name, string targetPaletteIdentifier)
            : base(componentNamespaceEnvoy, paletteIdentifier, name, targetPaletteIdentifier)
        {
        }

        /// <summary>
        /// Removes all invalid cached elements from the palette.
        /// </summary>
        protected void RemoveInvalidCachedElements()
        {
            // Keys are copied first because entries are removed inside the loop.
            foreach (WeakReference<Envoy> envoyWeakReference in _cachedPaletteElements.Keys.ToArray())
            {
                // Null means the envoy has been collected, so the entry is stale.
                var paletteEnvoy = GetTargetEnvoy(envoyWeakReference);
                if (paletteEnvoy == null || // If the cached palette is deleted too fast, the envoy has been delete
                                            // from the weak reference table
                    !paletteEnvoy.IsValidState() || !IsExistingUnderCategory(paletteEnvoy))
                { // if it's not in the valid state anymore, it's considered as deleted or its palette element has been deleted under the control of this category
                    // Remove it from the cache book
                    PaletteElement removedElement;
                    // Removal from the palette happens before the cache entry is dropped, so the
                    // element is still reachable for removal.
                    if (_cachedPaletteElements.TryGetValue(envoyWeakReference, out removedElement))
                    {
                        RemoveElement(removedElement, true);
                    }

                    _cachedPaletteElements.Remove(envoyWeakReference);
                }
            }
        }

        /// <summary>
        /// Checks if a cached palette element existing under the control of this category
        /// </summary>
        /// <param name="envoyToCheck">Envoy to be checked</param>
        /// <returns>True, if this envoy has element under current category</returns>
        protected bool IsExistingUnderCategory(Envoy envoyToCheck)
        {
            // If one of the weak referenced envoy in the collection is same to one of the element envoy and has same name,
            // it means the element still under the control of current category
            foreach (var elementPair in _cachedPaletteElements.ToArray())
            {
                // WeakReference keys compare by instance, so matching is done on the target envoy
                // rather than by dictionary lookup.
                var paletteEnvoy = GetTargetEnvoy(elementPair.Key);
                if (envoyToCheck == paletteEnvoy)
                {
                    // The envoy's current last name must still equal the element's display text.
                    // After a rename, the element counts as no longer under this category.
                    if (envoyToCheck.Name.Last == elementPair.Value.Display)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Adds the element and envoy pair to _cachedPaletteElements
        /// </summary>
        /// <param name="envoy">The envoy you want to add</param>
        /// <param name="paletteElement">The palette element you want to add</param>
        protected void AddToCachedElements(Envoy envoy, PaletteElement paletteElement)
        {
            // A new WeakReference is created on each call, so adding the same envoy twice creates
            // two entries instead of throwing.
            _cachedPaletteElements.Add(new WeakReference<Envoy>(envoy), paletteElement);
        }

        /// <summary>
        /// Returns null once the envoy has been garbage collected.
        /// </summary>
        private Envoy GetTargetEnvoy(WeakReference<Envoy> envoyWeakReference)
        {
            Envoy target;
            envoyWeakReference.TryGetTarget(out target);
            return target;
        }
    }
}
