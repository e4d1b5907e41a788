/*
 * Shows one card on a system diagram: its template parts are linked to a BaseCardViewModel taken
 * from DataContext, and its alias name can be edited in place. OnApplyTemplate copies size and
 * DataSource from the view model, binds the alias text block's font weight and cursor, binds each
 * named resource label and hooks up hover tracking. Later PropertyChanged events from the view
 * model keep DataSource and the label bindings current. Editing goes CanEditText, then EditText,
 * then FinishEdit; FinishEdit passes the new text to an AliasNameRefactorSetter and afterwards
 * rebinds the text block.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;
using NationalInstruments;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SharedResourceCollections.Design;
using NationalInstruments.SharedResourceCollections.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.SharedResourceCollections.Design
{
    /// <exclude />
    internal class CardControl : TextEditableSystemDiagramControl
    {
        /// <summary>
        /// Hover target from the template part "_cardHoverRegion"; the hover handler reads it along
        /// with AliasTextBlock.
        /// </summary>
        private Rectangle _cardRegion;

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        public CardControl()
            : base()
        {
        }

        /// <inheritdoc />
        public override TextBlock EditableTextBlock => AliasTextBlock;

        /// <summary>
        /// Gets the alias name TextBlock.
        /// </summary>
        public TextBlock AliasTextBlock { get; private set; }

        /// <summary>
        /// Gets the associated view model for this control.
        /// </summary>
        public BaseCardViewModel BaseCardViewModel => DataContext as BaseCardViewModel;

        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            // OnApplyTemplate needs DataContext to already be a BaseCardViewModel, because every
            // step here goes through that property with no null check.
            BaseCardViewModel.BindToView(this);

            DataSource = BaseCardViewModel.DataSource;

            Width = BaseCardViewModel.Width;
            Height = BaseCardViewModel.Height;

            // The control stays subscribed after this, so a DataSource or BindingElement change
            // made later still reaches it.
            BaseCardViewModel.PropertyChanged += CardControl_PropertyChanged;

            // Font weight and cursor bind to the view model as an explicit Source, so they follow
            // CardBoldState and AliasTextCursor even if the text block's own DataContext is
            // changed later.
            AliasTextBlock = (TextBlock)GetTemplateChild("AliasName");
            var aliasNameStyleBinding = new Binding(nameof(BaseCardViewModel.CardBoldState))
            {
                Source = BaseCardViewModel
            };
            var cursorStyleBinding = new Binding(nameof(BaseCardViewModel.AliasTextCursor))
            {
                Source = BaseCardViewModel
            };
            AliasTextBlock.SetBinding(TextBlock.FontWeightProperty, aliasNameStyleBinding);
            AliasTextBlock.SetBinding(FrameworkElement.CursorProperty, cursorStyleBinding);
            // Both the alias text and the hover region use the same handler, so the card counts as
            // hovered while the pointer is over either one.
            AliasTextBlock.IsMouseDirectlyOverChanged += CardRegion_IsMouseDirectlyOverChanged;

            // This has to run after the template is applied, because BindToViewModel finds its
            // labels with GetTemplateChild.
            BindToViewModel();

            _cardRegion = (Rectangle)GetTemplateChild("_cardHoverRegion");

            _cardRegion.IsMouseDirectlyOverChanged += CardRegion_IsMouseDirectlyOverChanged;

            base.OnApplyTemplate();
        }

        private void CardControl_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The null check covers a DataContext that is no longer a BaseCardViewModel when the
            // event arrives.
            if (e.PropertyName == nameof(BaseCardViewModel.DataSource) && BaseCardViewModel != null)
            {
                DataSource = BaseCardViewModel.DataSource;
            }
            // A new BindingElement can change the resource property objects, so every label is
            // bound again.
            if (e.PropertyName == nameof(BaseCardViewModel.BindingElement))
            {
                BindToViewModel();
            }
        }

        private void CardRegion_IsMouseDirectlyOverChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (BaseCardViewModel != null)
            {
                // The result is an OR of the two IsMouseOver values, so moving from the region
                // onto the alias text leaves CardHover true.
                BaseCardViewModel.CardHover = _cardRegion.IsMouseOver || AliasTextBlock.IsMouseOver;
            }
        }

        private void BindToViewModel()
        {
            // Each resource property name is also used as a template part name. Names with no
            // matching FrameworkElement are skipped, and each label that is found gets its
            // DataContext bound to a newly created resource property object.
            foreach (var resourceProperty in BaseCardViewModel.ResourceProperties)
            {
                if (GetTemplateChild(resourceProperty) is FrameworkElement label)
                {
                    var binding = new Binding();
                    binding.Source = BaseCardViewModel.CreateResourceProperty(resourceProperty);
                    label.SetBinding(FrameworkElement.DataContextProperty, binding);
                }
            }
        }

        /// <inheritdoc />
        /// <remarks>
        /// Returns TextEntryStartPosition.SelectAllText.
        /// </remarks>
        public override TextEntryStartPosition HighlightStartPosition => TextEntryStartPosition.SelectAllText;

        /// <inheritdoc />
        public override bool CanEditText(PlatformVisual source)
        {
            if (BaseCardViewModel == null)
            {
                return false;
            }

            // Editing is allowed only when the view model allows a rename and the request comes
            // from the alias text block or from the card itself.
            return BaseCardViewModel.CanRename() && (source == EditableTextBlock || source == this);
        }

        /// <inheritdoc />
        public override PlatformVisual EditText(PlatformVisual source)
        {
            // Only the alias text block is editable, reached from itself or from this control.
            // Other sources return null.
            if (source != AliasTextBlock && source != this)
            {
                return null;
            }
            // Setting Text directly replaces the bound display value with the raw alias name, so
            // the editor starts from the real name; UpdateTextBlock restores the binding
            // afterwards.
            AliasTextBlock.Background = Brushes.White;
            AliasTextBlock.Text = BaseCardViewModel.SystemModelContent.AliasName;
            return AliasTextBlock;
        }

        /// <inheritdoc />
        public override void CustomizeTextBox(PlatformVisual box)
        {
            if (box.AsFrameworkElement is TextBox textbox)
            {
                // With AcceptsReturn off, the alias stays on one line and Return does not insert a
                // line break.
                textbox.AcceptsReturn = false;
            }
        }

        /// <inheritdoc />
        public override PlatformVisual EditText(PlatformVisual source, TextEditorNavigation navigate)
        {
            // Navigating back (to the previous visual) from the text yields no editor. Any other direction opens the alias
            // text block.
            if (navigate != TextEditorNavigation.PreviousVisual)
            {
                AliasTextBlock.Background = Brushes.White;
                AliasTextBlock.Text = BaseCardViewModel.SystemModelContent.AliasName;
                return AliasTextBlock;
            }
            // This overload returns the NullVisual object, while EditText(source) returns a plain
            // null for sources it rejects.
            return PlatformVisual.NullVisual;
        }

        /// <inheritdoc />
        public override bool FinishEdit(PlatformVisual source, TextEntryEditResult result)
        {
            // complete turns true only inside the rename callback, so the method returns true only
            // if the callback has run before RefactorAndRenameOnUI returns.
            bool complete = false;

            if (result != TextEntryEditResult.Cancel && BaseCardViewModel != null)
            {
                DocumentEditSite editSite = DocumentEditSite.GetEditSite(this);
                var aliasRefactorSetter = new AliasNameRefactorSetter(BaseCardViewModel.SystemModelContent, editSite);

                // On this path the text block is restored only when the callback runs, after the
                // rename has been applied.
                aliasRefactorSetter.RefactorAndRenameOnUI(AliasTextBlock.Text, () =>
                {
                    UpdateTextBlock();
                    complete = true;
                });
            }
            else
            {
                // A cancelled edit, or one with no view model, discards the typed text by
                // restoring the binding and returns false.
                UpdateTextBlock();
            }

            return complete;
        }

        private void UpdateTextBlock()
        {
            // Restore the alias name text block to its default background and the value
            // bound to the content's alias name.
            // Need to clear the background first, because binding does not clear existing explicitly
            // set values. Once cleared, binding will override the default value with whatever value is bound.
            AliasTextBlock.Background = null;
            // The path "Value" resolves against the text block's DataContext. Binding again is
            // required because setting Text in EditText removed the earlier binding.
            AliasTextBlock.SetBinding(TextBlock.TextProperty, new Binding("Value"));
        }
    }
}
