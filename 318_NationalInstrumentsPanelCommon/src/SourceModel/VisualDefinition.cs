/*
 * Serves as the base for definitions that hold a control panel. It adds palette identifiers and
 * clipboard formats for plain and HTML panels, an undoable HtmlPanel flag, and queries over the
 * panel's top-level controls. After a parse, a registered fixup copies the flag onto the control
 * panel, so the panel ends up with the value read for the definition.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Definition that contains a panel
    /// </summary>
    public abstract class VisualDefinition : PanelDefinition
    {
        /// <summary>
        /// Palette identifier for a panel object
        /// </summary>
        public const string PaletteIdentifier = "Panel";
        
        /// <summary>
        /// Palette identifier for an html panel object
        /// </summary>
        public const string HtmlPaletteIdentifier = "HtmlPanel";

        /// <summary>
        /// Clipboard data format for a control
        /// </summary>
        public static readonly string ClipboardDataFormat =
            ClipboardFormatHelper.RegisterClipboardFormat(DragDrop.NIDataFormatPrefix + PaletteIdentifier, LocalizedStrings.VisualDocumentEditControl_ClipboardFormatName);

        /// <summary>
        /// Clipboard data format for an html panel
        /// </summary>
        public static readonly string HtmlClipboardDataFormat =
            ClipboardFormatHelper.RegisterClipboardFormat(DragDrop.NIDataFormatPrefix + HtmlPaletteIdentifier, LocalizedStrings.VisualDocumentEditControl_ClipboardFormatName);

        #region HtmlPanel

        /// <summary>
        /// The property is named by the HtmlPanel palette identifier, serialized as a Boolean and
        /// defaults to false; reads and writes go through the HtmlPanel property below.
        /// </summary>
        public static readonly PropertySymbol HtmlPanelSymbol = ExposeStaticProperty<VisualDefinition>(HtmlPaletteIdentifier,
            owner => owner.HtmlPanel,
            (owner, value) => owner.HtmlPanel = (bool)value,
            PropertySerializers.BooleanSerializer,
            false);

        private bool _htmlPanel;
        public bool HtmlPanel
        {
            get
            {
                return _htmlPanel;
            }
            set
            {
                // Assigning the current value is skipped, so no transaction entry is recorded for
                // it.
                if (_htmlPanel != value)
                {
                    var originalHtmlPanel = _htmlPanel;
                    _htmlPanel = value;
                    // The old and new values are enlisted with a callback that writes the field
                    // directly. Undo and redo therefore restore the flag without re-entering this
                    // setter or enlisting again.
                    TransactionRecruiter.EnlistPropertyItem (this, HtmlPaletteIdentifier, originalHtmlPanel, _htmlPanel, (d, _) => _htmlPanel = d, TransactionHints.Semantic);
                }
            }
        }

        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            // The fixup is registered only for parsed elements; a newly created definition does
            // not copy the flag to its panel this way.
            if (info.ForParse)
            {
                info.FixupRegistrar.RegisterPostParseFixup(this, PostParsePanel);
            }
        }

        private static void PostParsePanel(Element element, IElementServices services)
        {
            VisualDefinition visualDefinition = element as VisualDefinition;
            if (visualDefinition != null)
            {
                visualDefinition.ControlPanel.HtmlPanel = visualDefinition.HtmlPanel;
            }
        }

        #endregion

        /// <summary>
        /// Generate a create control merge script for this visual definition.
        /// </summary>
        /// <returns>The generated merge script.</returns>
        public abstract MergeScriptBuildResult CreateDefaultMergeScript();

        #region Public Methods

        /// <summary>
        /// Returns true as soon as one ungrouped control has no default bindable property. An empty
        /// panel, or one whose ungrouped controls all have one, gives false.
        /// </summary>
        public bool HasDecorations()
        {
            foreach(var control in ControlPanel.Components.OfType<UIModel>())
            {
                if(!control.IsGroupedControl() && control.ToBindable().DefaultBindableProperty == null)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Lazily yields the ungrouped UIModel components in panel order, skipping components of
        /// any other type.
        /// </summary>
        public virtual IEnumerable<UIModel> GetRootControls()
        {
            foreach (UIModel model in ControlPanel.Components.OfType<UIModel>())
            {
                if (!model.IsGroupedControl())
                    yield return model;
            }
        }

        /// <summary>
        /// Unlike GetRootControls, this checks only the owner's type, so any ungrouped control
        /// directly owned by an IRootPanel counts, whichever panel that is.
        /// </summary>
        public static bool IsRootVisual(UIModel model)
        {
            return model.Owner is IRootPanel && !model.IsGroupedControl();
        }

        #endregion

        #region Miscellaneous

        public abstract bool IsValid
        {
            get;
        }

        #endregion
    }
}
