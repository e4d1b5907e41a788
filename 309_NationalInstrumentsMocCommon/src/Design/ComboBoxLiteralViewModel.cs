using System.Collections.Generic;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// ViewModel for a ComboBoxLiteral.
    /// </summary>
    public class ComboBoxLiteralViewModel : SelectorLiteralViewModel
    {
        private readonly ComboBoxBehavior _comboBoxModel;

        #region Constructor

        /// <summary>Initializes a new instance of the <see cref="ComboBoxLiteralViewModel"/> class</summary>
        public ComboBoxLiteralViewModel(ILiteralModel literal)
            : base(literal)
        {
            // The cast to Literal throws if the literal is not a Literal; the as-cast leaves
            // _comboBoxModel null if the behavior is not a ComboBoxBehavior.
            _comboBoxModel = ((Literal)literal).ModelBehavior as ComboBoxBehavior;
        }

        #endregion

        #region SelectorLiteralViewModel Overrides

        /// <summary>
        /// Gets the content margin.
        /// </summary>
        public override Thickness ContentMargin => new Thickness(5, 1, 5, 1);

        /// <summary>
        /// Gets a value indicating whether [allow undefined value entry].
        /// </summary>
        public override bool AllowUndefinedValueEntry => _comboBoxModel.AllowUndefinedValueEntry;

        /// <summary>
        /// Gets a value indicating value to be returned for the ForegroundResourcePath property for this
        /// ElementViewModel.
        /// </summary>
        public override string ForegroundResourcePath => EditableLiteralForegroundResourcePath;

        /// <summary>
        /// Gets the nine grid layers used to render the literal.
        /// </summary>
        public override IEnumerable<NineGridData> NineGridRenderData
        {
            get
            {
                // The combo box background is returned first so it sits underneath the base
                // layers.
                yield return GetSelectorBackground("ComboBoxLiteral");
                foreach (var layer in base.NineGridRenderData)
                {
                    yield return layer;
                }
            }
        }

        /// <summary>
        /// Examines the atomic actions that have occurred so far to see if we actually changed the value of a property that the visuals care about.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="args">Event args that provides more info about the event.</param>
        protected override void HandleAtomicActionComplete(object sender, AtomicActionCompleteEventArgs args)
        {
            // The base handler runs first so the control reflects the model before the selection
            // is checked.
            base.HandleAtomicActionComplete(sender, args);
            // Nothing is cleared while there is no control, no combo box behavior or no selected
            // item, which also keeps the SelectedItem.Value read below from failing.
            if (ConstantControl == null || _comboBoxModel == null || ConstantControl.SelectedItem == null)
            {
                return;
            }

            ClearSelectedItemOnViewIfNecessary(_comboBoxModel.Value);
        }

        /// <summary>
        /// Clears the SelectedItem on the view if the value stored in the backing model is unset and AllowDifferentText is false.
        /// This is done so that the ComboBox displays the empty string and the user can see that no default was selected in
        /// cases where we droppped a combobox wire constant onto a combo box without setting the default.
        /// </summary>
        private void ClearSelectedItemOnViewIfNecessary(object value)
        {
            // The selection is cleared only when the model value is the empty string, the
            // control's SelectedValue equals it, the selected item's own value does not, and
            // different text is not allowed.
            if (value.Equals(ConstantControl.SelectedValue)  && !value.Equals(ConstantControl.SelectedItem.Value) &&
                value.Equals(string.Empty) && !_comboBoxModel.AllowDifferentText)
            {
                ConstantControl.SelectedItem = null;
                // The text is cleared as well so the box shows empty rather than leftover text
                // from the old item.
                ConstantControl.TextValue = string.Empty;
            }
        }

        /// <summary>
        /// Creates the command content for the element's context menu
        /// </summary>
        /// <param name="context">The context in which new command content is being created</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.ItemsGroupCommand))
                {
                    // The items editor works on one literal at a time, so it is offered only when
                    // exactly one element is selected; the undefined-value checkbox is shown for
                    // any selection.
                    if (context.Selection.HasExactly(1))
                    {
                        context.Add(EditSelectorValuesCommand, new SelectorItemsEditorVisualFactory { ValueIsString = true });
                    }
                    context.Add(LiteralCommands.AllowUndefinedValueEntryCommand, CheckBoxFactory.ForConfigurationPane);
                }
            }
        }

        /// <summary>
        /// Sets the view's properties to match the model.
        /// </summary>
        /// <param name="control">Control that will display the comboBox</param>
        protected override void SetupView(SelectorConstantControl control)
        {
            base.SetupView(control);
            // Both flags are set after the base setup so they take precedence over anything the
            // base set.
            control.IsTextValueEditable = true;
            control.ForceSyncTextValue = true;
        }

        /// <summary>
        /// Used for derived classes to generate additional data needed for their own custom gooey control scenarios.
        /// </summary>
        /// <param name="selectorXaml">Gooey control that is being modified with new data</param>
        protected override void GenerateAdditionalData(TypelessXamlElement selectorXaml)
        {
            // This also reads _comboBoxModel without a null check.
            selectorXaml.AttributePropertyValues.Add(AllowUndefinedValueEntryPropertyName, _comboBoxModel.AllowUndefinedValueEntry);
        }
        #endregion
    }
}
