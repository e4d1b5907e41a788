/*
 * Describes a flexible-layout component as a visual element that persists under a fixed XML name,
 * carries an optional string dictionary of extras and defaults its margin to 4. It turns that
 * model into HTML through a nested generator. The generator works on the component's first child
 * that is not a follower. In the main path it writes the child's resize mode as an attribute and,
 * for three of the modes, width styles sized as a percent of the owner's available width. In the
 * legacy path it edits the child's CSS builder and may wrap the child's HTML node in an
 * aspect-ratio container.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using HtmlAgilityPack;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.HtmlControls.SourceModel;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    public class HtmlFlexibleLayoutComponentModel : HtmlFlexibleLayoutModel, IHtmlGeneratorProvider, IMergeTarget, IUpdateFromHtml
    {
        private const string ModelName = "HtmlFlexibleLayoutComponent";
        /// <summary>
        /// Name and namespace match the factory attribute below, so elements saved under this name
        /// load back into this model type.
        /// </summary>
        public override XName XmlElementName => XName.Get("HtmlFlexibleLayoutComponent", "http://www.ni.com/Controls.LabVIEW.Design");

        [XmlParserFactoryMethod("HtmlFlexibleLayoutComponent", "http://www.ni.com/Controls.LabVIEW.Design")]
        public static HtmlFlexibleLayoutComponentModel Create(IElementCreateInfo info)
        {
            var htmlFlexibleLayoutComponentModel = new HtmlFlexibleLayoutComponentModel();
            htmlFlexibleLayoutComponentModel.Init(info);
            return htmlFlexibleLayoutComponentModel;
        }

        /// <summary>
        /// Registered with a null default, so Extras reads null until a dictionary is set.
        /// </summary>
        [SymbolReference]
        public static readonly PropertySymbol ExtrasSymbol = ExposePropertySymbol<HtmlFlexibleLayoutComponentModel>("Extras", null);

        /// <summary>
        /// A fresh generator is built on each access; it keeps no state between calls.
        /// </summary>
        HtmlGenerator IHtmlGeneratorProvider.HtmlGenerator => new HtmlFlexibleLayoutComponentHtmlGenerator();

        public const int DefaultMargin = 4;

        /// <summary>
        /// Changes the margin default only for this type, so other models that share MarginSymbol
        /// keep their own default.
        /// </summary>
        static HtmlFlexibleLayoutComponentModel()
        {
            MarginSymbol.OverrideMetadata(
                new SerializablePropertySymbolMetadata(new SMThickness(DefaultMargin)),
                typeof(HtmlFlexibleLayoutComponentModel));
        }

        /// <summary>
        /// Merges only the incoming elements that are VisualModel, using the resolver's indexer.
        /// </summary>
        public MergeResult Merge(MergeScriptResolver resolver, IEnumerable<Element> toMerge) =>
            base.MergeChildren<VisualModel>(toMerge, resolver.Indexer);

        public const string ExtrasName = "Extras";

        public IDictionary<string, string> Extras
        {
            get => ImmediateValueOrDefault<IDictionary<string, string>>(ExtrasSymbol);
            set => SetOrReplaceImmediateValue(ExtrasSymbol, value);
        }

        private Type _propertyType;
        /// <summary>
        /// Extras is reported as string-typed; every other symbol is resolved by the base class,
        /// since the cached field is cleared just before it is tested.
        /// </summary>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case ExtrasName:
                    return typeof(string);
            }
            _propertyType = null;
            return _propertyType != null ? _propertyType : base.GetPropertyType(identifier);
        }

        public override XamlGenerationHelper XamlGenerationHelper => new HtmlXamlHelper();

        public void UpdateFromHtmlAttribute(string name, string value) =>
            this.FlexibleLayoutComponentModelUpdateFromHtmlAttribute(name, value);

        private class HtmlFlexibleLayoutComponentHtmlGenerator : HtmlFlexibleLayoutHtmlGenerator,
            IGenerateAdditionalDataForLegacyHtmlGenerators
        {
            public override string JsonModelKind => "niFlexibleLayoutComponent";

            public override string HtmlElementName => "ni-flexible-layout-component";

            public override void GenerateAdditionalData(
                UIModel model,
                TypelessHtmlElement uiElement,
                HtmlGenerationContext context)
            {
                base.GenerateAdditionalData(model, uiElement, context);
                this.GenerateControlResizeMode((HtmlFlexibleLayoutComponentModel) model, uiElement, context);
            }

            private void GenerateControlResizeMode(
                HtmlFlexibleLayoutComponentModel componentModel,
                TypelessHtmlElement uiElement,
                HtmlGenerationContext context)
            {
                // Follower children are skipped, so the first non-follower child counts as the
                // hosted control whose resize mode drives the output.
                VisualModel model = (VisualModel) IViewElementHelper.GetChildren((IViewElement) componentModel)
                    .FirstOrDefault<IViewElement>(
                        (Func<IViewElement, bool>) (x => !(x is IFollowerModel)));
                ControlResizeMode controlResizeMode = model.ControlResizeMode;
                VisualModel owner = componentModel.Owner as VisualModel;
                // Preview output, or a component whose owner is not a VisualModel, gets no resize
                // attribute or width styles; the owner is needed for the width percent.
                if (context.Hints == HtmlGenerationHints.PreviewMode || owner == null)
                    return;
                // Computed before the mode check but used only by the width styles below.
                double num = this.CalculateWidthPercent(componentModel);
                uiElement.AddHtmlProperty("control-resize-mode", JsonDataTypeSerializer.SerializeControlResizeMode(controlResizeMode));
                // The resize-mode attribute is written for every mode, but only FillContainer,
                // ConstrainToAvailableWidth and MaintainAspectRatio go on to get width, max-width
                // and min-width styles.
                if (controlResizeMode != ControlResizeMode.FillContainer && controlResizeMode != ControlResizeMode.ConstrainToAvailableWidth && controlResizeMode != ControlResizeMode.MaintainAspectRatio)
                    return;
                uiElement.AddCssStyleProperty("width",
                    string.Format("{0}%", (object) num));
                // The component can shrink as a percent of its owner, but no wider than its own
                // design width and no narrower than the child's MinWidth.
                uiElement.AddCssStyleProperty("max-width",
                    (string) JsonDataTypeSerializer.SerializePixelValue((object) ((VisualModel) componentModel).Width));
                uiElement.AddCssStyleProperty("min-width",
                    (string) JsonDataTypeSerializer.SerializePixelValue((object) model.MinWidth));
            }

            /// <summary>
            /// Legacy path: rather than setting attributes, it edits the already-built CSS builders
            /// and the component's HTML node in place.
            /// </summary>
            public void GenerateAdditionalData(
                IViewElement model,
                HtmlNode node,
                List<HtmlControlCssBuilder> cssBuilders)
            {
                var componentModel = (HtmlFlexibleLayoutComponentModel) model;
                VisualModel childModel = (VisualModel) IViewElementHelper.GetChildren(model)
                    .FirstOrDefault<IViewElement>(
                        (Func<IViewElement, bool>) (x => !(x is IFollowerModel)));
                ControlResizeMode controlMode = childModel.ControlResizeMode;
                string str = NationalInstruments.PanelCommon.SourceModel.HtmlRuntimeIdentifierHelpers.GetHtmlRuntimeIdentifier(childModel);
                // Finds the child's builder by the single-quoted ni-control-id text in its CSS;
                // First throws if no builder matches.
                HtmlControlCssBuilder child = cssBuilders.First<HtmlControlCssBuilder>(
                    (Func<HtmlControlCssBuilder, bool>) (x => x.StylesAsCss.Contains("ni-control-id='" + str + "'")));
                // Modes other than ConstrainToAvailableWidth and MaintainAspectRatio add nothing
                // here.
                switch (controlMode)
                {
                    case ControlResizeMode.ConstrainToAvailableWidth:
                        child.AddStyleWithDefaultSelector("min-width",
                            (string) JsonDataTypeSerializer.SerializePixelValue((object) childModel.MinWidth));
                        break;
                    // The child keeps its own min sizes, is moved into a new container div, and
                    // that div gets a builder whose padding sets its height.
                    case ControlResizeMode.MaintainAspectRatio:
                        AddAspectRatioCssToChildNode(childModel, child);
                        AddAspectRatioContainerAroundChildControl(node, str);
                        AddAspectRatioCssToAspectRatioContainer(childModel, cssBuilders, str);
                        break;
                }
            }

            private double CalculateWidthPercent(
                HtmlFlexibleLayoutComponentModel componentModel)
            {
                // For example, a component 150 wide in an owner with 600 available gives 100 × 150
                // / 600 = 25, written as "25%".
                float childrenForChild =
                    (componentModel.Owner as VisualModel).GetAvailableWidthForChildren();
                return 100f * (((VisualModel) componentModel).Width / childrenForChild);
            }

            private void AddAspectRatioContainerAroundChildControl(
                HtmlNode node,
                string childHtmlId)
            {
                // Searches only the node's direct children, and First throws if none carries the
                // matching ni-control-id.
                HtmlNode child =
                    node.ChildNodes.First<HtmlNode>((Func<HtmlNode, bool>) (x =>
                        x.GetAttributeValue("ni-control-id", string.Empty) == childHtmlId));
                HtmlNode aspectRatioDiv = this.CreateAspectRatioDiv(node, childHtmlId);
                aspectRatioDiv.AppendChild(child);
                node.RemoveChild(child);
                // The wrapper is appended after the remaining children, so the wrapped control now
                // comes last among the node's children.
                node.AppendChild(aspectRatioDiv);
            }

            private HtmlNode CreateAspectRatioDiv(HtmlNode node, string childHtmlId)
            {
                HtmlNode element = node.OwnerDocument.CreateElement("div");
                HtmlAttribute attribute1 =
                    node.OwnerDocument.CreateAttribute("class", "aspect-ratio-container");
                HtmlAttribute attribute2 = node.OwnerDocument.CreateAttribute("ni-control-id",
                    "aspect-ratio-container_" + childHtmlId);
                // Single quotes keep the markup in the same quoted form that the builder lookup
                // above searches for.
                attribute1.QuoteType = AttributeValueQuote.SingleQuote;
                attribute2.QuoteType = AttributeValueQuote.SingleQuote;
                element.Attributes.Add(attribute1);
                element.Attributes.Add(attribute2);
                return element;
            }

            private void AddAspectRatioCssToAspectRatioContainer(
                VisualModel childModel,
                List<HtmlControlCssBuilder> cssBuilders,
                string childHtmlId)
            {
                // Equals 100 × Height / Width; a 200 by 100 child gives 50. Because CSS percent
                // padding is measured against the container's width, the container's height
                // follows its width at the child's aspect ratio.
                float num =
                    100f / (childModel.Width / childModel.Height);
                HtmlControlCssBuilder controlCssBuilder = new HtmlControlCssBuilder("div",
                    "aspect-ratio-container_" + childHtmlId);
                controlCssBuilder.AddStyleWithDefaultSelector("padding-bottom", string.Format("{0}%", (object) num));
                cssBuilders.Add(controlCssBuilder);
            }

            private void AddAspectRatioCssToChildNode(
                VisualModel childModel,
                HtmlControlCssBuilder childCssBuilder)
            {
                childCssBuilder.AddStyleWithDefaultSelector("min-width",
                    (string) JsonDataTypeSerializer.SerializePixelValue((object) childModel.MinWidth));
                childCssBuilder.AddStyleWithDefaultSelector("min-height",
                    (string) JsonDataTypeSerializer.SerializePixelValue((object) childModel.MinHeight));
            }
        }
    }
}
