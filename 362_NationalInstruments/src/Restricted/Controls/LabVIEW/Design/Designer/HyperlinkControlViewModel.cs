/*
 * Connects a hyperlink control's source model to its LVHyperlinkControl view in the designer.
 * Model property changes are routed by name onto the view, and the view's size changes are written
 * back into the model in separate non-user transactions. In-place text editing works as a pair of
 * calls: EditText stops the view from switching to its fast template, and FinishEdit reconciles
 * the edited text with the model's Content and allows switching again. After a run, the runtime
 * control's URL is compared with its content, and IsUrlSameAsContent is cleared when they differ.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// ViewModel for HyperlinkControl.
    /// </summary>
    public class HyperlinkControlViewModel : PanelControlViewModel, ITextEditable
    {
        #region Construction and Disposal

        /// <summary>
        /// Constructor.
        /// </summary>
        public HyperlinkControlViewModel(Element model)
            : base(model)
        {
        }

        #endregion

        #region Public Properties

        /// <inheritdoc />
        public override bool Resizable
        {
            // Always false, so the designer offers no resize handles; the model's size follows the
            // view through OnSizeChanged instead.
            get { return false; }
        }

        /// <inheritdoc />
        public virtual TextEntryStartPosition HighlightStartPosition
        {
            // When in-place editing starts, the last word of the text is selected.
            get { return TextEntryStartPosition.SelectLastWord; }
        }

        #endregion
        #region Protected Properties

        /// <inheritdoc />
        protected override ResourceUri ForegroundUri
        {
            get { return new ResourceUri(typeof(HyperlinkControlViewModel), "Resources/FrontPanel/Hyperlink"); }
        }

        #endregion

        #region ViewModelBase Overrides

        #region Public Methods

        /// <inheritdoc />
        public override Object CreateView()
        {
            // Each call creates a new LVHyperlinkControl; SetProperty and the editing methods
            // later cast ProxiedElement to this type.
            return new LVHyperlinkControl();
        }

        /// <inheritdoc />
        public override ViewSizeMode ViewSizeMode
        {
            get { return ViewSizeMode.Both; }
        }

        #endregion

        #endregion

        #region IRuntimeRevertable Members

        /// <inheritdoc/>
        public override void OnRunFinished(PlatformVisual runtimeVisual)
        {
            base.OnRunFinished(runtimeVisual);

            // AsType yields null when the runtime visual is not an LVHyperlinkControl, and then
            // the model is left unchanged.
            var runtimeHyperlinkControl = runtimeVisual.AsType<LVHyperlinkControl>();
            if (runtimeHyperlinkControl != null)
            {
                // This only ever clears the flag: if the URL seen at run end differs from the
                // displayed content, the model stops treating them as the same. Equal values leave
                // the flag as it was.
                if (!runtimeHyperlinkControl.TargetUrl.Equals((string)runtimeHyperlinkControl.Content))
                    ((HyperlinkControlModel)Model).IsUrlSameAsContent = false;
            }
        }

        #endregion
        #region PanelControlViewModel Overrides

        /// <inheritdoc />
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // The proxied view is expected to be an LVHyperlinkControl; the string cases below
            // write straight onto it rather than going through the base class.
            var control = this.ProxiedElement as LVHyperlinkControl;
            switch (identifier.Name)
            {
                case "TargetName":
                    control.TargetName = (string)value;
                    break;
                case "TargetUrl":
                    control.TargetUrl = (string)value;
                    break;
                case "Content":
                    control.Content = (string)value;
                    break;
                // Width and Height reach the base only when ViewAutoSize is false; by default the
                // view keeps its own size and OnSizeChanged copies it into the model.
                case "Width":
                case "Height":
                    // the view moves faster than the model so we look to the view size for the
                    // hyperlink
                    if (!ViewAutoSize)
                    {
                        base.SetProperty(identifier, value);
                    }
                    break;
                case "TextAlignment":
                    // Converts the model's SMTextAlignment to a WPF TextAlignment and sets it as
                    // the Block attached property on the control.
                    Block.SetTextAlignment(control, SMTextAlignmentConverter.ToTextAlignment((SMTextAlignment)value));
                    break;
                case "IsUrlSameAsContent":
                    // Don't do anything here. The view handles updating itself.
                    break;
                default:
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        /// <inheritdoc />
        protected override void OnBoundViewChanged(PlatformVisual oldView)
        {
            base.OnBoundViewChanged(oldView);
            if (oldView != null)
            {
                // Detaching from the previous view first means a replaced view no longer writes
                // its size into this model or sets its cursor.
                oldView.AsFrameworkElement.SizeChanged -= OnSizeChanged;
                oldView.AsFrameworkElement.QueryCursor -= OnQueryCursor;
            }
            if (this.View != null)
            {
                this.View.AsFrameworkElement.SizeChanged += OnSizeChanged;
                this.View.AsFrameworkElement.QueryCursor += OnQueryCursor;
            }
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Size changes are recorded in their own top-level transaction, not the user's edit,
            // so the model follows the auto-sized view.
            TransactionManager.TransactTopLevel("Update array model size", TransactionPurpose.NonUser,
                () =>
                {
                    var model = Model;
                    // The view's double sizes are narrowed to float for the model.
                    model.Width = (float)e.NewSize.Width;
                    model.Height = (float)e.NewSize.Height;
                });
        }

        private void OnQueryCursor(object sender, QueryCursorEventArgs e)
        {
            // An I-beam signals editable text unless the model has a control definition
            // dependency, in which case the arrow is shown; marking the event handled keeps other
            // handlers from replacing the cursor.
            e.Cursor = !Model.HasControlDefinitionDependency() ? Cursors.IBeam : Cursors.Arrow;
            e.Handled = true;
        }

        #endregion

        #region ITextEditable Members

        /// <inheritdoc />
        public virtual bool CanEditText(PlatformVisual source)
        {
            // Text editing is offered for any source visual.
            return true;
        }

        /// <inheritdoc />
        public virtual PlatformVisual EditText(PlatformVisual source)
        {
            (this.ProxiedElement as LVHyperlinkControl).CanSwitchToFastTemplateNow = false;
            // Switching to the fast template is turned off for the length of the edit, and the
            // same visual is returned as the edit target; FinishEdit turns switching back on.
            return source;
        }

        /// <inheritdoc />
        public virtual void CustomizeTextBox(PlatformVisual box)
        {
            // Lets the editing text box take Enter as a new line instead of ending the edit.
            box.AsType<TextBox>().AcceptsReturn = true;
        }

        /// <inheritdoc />
        public virtual string GetText(PlatformVisual source)
        {
            // The starting edit text comes from the model's Content, not from the view.
            return ((HyperlinkControlModel)Model).Content;
        }

        /// <inheritdoc />
        public virtual void SetText(PlatformVisual source, string value)
        {
            ((ContentControl)(this.ProxiedElement as LVHyperlinkControl)).Content = value;
        }

        /// <inheritdoc />
        public virtual PlatformVisual EditText(PlatformVisual source, TextEditorNavigation navigate)
        {
            // Only moving to the previous or next visual starts a new edit on this control; any
            // other navigation returns NullVisual.
            if (navigate == TextEditorNavigation.PreviousVisual || navigate == TextEditorNavigation.NextVisual)
            {
                return this.EditText(source);
            }
            return PlatformVisual.NullVisual;
        }

        /// <inheritdoc />
        public virtual bool FinishEdit(PlatformVisual source, TextEntryEditResult result)
        {
            var model = (HyperlinkControlModel)Model;
            // The source is cast to a TextBlock whose Text holds the edited value.
            var tb = (TextBlock)(FrameworkElement)source;
            var oldAlignment = tb.Text;
            // When the edited text differs from the model, the view is first reset to the model's
            // Content; then, unless the edit was cancelled, the model's Content is set to the
            // edited text.
            if (model.Content != oldAlignment)
            {
                this.SetText((PlatformVisual)tb, model.Content);
                if (result != TextEntryEditResult.Cancel) model.Content = oldAlignment;
            }
            (this.ProxiedElement as LVHyperlinkControl).CanSwitchToFastTemplateNow = true;
            // Returns true for every result other than Cancel.
            return result != TextEntryEditResult.Cancel;
        }


        #endregion

        #region IComponentViewModel virtuals

        #region Public Methods

        /// <inheritdoc/>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // Adds to the base commands: a colour-only foreground picker in the content font
            // subgroup, and the URL, current URL, content and URL-same-as-text commands in the
            // Behavior group.
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
                using (context.AddGroup(ContentFontSettingCommand.ContentFontSubgroupCommand))
                {
                    context.Add(StringCommands.StringForegroundCommand, new ColorBoxFactory { ColorOnly = true });
                }
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    context.Add(StringCommands.BindHyperlinkIsUrlSameAsDisplayTextCommand);
                    context.Add(StringCommands.BindHyperlinkUrlCommand);
                    context.Add(StringCommands.HyperlinkCurrentUrlCommand);
                    context.Add(StringCommands.BindHyperlinkContentCommand);
                    context.Add(CommandHelpers.SeparatorItem);
                }
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Whether the view should use autosize when changing properties
        /// </summary>
        protected virtual bool ViewAutoSize { get { return true; } }

    }
}
