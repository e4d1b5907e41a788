using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.Restricted.VI.Design
{
    /// <summary>
    /// Encapsulates a Constant or Indicator which has been dragged from the diagram and that has not yet
    /// been placed by the user.
    /// </summary>
    public class UnplacedItemsPaletteLeaf : PaletteElementLeaf
    {
        /// <summary>
        /// Weak so a leaf left in the palette does not keep a removed model element alive; Element
        /// returns null once it is collected.
        /// </summary>
        private readonly WeakReference<IViewElement> _viewElementWeakReference;

        /// <summary>
        /// UnplacedItemsPaletteLeaf keyword.
        /// </summary>
        public const string UnplacedItemsPaletteLeafKeyword = "UnplacedItemsPaletteLeafKeyword";

        /// <inheritdoc/>
        public override string PaletteElementTypeIdentifier
        {
            get { return UnplacedItemsPaletteLeafKeyword; }
        }

        /// <summary>
        /// The visible element on the Palette
        /// </summary>
        public IViewElement Element
        {
            get
            {
                _viewElementWeakReference.TryGetTarget(out IViewElement viewElement);
                return viewElement;
            }
        }

        /// <summary>
        /// The name of the palette item.
        /// </summary>
        public string Name
        {
            get;
            private set;
        }

        /// <summary>
        /// Constructor for UnplacedItemsPaletteLeaf
        /// </summary>
        public UnplacedItemsPaletteLeaf(string name, string uniqueId, IViewElement element)
            :base(name, string.Empty, string.Empty, uniqueId, 0.5)
        {
            // Fixed ordering value 0.5 for every leaf; with manual ordering, insertion order
            // decides among them.
            _viewElementWeakReference = new WeakReference<IViewElement>(element);
            Name = name;
            // Adds a shared synonym so palette searches for it find every unplaced item.
            AddSynonyms(new[] { LocalizedStrings.UnplacedItemsPalette_Synonym });
        }
    }
}
