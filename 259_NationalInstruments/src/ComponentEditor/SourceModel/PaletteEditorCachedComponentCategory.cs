using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// A <see cref="PaletteEditorComponentCategory"/> that stores <see cref="PaletteElement"/>s in a cache.
    /// </summary>
    public class PaletteEditorCachedComponentCategory : PaletteEditorComponentCategory
    {
        /// <summary>
        /// Keys are weak so the cache does not keep envoys alive. WeakReference&lt;T&gt; compares
        /// by instance, so each Add makes a new key even for the same envoy. Entries are found only
        /// by enumerating.
        /// </summary>
        private readonly Dictionary<WeakReference<Envoy>, PaletteElement> _cachedPaletteElements = new Dictionary<WeakReference<Envoy>, PaletteElement>();

        /// <summary>
        /// Initializes a new instance of the <see cref="PaletteEditorCachedComponentCategory"/> class 
        /// and creates a new <see cref="NationalInstruments.SourceModel.PaletteCategory"/> using
        /// the provided name and identifier. It also adds the new category to the provided palette.
        /// </summary>
        /// <param name="componentNamespaceEnvoy">The <see cref="Envoy" /> for the component namespace.</param>
        /// <param name="paletteIdentifier">The palette identifier.</param>
        /// <param name="name">The name of the palette item that will be used for display purposes.</param>
        /// <param name="targetPaletteIdentifier">The identifier of the palette that is the target of the custom palette items created as children 
        /// in this <see cref="NationalInstruments.SourceModel.Envoys.PaletteComponentCategoryDefinition"/>.</param>
        public PaletteEditorCachedComponentCategory(Envoy componentNamespaceEnvoy, string paletteIdentifier, string name, string targetPaletteIdentifier)
            : base(componentNamespaceEnvoy, paletteIdentifier, name, targetPaletteIdentifier)
        {
        }

        /// <summary>
        /// Removes any uneeded element in this category.
        /// </summary>
        protected void RemoveInvalidCachedElements()
        {
            // The keys are copied first because entries are removed while looping.
            foreach (var value in _cachedPaletteElements.Keys.ToArray())
            {
                var targetEnvoy = GetTargetEnvoy(value);
                // An entry is dropped when its envoy was collected, is no longer valid, or no
                // cached element for it shows the envoy's last name segment any more (for example,
                // after a rename).
                if (targetEnvoy is null
                    || !targetEnvoy.IsValidState()
                    || !IsExistingUnderCategory(targetEnvoy))
                {
                    if (_cachedPaletteElements.TryGetValue(value, out var element))
                    {
                        RemoveElement(element);
                    }

                    _cachedPaletteElements.Remove(value);
                }
            }
        }

        /// <summary>
        /// Indicates if the provided envoy and the name of this category represents, when combined, an existing element in this category.
        /// </summary>
        protected bool IsExistingUnderCategory(Envoy envoyToCheck)
        {
            // envoyToCheck must be non-null. A collected entry yields null, so a null argument
            // would match it and then fail reading Name.
            foreach (var envoyElement in _cachedPaletteElements.ToArray())
            {
                var currentTargetEnvoy = GetTargetEnvoy(envoyElement.Key);
                // Don't check elements across different envoys.
                if (envoyToCheck == currentTargetEnvoy)
                {
                    // The match is by display text, so a cached element whose text differs from
                    // the envoy's current last name segment does not count.
                    if (envoyToCheck.Name.Last == envoyElement.Value.Display)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Ensures that the provided <paramref name="envoy"/> together with its provided <paramref name="paletteElement"/>
        /// are stored in the cache.
        /// </summary>
        protected void AddToCachedElements(Envoy envoy, PaletteElement paletteElement)
        {
            // This never throws for a duplicate, because every call creates a new WeakReference
            // key. Adding the same envoy twice leaves two entries.
            _cachedPaletteElements.Add(new WeakReference<Envoy>(envoy), paletteElement);
        }

        private Envoy GetTargetEnvoy(WeakReference<Envoy> envoyWeakReference)
        {
            envoyWeakReference.TryGetTarget(out var targetEnvoy);
            return targetEnvoy;
        }
    }
}
