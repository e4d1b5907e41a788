namespace NationalInstruments.MocCommon.SourceModel
{
    using System.Collections.Generic;
    using System.Linq;
    using NationalInstruments.Core;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;

    /// <summary>
    /// A specialized implementation of DiagramUnplacedItems that is always empty.
    /// </summary>
    public class EmptyDiagramUnplacedItems : DiagramUnplacedItems
    {
        /// <summary>
        /// Initializes a new instance of <see cref="EmptyDiagramUnplacedItems"/> class.
        /// </summary>
        public EmptyDiagramUnplacedItems()
        {
        } // constructor

        /// <inheritdoc/>
        public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
        {
            // Nothing is ever added, so generation always sees an empty set.
            return Enumerable.Empty<Element>();
        } // ComponentsForGenerate

        /// <inheritdoc/>
        public override bool DoNotGenerateThisElement(ElementGenerationOptions options)
        {
            // The holder itself is never written out, which keeps saved files free of an empty
            // element.
            return true;
        } // DoNotGenerateThisElement

        /// <inheritdoc/>
        protected override bool UsesUniqueIdentifier
        {
            // No unique identifier is kept because this holder is not persisted.
            get { return false; }
        } // UsesUniqueIdentifier

        /// <inheritdoc/>
        public override void AddChild(IViewElement child)
        {
            // do nothing
        } // AddChild

        /// <inheritdoc/>
        protected override void AddParsedComponent(Element component)
        {
            // do nothing
        } // AddParsedComponent

        /// <inheritdoc/>
        public override void InsertChild(int index, IViewElement child)
        {
            // do nothing
        }

        /// <inheritdoc/>
        public override MergeResult Merge(MergeScriptResolver resolver, IEnumerable<Element> toMerge)
        {
            // Merging discards its input and reports an empty, non-null added list so callers can
            // enumerate it safely.
            return new MergeResult { ElementsAdded = new List<Element>() };
        }
    } // class
}
