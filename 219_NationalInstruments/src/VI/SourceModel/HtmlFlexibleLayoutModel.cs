using System;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Base class for HTML Panel Layouts with resizeable containers that can be arranged, like the old front panel.
    /// </summary>
    public abstract class HtmlFlexibleLayoutModel:
        PanelLayoutControlModel,
        ILayoutModel,
        IHtmlGeneratorProvider
    {
        /// <summary>
        /// Initializes static members of the <see cref="HtmlFlexibleLayoutModel"/> class.
        /// </summary>
        static HtmlFlexibleLayoutModel()
        {
            // New flexible layouts default to Resize mode, so their containers can be resized on
            // the panel.
            VisualModel.ControlResizeModeSymbol.OverrideMetadata(
                new SerializablePropertySymbolMetadata(ControlResizeMode.Resize), typeof(HtmlFlexibleLayoutModel));

            // Clears the property attributes inherited for MinWidth and MinHeight on this type,
            // for both dimensions.
            VisualModel.MinWidthSymbol.OverrideMetadata(
                new SerializablePropertySymbolMetadata(PropertySymbolAttributes.None), typeof(HtmlFlexibleLayoutModel));
            VisualModel.MinHeightSymbol.OverrideMetadata(
                new SerializablePropertySymbolMetadata(PropertySymbolAttributes.None), typeof(HtmlFlexibleLayoutModel));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HtmlFlexibleLayoutModel"/> class.
        /// </summary>
        protected HtmlFlexibleLayoutModel()
        {
        }

        /// <summary>
        /// Gets a value indicating whether this container should be deleted when the user deletes its children.
        /// </summary>
        public virtual bool ShouldDeleteWhenEmpty
        {
            // A container left with no children is removed by default. Derived layouts override
            // this to keep empty containers.
            get { return true; }
        }

        /// <summary>
        /// Initializes the model after its creation.
        /// </summary>
        /// <param name="info">The element creation info.</param>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);

            // HTML Panel layouts do not need labels
            PanelLabel.SetShouldGetLabel(this, false);
        }

        /// <summary>Gets a value indicating whether descendant elements can provide a visual model reference.</summary>
        public override bool CanDescendantsProvideVisualModelReference
        {
            get { return true; }
        }

        /// <summary>Gets a value indicating whether this element can provide a visual model reference.</summary>
        public override bool CanProvideVisualModelReference
        {
            // The layout never supplies a visual model reference itself, but its descendants may.
            get { return false; }
        }

        /// <summary>Gets a value indicating whether descendant elements can provide their own diagram events.</summary>
        public override bool CanDescendantsProvideDiagramEvents
        {
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether a descendant element supports a particular diagram event.
        /// </summary>
        /// <param name="diagramEvent">The diagram event.</param>
        /// <returns>True if the descendant is supported; otherwise, false.</returns>
        public override bool IsDescendantEventSupported(IDiagramEvent diagramEvent)
        {
            // Every descendant event is accepted, whatever its kind.
            return true;
        }

        /// <summary>
        /// Queries for one service of this owner.
        /// </summary>
        /// <typeparam name="T"> Type of service to query for. </typeparam>
        /// <returns> The service of type T, or null if not found. </returns>
        public override QueryResult<T> QueryService<T>()
        {
            // Only the bounds-from-HTML behavior is special-cased, and it gets the shared
            // instance. Every other service request goes to the base class.
            if (typeof(T) == typeof(IUpdateBoundsFromHtmlBehavior))
            {
                return new QueryResult<T>(HtmlFlexibleLayoutUpdateBoundsFromHtmlBehavior.Instance as T);
            }
            return base.QueryService<T>();
        }

        /// <summary>
        /// Gets model should remove itself when layout system changes.
        /// </summary>
        public bool ShouldRemoveOnLayoutSystemChange
        {
            get { return true; }
        }

        /// <summary>
        /// Gets the generator that should be used.
        /// </summary>
        HtmlGenerator IHtmlGeneratorProvider.HtmlGenerator
        {
            get
            {
                // A new generator is created on each access. Nothing is cached.
                return new HtmlFlexibleLayoutHtmlGenerator();
            }
        }

        /// <summary>
        /// HTML generator for flexible layouts that does not generate the width and height properties.
        /// </summary>
        protected class HtmlFlexibleLayoutHtmlGenerator : PanelControlHtmlGenerator
        {
            public override string HtmlElementName
            {
                get { return string.Empty; }
            }

            public override string JsonModelKind
            {
                get { return string.Empty; }
            }

            protected override bool TryGenerateHtmlProperty(string propertyName,
                PropertyExpression propertyExpression,
                HtmlPropertyGenerationContext context)
            {
                // Returning false skips Width and Height, so the layout's fixed size is never
                // written to HTML. All other properties go to the base generator.
                if (propertyName == "Width" || propertyName == "Height")
                {
                    return false;
                }
                return base.TryGenerateHtmlProperty(propertyName, propertyExpression, context);
            }

            protected override bool TryGenerateJsonProperty(string propertyName,
                PropertyExpression propertyExpression,
                JsonPropertyGenerationContext context)
            {
                // Same exclusion for JSON. Keep this list in step with the HTML override.
                if (propertyName == "Width" || propertyName == "Height")
                {
                    return false;
                }
                return base.TryGenerateJsonProperty(propertyName, propertyExpression, context);
            }
        }
    }
}
