/*
 * Shows one shared-resource card on a system diagram and lets the user rename its alias in place.
 * OnApplyTemplate connects the control to its BaseCardViewModel: it copies the data source and
 * size, binds the alias text's weight and cursor, binds template parts named after resource
 * properties, and tracks hover over the alias text and the hover rectangle. The view model's
 * PropertyChanged keeps DataSource and those property bindings current. Renaming follows the base
 * edit flow: CanEditText gates it, EditText loads the current alias into the TextBlock, and
 * FinishEdit either applies the new name through a refactoring setter or restores the block's
 * binding.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.SharedResourceCollections.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.SharedResourceCollections.Design
{
    internal class CardControl : TextEditableSystemDiagramControl
    {
        /// <summary>
        /// Hover target taken from the template part "_cardHoverRegion"; it is assigned only in
        /// OnApplyTemplate, so the hover handler expects the template to have been applied.
        /// </summary>
        private Rectangle _cardRegion;

        /// <summary>
        /// Points the base class's text editing at the alias TextBlock, which stays null until
        /// OnApplyTemplate runs.
        /// </summary>
        public override TextBlock EditableTextBlock => AliasTextBlock;

        /// <summary>
        /// TextBlock for the card region
        /// </summary>
        public TextBlock AliasTextBlock { get; private set; }

        /// <summary>
        /// Shared resource card view model
        /// </summary>
        public BaseCardViewModel BaseCardViewModel => DataContext as BaseCardViewModel;

        /// <see cref="Control.OnApplyTemplate" />
        public override void OnApplyTemplate()
        {
            // DataContext must already be a BaseCardViewModel here, because BaseCardViewModel is a
            // plain cast of DataContext and is null for any other value.
            BaseCardViewModel.BindToView(this);

            DataSource = BaseCardViewModel.DataSource;
            Width = BaseCardViewModel.Width;
            Height = BaseCardViewModel.Height;

            // Later changes to the view model's DataSource or BindingElement are applied to this
            // control by CardControl_PropertyChanged.
            BaseCardViewModel.PropertyChanged += CardControl_PropertyChanged;

            AliasTextBlock = (TextBlock)GetTemplateChild("AliasName");

            // Source is set explicitly, so the binding does not depend on the TextBlock's
            // DataContext, which BindToViewModel may replace for template parts named after
            // resource properties.
            var aliasTextBlockFontWeightBinding = new Binding("CardBoldState")
            {
                Source = BaseCardViewModel
            };
            AliasTextBlock.SetBinding(TextBlock.FontWeightProperty, aliasTextBlockFontWeightBinding);

            var aliasCursorBinding = new Binding("AliasTextCursor")
            {
                Source = BaseCardViewModel
            };
            AliasTextBlock.SetBinding(CursorProperty, aliasCursorBinding);

            // The alias text and the hover rectangle share one handler, so the card counts as
            // hovered while the mouse is over either of them.
            AliasTextBlock.IsMouseDirectlyOverChanged += CardRegion_IsMouseDirectlyOverChanged;
            // Runs after the template is applied, since it looks up template children by name.
            BindToViewModel();

            _cardRegion = (Rectangle)GetTemplateChild("_cardHoverRegion");
            _cardRegion.IsMouseDirectlyOverChanged += CardRegion_IsMouseDirectlyOverChanged;

            // The base implementation runs last, after AliasTextBlock and the bindings exist.
            base.OnApplyTemplate();
        }

        private void CardControl_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // nameof(DataSource) yields the string "DataSource", which matches the view model's
            // property name of the same spelling.
            if (e.PropertyName == nameof(DataSource))
            {
                if (BaseCardViewModel != null)
                {
                    DataSource = BaseCardViewModel.DataSource;
                }
            }

            // A new BindingElement means the per-property sources are out of date, so they are
            // created and bound again.
            if (e.PropertyName == nameof(BaseCardViewModel.BindingElement))
            {
                BindToViewModel();
            }
        }

        private void CardRegion_IsMouseDirectlyOverChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (BaseCardViewModel != null)
            {
                // The two IsMouseOver values are ORed. For example, when the mouse moves from the
                // rectangle onto the alias text, the rectangle's change fires but
                // AliasTextBlock.IsMouseOver is true, so CardHover stays true.
                BaseCardViewModel.CardHover = _cardRegion.IsMouseOver || AliasTextBlock.IsMouseOver; 
            }
        }

        /// <summary>
        /// For each name in ResourceProperties, looks up a template child with that name. A name
        /// with no matching FrameworkElement is skipped without error. Each match gets its
        /// DataContext bound to a new object from CreateResourceProperty, so its own bindings
        /// resolve against that object.
        /// </summary>
        private void BindToViewModel()
        {
            foreach (var property in BaseCardViewModel.ResourceProperties)
            {
                var element = GetTemplateChild(property);
                if (element is FrameworkElement frameworkElement)
                {
                    // A Binding with no Path resolves to the Source object itself.
                    var propertyBinding = new Binding
                    {
                        Source = BaseCardViewModel.CreateResourceProperty(property)
                    };
                    frameworkElement.SetBinding(DataContextProperty, propertyBinding);
                }
            }
        }

        /// <see cref="TextEditableSystemDiagramControl.HighlightStartPosition" />
        public override NationalInstruments.Design.TextEntryStartPosition HighlightStartPosition => NationalInstruments.Design.TextEntryStartPosition.Selected;

        /// <see cref="Restricted.SystemDiagram.Design.TextEditableSystemDiagramControl.CanEditText(PlatformVisual)" />
        public override bool CanEditText(PlatformVisual source)
        {
            // With no view model the card cannot be renamed.
            if (BaseCardViewModel == null)
            {
                return false;
            }

            // Editing is allowed only when the view model permits renaming and the edit starts on
            // the alias text or on the card itself.
            return BaseCardViewModel.CanRename() && (source == EditableTextBlock || source == this);
        }

        /// <see cref="Restricted.SystemDiagram.Design.TextEditableSystemDiagramControl.EditText(PlatformVisual)"/>
        public override PlatformVisual EditText(PlatformVisual source)
        {
            // Accepts the same two origins as CanEditText; any other source gets NullVisual, and
            // no editor opens.
            if (source != AliasTextBlock && source != this)
            {
                return PlatformVisual.NullVisual;
            }

            // The white background marks the edit. Assigning Text directly replaces the "Value"
            // binding, which UpdateTextBlock restores once the edit ends.
            AliasTextBlock.Background = Brushes.White;
            AliasTextBlock.Text = BaseCardViewModel.SystemModelContent.AliasName;
            return AliasTextBlock;
        }

        /// <see cref="Restricted.SystemDiagram.Design.TextEditableSystemDiagramControl.CustomizeTextBox(PlatformVisual)" />
        public override void CustomizeTextBox(PlatformVisual box)
        {
            // Turning off AcceptsReturn keeps the alias on one line.
            if (box.AsFrameworkElement is TextBox textBox)
            {
                textBox.AcceptsReturn = false;
            }
        }

        /// <see cref="Restricted.SystemDiagram.Design.TextEditableSystemDiagramControl.EditText(NationalInstruments.Core.PlatformVisual, NationalInstruments.SourceModel.TextEditorNavigation)"/>
        public override PlatformVisual EditText(PlatformVisual source, NationalInstruments.SourceModel.TextEditorNavigation navigate)
        {
            // Only non-default navigation opens the alias editor, whatever the source; Default
            // returns NullVisual.
            if (navigate != NationalInstruments.SourceModel.TextEditorNavigation.Default)
            {
                AliasTextBlock.Background = Brushes.White;
                AliasTextBlock.Text = BaseCardViewModel.SystemModelContent.AliasName;
                return AliasTextBlock;
            }
            return PlatformVisual.NullVisual;
        }

        /// <see cref="Restricted.SystemDiagram.Design.TextEditableSystemDiagramControl.FinishEdit(PlatformVisual, NationalInstruments.SourceModel.TextEntryEditResult)"/>
        public override bool FinishEdit(PlatformVisual source, NationalInstruments.SourceModel.TextEntryEditResult result)
        {
            // Set only inside the refactor callback, so the method returns true only if
            // RefactorAndRenameOnUI calls that callback before it returns.
            var complete = false;
            if (result != NationalInstruments.SourceModel.TextEntryEditResult.Cancel && BaseCardViewModel != null)
            {
                var editSite = DocumentEditSite.GetEditSite(this);
                var refactorer = new NationalInstruments.SystemDiagram.Design.AliasNameRefactorSetter(BaseCardViewModel.SystemModelContent, editSite);
                // The new name is whatever the user left in AliasTextBlock.Text.
                refactorer.RefactorAndRenameOnUI(AliasTextBlock.Text, () =>
                {
                    UpdateTextBlock();
                    complete = true;
                });
            }
            else
            {
                // On Cancel or with no view model, the display is restored and nothing is renamed.
                UpdateTextBlock();
            }

            return complete;
        }

        private void UpdateTextBlock()
        {
            AliasTextBlock.Background = null;
            // Clears the edit background and rebinds Text to "Value", resolved against the
            // TextBlock's current DataContext.
            AliasTextBlock.SetBinding(TextBlock.TextProperty, new Binding("Value"));
        }
    }
}
