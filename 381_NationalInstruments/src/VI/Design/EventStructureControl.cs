using System;
using System.Windows;
using System.Windows.Documents;
using NationalInstruments.Design;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Provides a visual user interface the <see cref="Model"/>.
    /// </summary>
    public sealed class EventStructureControl : StackedStructureControl
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="EventStructureControl"/> class.
        /// </summary>
        public EventStructureControl()
        {
        }

        #endregion

        #region FrameworkElement Overrides

        /// <summary>
        /// Overrides the <see cref="FrameworkElement.OnApplyTemplate"/> method.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (UserSelector != null)
            {
                // Stretch fills the block's width; with the 20-unit side margins set below, the
                // selector spans the block minus 40 units.
                UserSelector.HorizontalAlignment = HorizontalAlignment.Stretch;
                UserSelector.Margin = new Thickness(20, 0, 20, 0);
                // NaN clears any fixed width so the stretch alignment takes effect;
                // UpdateSelectorWidth is overridden empty so no width is set again later.
                UserSelector.Width = Double.NaN;
                UserSelector.Opacity = 1;
            }
        }

        #endregion

        #region Protected Properties

        /// <summary>
        /// Gets a value indicating wether if cases can be edited by the ui.
        /// </summary>
        /// <value>Allow editing of the structure.</value>
        protected override bool EnableCaseEditing
        {
            get { return false; }
        }


        /// <summary>
        /// Adjusts the width of the selector control to account for the config text.
        /// </summary>
        protected override void UpdateSelectorWidth()
        {
            //empty override with no code, we do not want this control to alter the selectors width.
        }

        /// <summary>
        /// Updates the structure.
        /// </summary>
        protected override void UpdatePattern()
        {
            if (Model.TransactionManager == null || SelectorText == null)
            {
                return;
            }
            // While the selector text is being edited its inlines are left as they are.
            if (InTextEdit)
            {
                return;
            }
            SelectorText.Inlines.Clear();
            InTextEdit = false;
            // The cast throws if the selected diagram is not an EventDiagram.
            NationalInstruments.VI.SourceModel.EventDiagram diagram = (NationalInstruments.VI.SourceModel.EventDiagram)(Model.SelectedDiagram);
            Run text = new Run() { Text = diagram.Pattern };
            SelectorText.Inlines.Add(text);
            // The selector is flagged as invalid whenever the selected frame has invalid events,
            // and the flag is cleared otherwise.
            SetIsInvalid(ComboBox, diagram.HasInvalidEvents);
            
        }

        #endregion
        public override bool IsSelectable(NationalInstruments.Core.PlatformVisual source)
        {
            // Always selectable, whatever the source visual, including null.
            return true;
        }
    }
}
