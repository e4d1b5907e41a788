using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A panel whose controls' sides attach to its guidelines (<see cref="GuidelineModel"/>): the panel owns its
    /// controls and its guidelines as components, and keeps the guidelines of each axis in order. Its controls stand at
    /// their own positions, as on a canvas (the comparison and the conversion take a panel as one). It is the base of the
    /// panel common model's control panels.
    /// </summary>
    public class GuidelinePanelModel : CanvasModel
    {
        /// <summary>The XML name of a guideline panel.</summary>
        public new const string ElementName = "GuidelinePanel";

        /// <summary>Whether the panel grows to hold its controls when they move or grow beyond its edges.</summary>
        public static readonly PropertySymbol AutoAdjustSizeSymbol = ExposePropertySymbol<GuidelinePanelModel>(nameof(AutoAdjustSize), false);

        /// <summary>Whether the panel is resizable (its controls follow its size); the default panel sizes depend on it.</summary>
        public static readonly PropertySymbol ResizablePanelSymbol = ExposePropertySymbol<GuidelinePanelModel>(nameof(ResizablePanel), false);

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, PlatformFrameworkNamespace.NamespaceName);

        /// <summary>
        /// Creates a guideline panel.
        /// </summary>
        /// <param name="info">How it is created.</param>
        /// <returns>The panel.</returns>
        [XmlParserFactoryMethod(ElementName, PlatformFrameworkNamespace.NamespaceName)]
        public static new GuidelinePanelModel Create(IElementCreateInfo info)
        {
            var panel = new GuidelinePanelModel();
            panel.Initialize(info);
            return panel;
        }

        /// <summary>
        /// Gets the width a new front panel is given: 640, the default panel width of the older generation's VI model (its
        /// DefaultPanelWidth preference); the tree names no other default for a resizable panel, so both take it.
        /// </summary>
        /// <param name="resizablePanel">Whether the panel is resizable.</param>
        /// <returns>The width.</returns>
        public static float GetDefaultFrontPanelWidth(bool resizablePanel)
        {
            return DefaultFrontPanelWidth;
        }

        /// <summary>
        /// Gets the height a new front panel is given: 480, the older generation's default panel height (see
        /// <see cref="GetDefaultFrontPanelWidth"/>).
        /// </summary>
        /// <param name="resizablePanel">Whether the panel is resizable.</param>
        /// <returns>The height.</returns>
        public static float GetDefaultFrontPanelHeight(bool resizablePanel)
        {
            return DefaultFrontPanelHeight;
        }

        private const float DefaultFrontPanelWidth = 640;
        private const float DefaultFrontPanelHeight = 480;

        /// <summary>Gets or sets whether the panel grows to hold its controls.</summary>
        public virtual bool AutoAdjustSize
        {
            get => ImmediateValueOrDefault<bool>(AutoAdjustSizeSymbol);
            set => SetOrReplaceImmediateValue(AutoAdjustSizeSymbol, value);
        }

        /// <summary>Gets or sets whether the panel is resizable (the panel and type definition models' default sizes take it).</summary>
        public bool ResizablePanel
        {
            get => ImmediateValueOrDefault<bool>(ResizablePanelSymbol);
            set => SetOrReplaceImmediateValue(ResizablePanelSymbol, value);
        }

        /// <summary>Gets the guidelines positioned along the panel's width, in order.</summary>
        public List<GuidelineModel> HorizontalGuidelines => Components.OfType<GuidelineModel>().Where(g => g.IsHorizontal).ToList();

        /// <summary>Gets the guidelines positioned along the panel's height, in order.</summary>
        public List<GuidelineModel> VerticalGuidelines => Components.OfType<GuidelineModel>().Where(g => !g.IsHorizontal).ToList();

        /// <summary>Gets the panel's controls (its components other than the guidelines).</summary>
        public override IEnumerable<IViewElement> Children => Components.Where(c => !(c is GuidelineModel)).OfType<IViewElement>();

        /// <summary>
        /// Adds a guideline positioned along the panel's width.
        /// </summary>
        /// <param name="guideline">The guideline.</param>
        public void AddHorizontalGuideline(GuidelineModel guideline)
        {
            guideline.IsHorizontal = true;
            AddGuideline(guideline);
        }

        /// <summary>
        /// Adds a guideline positioned along the panel's height.
        /// </summary>
        /// <param name="guideline">The guideline.</param>
        public void AddVerticalGuideline(GuidelineModel guideline)
        {
            guideline.IsHorizontal = false;
            AddGuideline(guideline);
        }

        /// <summary>
        /// Finds a guideline of one axis by its id.
        /// </summary>
        /// <param name="id">The id a control's side names.</param>
        /// <param name="isHorizontal">Whether it is a guideline along the width (a left or right side's).</param>
        /// <returns>The guideline, or null.</returns>
        public GuidelineModel GetGuideline(string id, bool isHorizontal)
        {
            return Components.OfType<GuidelineModel>().FirstOrDefault(g => g.IsHorizontal == isHorizontal && g.Id == id);
        }

        private void AddGuideline(GuidelineModel guideline)
        {
            if (guideline.Owner != this)
            {
                AddComponent(guideline);
            }
        }
    }
}
