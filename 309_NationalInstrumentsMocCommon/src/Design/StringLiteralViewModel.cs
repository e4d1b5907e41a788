/*
 * View model for a string constant: it builds an editable text box on demand, bound to the
 * literal's data, display mode and wrapping, and Generate describes a similar text box as typeless
 * XAML. Model changes to size-to-content and text display mode become notifications for
 * ViewSizeMode, TextWrapping and TextDisplayMode. Starting a resize drag turns size-to-content off
 * in a transaction, unless the literal sits inside an array. Placing the literal (other than by
 * paste) or double-clicking its view focuses the text box with all text selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.Design;

using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PanelCommon;
using SMElement = NationalInstruments.SourceModel.Element;
using TransactedTextBox = NationalInstruments.Design.TransactedTextBox;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{ 
    /// <summary>
    /// View model for literal strings.
    /// </summary>
    public class StringLiteralViewModel : LiteralViewModel,ILiteralModelXamlGeneratorHelper
    {
        /// <summary>
        /// Created on the first read of Content and reused afterwards; FocusEdit reads this field
        /// too.
        /// </summary>
        private TransactedTextBox _content;

        protected override bool HasDifferentVisualInsideArray
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="StringLiteralViewModel"/> class.
        /// </summary>
        /// <param name="literal">The literal.</param>
        public StringLiteralViewModel(SourceModel.ILiteralModel literal)
            : base(literal)
        {
            // The string behavior is found through the model's services and registered as an
            // observed element, so its TextDisplayMode changes can be handled in
            // ModelPropertyChanged; a model without one is not registered.
            var stringBehavior = this.Model.QueryService<SourceModel.IStringBehavior>().FirstOrDefault() as SMElement;
            if (stringBehavior != null)
            {
                this.NotificationManager.AddObserver(stringBehavior, this);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is resizable.
        /// </summary>
        public override bool Resizable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is resizable while contained within an array.
        /// </summary>
        public override bool ResizableInsideArray
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets the resize directions.
        /// We do not need to take into account whether the string is floating or not as it will
        /// never show resize handles anyway (Only "hard select" has ResizeDirections).
        /// </summary>
        public override ResizeDirections ResizeDirections
        {
            get
            {
                if (!Resizable)
                {
                    return ResizeDirections.None;
                }

                // All four edges and all four corners can be dragged; the inside-array case is
                // handled when a drag starts, not here.
                return ResizeDirections.Left | ResizeDirections.Top | ResizeDirections.Right | ResizeDirections.Bottom
                     | ResizeDirections.TopLeft | ResizeDirections.TopRight | ResizeDirections.BottomLeft | ResizeDirections.BottomRight;
            }
        }

        /// <summary>
        /// Create a resize adorner for this instance.
        /// </summary>
        /// <param name="softSelect">true to soft select; false to hard select.</param>
        /// <returns>The resize adorner.</returns>
        public override ResizeAdorner CreateResizeAdorner(bool softSelect)
        {
            // The drag-start handler is attached before the adorner is built, so the first drag of
            // any handle can switch size-to-content off.
            var options = GetResizeAdornerOptions(softSelect);
            var control = new ResizeControl(options);
            control.DragStarted += this.ResizeControlDragStarted;
            return new ResizeAdorner(View, EditControl, options, control);
        }

        /// <summary>
        /// Method which calls InvokeNotifyPropertyChanged when model property changed
        /// </summary>
        /// <param name="modelElement">Element where property changed event was fired</param>
        /// <param name="propertyName">Property name for which event was fired</param>
        /// <param name="transactionItem">Transaction item that changed the property</param>
        public override void ModelPropertyChanged(SMElement modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // SizeToContent drives both the view size mode and the wrapping, so both are announced
            // again; TextDisplayMode changes come from the observed string behavior.
            if (propertyName == nameof(SourceModel.ISizeToContentModel.SizeToContent))
            {
                NotifyPropertyChanged(nameof(ViewSizeMode));
                NotifyPropertyChanged(nameof(TextWrapping));
            }
            else if (propertyName == nameof(SourceModel.IStringBehavior.TextDisplayMode))
            {
                NotifyPropertyChanged(nameof(TextDisplayMode));
            }
        }

        /// <summary>
        /// Gets the text content of this node.
        /// </summary>
        public override object Content
        {
            get
            {
                // Built only once, so its bindings and focus handlers are wired a single time no
                // matter how often Content is read.
                if (_content == null)
                {
                    _content = new TransactedTextBox
                    {
                        HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch
                    };
                    _content.SetValue(Controls.StringControlBehavior.UseStringControlExtensionsProperty, true);
                    // This local Default is replaced by the TextDisplayMode binding set a few
                    // lines below.
                    _content.SetValue(Controls.StringControlBehavior.TextDisplayModeProperty, Controls.TextDisplayMode.Default);
                    _content.SetValue(Controls.StringControlBehavior.UseNewLineForLineEndingsProperty, true);
                    // The Data and TextDisplayMode bindings name no Source, so they resolve
                    // against the text box's data context; only the Data binding writes edits
                    // back.
                    _content.SetBinding(Controls.StringControlBehavior.UnformattedStringProperty, new Binding("Data") { Mode = BindingMode.TwoWay });
                    _content.SetBinding(Controls.StringControlBehavior.TextDisplayModeProperty, new Binding("TextDisplayMode"));
                    // TextWrapping binds explicitly to this view model, so it follows
                    // SizeToContent: Wrap when size-to-content is off, NoWrap otherwise.
                    _content.SetBinding(System.Windows.Controls.TextBox.TextWrappingProperty, new Binding("TextWrapping") { Source = this });
                    _content.TextBrush = PlatformBrushes.Text;
                    _content.Margin = LiteralLayoutData.TextContentMargin;
                    // IsFocused follows the text box: it is set on GotFocus and cleared on
                    // LostFocus.
                    _content.GotFocus += (sender, e) => this.IsFocused = true;
                    _content.LostFocus += (sender, e) => this.IsFocused = false;
                    _content.UseFormBehavior = true;
                    // AcceptsReturn lets Enter insert line breaks; the vertical scroll bar appears
                    // only when needed, and the horizontal one stays hidden.
                    _content.AcceptsReturn = true;
                    _content.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
                    _content.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
                }

                return _content;
            }
        }

        /// <summary>
        /// Gets the size mode of the view.  Defaults to <see cref="ViewSizeMode.Both"/>.
        /// </summary>
        public override ViewSizeMode ViewSizeMode
        {
            get
            {
                // Example: a model whose ISizeToContentModel reports false gives Both, a
                // user-sized view; a model without that service, or one reporting true, grows with
                // its content in both directions.
                if (!SizeToContent())
                {
                    return ViewSizeMode.Both;
                }

                return ViewSizeMode.HorizontalContentGrowth | ViewSizeMode.VerticalContentGrowth;
            }
        }

        /// <summary>
        /// Gets the TextWrapping mode of the view.  This will be <see cref="TextWrapping.Wrap"/>
        /// if <see cref="NationalInstruments.MocCommon.SourceModel.ISizeToContentModel.SizeToContent"/> is false.
        /// </summary>
        public TextWrapping TextWrapping
        {
            get
            {
                if (!SizeToContent())
                {
                    return TextWrapping.Wrap;
                }

                return TextWrapping.NoWrap;
            }
        }

        /// <summary>
        /// Gets the TextDisplayMode
        /// </summary>
        public Controls.TextDisplayMode TextDisplayMode
        {
            get
            {
                // Maps the model's display mode onto the control enum: a literal without a string
                // behavior shows Default, and any mode other than Default or Escaped throws
                // NotSupportedException.
                var stringBehavior = this.Model.QueryService<SourceModel.IStringBehavior>().FirstOrDefault();
                if (stringBehavior != null)
                {
                    switch (stringBehavior.TextDisplayMode)
                    {
                        case NationalInstruments.Core.SMTextDisplayMode.Default:
                            return Controls.TextDisplayMode.Default;
                        case NationalInstruments.Core.SMTextDisplayMode.Escaped:
                            return Controls.TextDisplayMode.Escaped;
                        default:
                            throw new NotSupportedException();
                    }
                }
                else
                {
                    return Controls.TextDisplayMode.Default;
                }
            }
        }

        /// <summary>
        /// This is overridden to avoid exposing the 'Show Front Panel' command on constants in array or cluster.
        /// </summary>
        /// <param name="paletteIdentifier">The palette identifier.</param>
        /// <returns>
        /// A task representing the asynchronous operation.
        /// </returns>
        public override Task<IEnumerable<ShellCommandInstance>> GetModesCommandsAsync(string paletteIdentifier)
        {
            var model = Literal;

            // Constants nested in an array or cluster get no mode commands at all; every other
            // literal gets the base list.
            if (SourceModel.LiteralHelpers.IsConstantInArray(model) || SourceModel.LiteralHelpers.IsConstantInCluster(model))
            {
                return Task.FromResult(Enumerable.Empty<ShellCommandInstance>());
            }

            return base.GetModesCommandsAsync(paletteIdentifier);
        }

        /// <inheritdoc />
        public override void Placed(PlacementReleaseEventArgs args)
        {
            base.Placed(args);

            // Only a completed placement that is not a paste puts the literal into edit mode.
            if (args.Status == PlacementStatus.Placed && !args.IsPaste)
            {
                this.FocusEdit();
            }
        }

        /// <inheritdoc />
        protected override void HandleDoubleClick(object sender, ExecutedRoutedEventArgs e)
        {
            // Editing starts only when the double-click's original source is the view visual
            // itself, not an element inside it.
            if (Equals(e.OriginalSource, View.Visual))
            {
                FocusEdit();
            }
        }

        private void FocusEdit()
        {
            // The text box is passed as a getter rather than a value, and the action focuses it
            // and selects all its text, so typing replaces the current string.
            this.BeginFocusEdit(() => _content, () =>
            {
                _content.Focus();
                _content.SelectAll();
            });
        }

        /// <summary>
        /// Returns false only when the model exposes ISizeToContentModel and that reports false; a
        /// missing service counts as size-to-content on.
        /// </summary>
        private bool SizeToContent()
        {
            var sizeToContent = this.Model.QueryService<SourceModel.ISizeToContentModel>().FirstOrDefault();
            if (sizeToContent != null && sizeToContent.SizeToContent == false)
            {
                return false;
            }

            return true;
        }

        private void ResizeControlDragStarted(object sender, System.Windows.Controls.Primitives.DragStartedEventArgs e)
        {
            //Resizing a constant that's in an array will cause the size-of the array to change instead, so its not possible to change the size
            if (IsContainedWithinArray(this.Model as SMElement))
            {
                return;
            }

            // The flag change is made inside one user-interaction transaction; without an
            // ISizeToContentModel the transaction is still committed, with nothing changed.
            using (var tran = TransactionManager.BeginTransaction("disable size to content", TransactionPurpose.UserInteraction))
            {
                var resizeModel = this.Model.QueryService<SourceModel.ISizeToContentModel>().FirstOrDefault();
                if (resizeModel != null)
                {
                    // With size-to-content off, ViewSizeMode becomes Both and TextWrapping becomes
                    // Wrap, so the drag sets an explicit size and long text wraps inside it.
                    resizeModel.SizeToContent = false;
                }

                tran.Commit();
            }
        }

        /// <summary>
        /// These cached names build the attached-property attribute names in Generate, each formed
        /// as this type name, a dot and the property's registered name.
        /// </summary>
        private static readonly string StringControlBehaviorName = typeof(Controls.StringControlBehavior).Name;

        private static readonly string UnformattedStringPropertyName = Controls.StringControlBehavior.UnformattedStringProperty.Name;

        private static readonly string TextDisplayModePropertyName = Controls.StringControlBehavior.TextDisplayModeProperty.Name;

        private static readonly string UseStringControlExtensionsPropertyName = Controls.StringControlBehavior.UseStringControlExtensionsProperty.Name;

        private static readonly string UseNewLineForLineEndingsPropertyName = Controls.StringControlBehavior.UseNewLineForLineEndingsProperty.Name;


        #region TypelessXaml Generation support

        /// <summary>
        /// Describes a text box with the same margin, brush, Enter and scroll settings as Content,
        /// placed in an array element background view, but with fixed values: wrapping is always
        /// Wrap, and the display mode is the value TextDisplayMode has when this runs, not a
        /// binding.
        /// </summary>
        public virtual TypelessXamlElement Generate(MarkupExtension valueBinding)
        {
            var container = XamlGenerationHelper.CreateTypelessElementForType(typeof(ArrayLiteralElementStockNineGridBackgroundView));

            var stringVisual = XamlGenerationHelper.CreateTypelessElementForType(typeof(TransactedTextBox));
            var textMargin = LiteralLayoutData.TextContentMargin;
            stringVisual.AttributePropertyValues.Add(
                new NameWithNamespace(FrameworkElement.MarginProperty.Name), textMargin);
            stringVisual.AttributePropertyValues.Add(
                new NameWithNamespace(Controls.Shell.ThinTextBox.UseFormBehaviorProperty.Name), true);
            stringVisual.AttributePropertyValues.Add(
                new NameWithNamespace(System.Windows.Controls.Primitives.TextBoxBase.AcceptsReturnProperty.Name), true);
            stringVisual.AttributePropertyValues.Add(
                new NameWithNamespace(TextBox.TextWrappingProperty.Name), TextWrapping.Wrap);
            stringVisual.AttributePropertyValues.Add(
                new NameWithNamespace(TextBoxBase.VerticalScrollBarVisibilityProperty.Name), ScrollBarVisibility.Auto);
            stringVisual.AttributePropertyValues.Add(
                new NameWithNamespace(TextBoxBase.HorizontalScrollBarVisibilityProperty.Name), ScrollBarVisibility.Hidden);
            stringVisual.AttributePropertyValues.Add(
                new NameWithNamespace(Controls.Shell.ThinTextBox.TextBrushProperty.Name), PlatformBrushes.Text.Brush);

            // Attached Properties from nationalinstruments.controls.StringControlBehavior
            stringVisual.AttributePropertyValues.Add(
                new NameWithNamespace(StringControlBehaviorName + "." + TextDisplayModePropertyName,
                ReflectionHelpers.GetXmlnsFromType(typeof(Controls.StringControlBehavior))), TextDisplayMode);

            stringVisual.AttributePropertyValues.Add(
                new NameWithNamespace(StringControlBehaviorName + "." + UseStringControlExtensionsPropertyName,
                ReflectionHelpers.GetXmlnsFromType(typeof(Controls.StringControlBehavior))), true);

            stringVisual.AttributePropertyValues.Add(
                new NameWithNamespace(StringControlBehaviorName + "." + UseNewLineForLineEndingsPropertyName,
                ReflectionHelpers.GetXmlnsFromType(typeof(Controls.StringControlBehavior))), true);

            // Without a value binding, the unformatted string attribute is left out, so the
            // generated text box has no source for its text.
            if (valueBinding != null)
            {
                stringVisual.AttributePropertyValues.Add(
                    new NameWithNamespace(StringControlBehaviorName + "." + UnformattedStringPropertyName,
                    ReflectionHelpers.GetXmlnsFromType(typeof(Controls.StringControlBehavior))), valueBinding);
            }

            container.ContentObjects.Add(stringVisual);

            return container;
        }
        #endregion 

        #region CreateCommandContent
        /// <summary>
        /// After the base commands, adds a size-to-content check box in the layout group and an
        /// escape-text check box in the format group of the configuration pane.
        /// </summary>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.LayoutGroupCommand))
                {
                    context.Add(TextDisplayConstantCommands.SizeToContentCommand, CheckBoxFactory.ForConfigurationPane);
                }

                using (context.AddGroup(ConfigurationPaneCommands.FormatGroupCommand))
                {
                    context.Add(StringConstantCommands.EscapeTextCommand, CheckBoxFactory.ForConfigurationPane);
                }
            }
        }
        #endregion

        private static bool IsContainedWithinArray(SMElement model)
        {
            // The ancestor search stops at the diagram, so only arrays between the literal and its
            // diagram count; a null model gives false.
            var array = model?.GetFirstAncestorOfType<PanelCommon.SourceModel.IArrayModel>(StopAtAncestor.Diagram);
            return array != null;
        }
    }
}
