/*
 * Lets a designer edit a scale's label in place. A label template sets LabelHook on its TextBlock,
 * and the change callback subscribes a mouse handler. The template also binds the Scale attached
 * property to the nearest ScaleHost's Scale. SetupLabelForDesigner stores the scale's view model
 * on that Scale, so a click can find the view model, select it through the selection tool, and
 * open an AdornerHelper. The helper lays a TextBox over the label. When editing ends with Enter,
 * Escape or loss of focus, FinishedEditing reports the TextBlock, and the text is written to the
 * owning ScaleHost's Scale.Label.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// Designer class for adorning text on a scale with a textbox.
    /// </summary>
    public static class CartesianScaleLabelEditorHelper
    {
        /// <summary>
        /// LabelDataTemplateString
        /// </summary>
        public static readonly string LabelDataTemplateString = NationalInstruments.Core.LocalizationHelpers.NotLocalized(@"<DataTemplate xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation"" xmlns:x=""http://schemas.microsoft.com/winfx/2006/xaml"" xmlns:cVM=""clr-namespace:NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;assembly=NationalInstruments.Controls.LabVIEW.Design"" xmlns:niPrim=""clr-namespace:NationalInstruments.Controls.Primitives;assembly=NationalInstruments.Controls"">
                <TextBlock Text=""{{Binding Path=., Mode=TwoWay}}"" 
                           cVM:CartesianScaleLabelEditorHelper.LabelHook=""true"" 
                           cVM:CartesianScaleLabelEditorHelper.Scale=""{{Binding RelativeSource={{RelativeSource FindAncestor, AncestorType={{x:Type niPrim:ScaleHost}}}}, Path=Scale}}"" 
                           Cursor=""IBeam"" TextAlignment=""Center""
                           FontFamily=""{0}"" FontSize=""{1}"" FontStyle=""{2}"" FontWeight=""{3}"" TextDecorations=""{4}"" Foreground=""{5}""/>
              </DataTemplate>");

        /// <summary>
        /// Backing store for the Scale attached property.
        /// </summary>
        public static readonly DependencyProperty ScaleProperty = DependencyProperty.RegisterAttached(
            "Scale",
            typeof(Scale),
            typeof(CartesianScaleLabelEditorHelper),
            new PropertyMetadata(null));

        /// <summary>
        /// Backing store for the AttachedViewModel attached property.
        /// </summary>
        private static readonly DependencyProperty AttachedViewModelProperty = DependencyProperty.RegisterAttached(
            "AttachedViewModel",
            typeof(ScaleBaseViewModel),
            typeof(CartesianScaleLabelEditorHelper),
            new PropertyMetadata(null));

        /// <summary>
        /// Backing store for the Label attached property.
        /// </summary>
        public static readonly DependencyProperty LabelHookProperty = DependencyProperty.RegisterAttached(
            "LabelHook",
            typeof(bool),
            typeof(CartesianScaleLabelEditorHelper),
            new PropertyMetadata(false, LabelHookChanged));

        /// <summary>
        /// SetupLabelForDesigner
        /// </summary>
        /// <param name="scaleViewModel">ScaleViewModel</param>
        /// <param name="view">Scale</param>
        /// <param name="labelTemplate">DataTemplate</param>
        public static void SetupLabelForDesigner(ScaleBaseViewModel scaleViewModel, Scale view, DataTemplate labelTemplate)
        {
            // The view model is stored on the Scale object itself, not on the label, because the
            // click handler reaches it by reading the label's Scale attached property and then
            // this property on that Scale.
            SetAttachedViewModel(view, scaleViewModel);
            // Replacing the template is what makes the labels editable; LabelDataTemplateString
            // describes a template whose TextBlock carries LabelHook and the Scale binding that
            // this code relies on.
            view.LabelTemplate = labelTemplate;
        }

        /// <summary>
        /// Gets the Scale from the provided UIElement.
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static Scale GetScale(UIElement element)
        {
            // In the label template this value comes from a binding to the nearest ScaleHost
            // ancestor's Scale, so it stays unset until the label is in that visual tree.
            return (Scale)element.GetValue(ScaleProperty);
        }

        /// <summary>
        /// Sets the Scale on a UIElement
        /// </summary>
        /// <param name="element"></param>
        /// <param name="axis"></param>
        public static void SetScale(UIElement element, Scale axis)
        {
            // A static Get/Set pair is what lets XAML use Scale as an attached property on the
            // template's TextBlock.
            element.SetValue(ScaleProperty, axis);
        }

        /// <summary>
        /// GetAttachedViewModel
        /// </summary>
        /// <param name="element">DependencyObject</param>
        /// <returns>ScaleViewModel</returns>
        private static ScaleBaseViewModel GetAttachedViewModel(DependencyObject element)
        {
            // Private, so the only value it returns is one stored by SetupLabelForDesigner, and
            // null for a Scale that was never set up.
            return ((ScaleBaseViewModel)element.GetValue(AttachedViewModelProperty));
        }

        /// <summary>
        /// SetAttachedViewModel
        /// </summary>
        /// <param name="element">DependencyObject</param>
        /// <param name="viewModel">ScaleViewModel</param>
        private static void SetAttachedViewModel(DependencyObject element, ScaleBaseViewModel viewModel)
        {
            // Stored as a dependency property value on the Scale, so it stays for as long as the
            // Scale object does.
            element.SetValue(AttachedViewModelProperty, viewModel);
        }

        /// <summary>
        /// LabelHookChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void LabelHookChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ((TextBlock)sender).PreviewMouseLeftButtonDown += LabelOnMouseLeftButtonDown;
        }

        /// <summary>
        /// GetLabelHook
        /// </summary>
        /// <param name="element">UIElement</param>
        /// <returns>bool</returns>
        public static bool GetLabelHook(UIElement element)
        {
            // Paired with SetLabelHook so XAML can set LabelHook as an attached property.
            return (bool)element.GetValue(LabelHookProperty);
        }

        /// <summary>
        /// SetLabelHook
        /// </summary>
        /// <param name="element">UIElement</param>
        /// <param name="value">bool</param>
        public static void SetLabelHook(UIElement element, bool value)
        {
            // Setting this to true in the template raises LabelHookChanged, which casts the target
            // to TextBlock, so LabelHook may only be attached to TextBlocks.
            element.SetValue(LabelHookProperty, value);
        }

        /// <summary>
        /// LabelOnMouseLeftButtonDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="mouseButtonEventArgs"></param>
        private static void LabelOnMouseLeftButtonDown(object sender, MouseButtonEventArgs mouseButtonEventArgs)
        {
            // The sender is the TextBlock that LabelHookChanged subscribed, and its Scale attached
            // property leads back to the view model.
            var textBlock = sender as TextBlock;
            var viewModel = GetAttachedViewModel(GetScale(textBlock));
            // A scale that never went through SetupLabelForDesigner has no view model; the
            // selection step is then skipped, but editing still starts.
            if (viewModel != null)
            {
                var selectionTool = SelectionToolViewModel.GetSelectionTool(viewModel);
                if (selectionTool != null)
                {
                    // Selecting the scale's view model makes the scale the designer's current
                    // selection before its label is edited.
                    selectionTool.SelectItem(viewModel, true);
                }
            }

            // Each click creates a new helper, and the static finish handler is subscribed to that
            // new instance.
            var helper = new AdornerHelper(textBlock);
            helper.FinishedEditing += HelperOnFinishedEditing;
            helper.StartTextEditor();

            // Mark event as handled so the panel does not receive the mouse down and try to deselectall.
            mouseButtonEventArgs.Handled = true;
        }

        /// <summary>
        /// HelperOnFinishedEditing
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="eventArgs">EventArgs</param>
        private static void HelperOnFinishedEditing(object sender, EventArgs eventArgs)
        {
            // OnFinishedEditing passes the adorned TextBlock as sender, so this cast matches the
            // helper's own element.
            var textBlock = (TextBlock)sender;
            ScaleHost scaleHost = null;

            // Uses `as UIElement`, so the walk also ends at the first ancestor that is not a
            // UIElement.
            UIElement currentParent = VisualTreeHelper.GetParent(textBlock) as UIElement;
            while (currentParent != null && scaleHost == null)
            {
                // The loop stops at the first, closest ScaleHost ancestor.
                if (currentParent is ScaleHost)
                {
                    scaleHost = currentParent as ScaleHost;
                }

                currentParent = VisualTreeHelper.GetParent(currentParent) as UIElement;
            }

            // When no ScaleHost is found, the edited text stays only in the TextBlock and the
            // scale label is not changed.
            if (scaleHost != null)
            {
                // After Escape the TextBlock still holds its old text, so this writes the
                // unchanged label back.
                scaleHost.Scale.Label = textBlock.Text;
            }
        }

        /// <summary>
        /// AdornerHelper
        /// </summary>
        private class AdornerHelper
        {
            /// <summary>
            /// _adorner
            /// </summary>
            private TextBoxAdorner _adorner;

            /// <summary>
            /// _adornerLayer
            /// </summary>
            private AdornerLayer _adornerLayer;

            /// <summary>
            /// _elementToAdorn
            /// </summary>
            private readonly TextBlock _elementToAdorn;

            /// <summary>
            /// _isRotated
            /// </summary>
            private bool _isRotated;

            /// <summary>
            /// _location
            /// </summary>
            private RelativePosition _location;

            /// <summary>
            /// _editor
            /// </summary>
            private TextBox _editor;

            /// <summary>
            /// Initializes a new instance of the <see cref="AdornerHelper"/> class.
            /// </summary>
            /// <param name="elementToAdorn">TextBlock</param>
            public AdornerHelper(TextBlock elementToAdorn)
            {
                // The helper keeps the label only to read its text and fonts, hide it, and report
                // it in FinishedEditing.
                _elementToAdorn = elementToAdorn;
            }

            /// <summary>
            /// Raised after EndTextEditor is called.
            /// </summary>
            public event EventHandler<EventArgs> FinishedEditing;

            /// <summary>
            /// AdornedElement
            /// </summary>
            private TextBlock AdornedElement
            {
                // Used as the sender of FinishedEditing.
                get { return _elementToAdorn; }
            }

            /// <summary>
            /// IsEditing
            /// </summary>
            private bool IsEditing { get; set; }

            /// <summary>
            /// Editor
            /// </summary>
            private TextBox Editor
            {
                get
                {
                    // Lazy creation: the first access, inside InitializeEditorText, builds the
                    // TextBox and hooks its handlers once per helper.
                    if (_editor == null)
                    {
                        _editor = CreateTextEditor();
                    }

                    return _editor;
                }
            }

            /// <summary>
            /// CreateTextEditor
            /// </summary>
            /// <returns>TextBox</returns>
            private TextBox CreateTextEditor()
            {
                var textBox = new TextBox
                {
                    TextAlignment = TextAlignment.Center
                };
                // The preview handler runs before the TextBox's own handling, so it can take over
                // Up and Down for rotated labels before default caret movement.
                textBox.PreviewKeyDown += EditorOnPreviewKeyDown;
                textBox.KeyDown += EditorKeyDown;
                textBox.LostKeyboardFocus += EditorLostFocus;
                // Focus is also requested whenever the editor becomes visible, not only at the end
                // of StartTextEditor.
                textBox.IsVisibleChanged += OnEditorIsVisibleChanged;
                textBox.ContextMenu = null;
                Panel.SetZIndex(textBox, 2);

                return textBox;
            }

            /// <summary>
            /// StartTextEditor
            /// </summary>
            public void StartTextEditor()
            {
                // Set first so that a focus loss at any later point commits the text through
                // EditorLostFocus.
                IsEditing = true;
                InitializeEditorText();
                Editor.Visibility = Visibility.Visible;
                // Copies the label's font so the text looks the same in the editor as on the
                // label.
                Editor.FontFamily = _elementToAdorn.FontFamily;
                Editor.FontSize = _elementToAdorn.FontSize;
                Editor.FontStyle = _elementToAdorn.FontStyle;
                Editor.FontWeight = _elementToAdorn.FontWeight;

                _adorner = new TextBoxAdorner(_elementToAdorn, Editor);
                // The adorner is added only if the label has an adorner layer above it.
                _adornerLayer = AdornerLayer.GetAdornerLayer(_elementToAdorn);
                if (_adornerLayer != null)
                {
                    _adornerLayer.Add(_adorner);
                }

                // Hidden, not Collapsed, so the label keeps its layout size and the overlaid
                // editor stays where the label was.
                _elementToAdorn.Visibility = Visibility.Hidden;

                // Walk up the visual tree to find the item presenter and the scale panel that host the label.
                ContentPresenter item = null;
                RelativeCartesianScalePanel view = null;

                UIElement currentParent = VisualTreeHelper.GetParent(_elementToAdorn) as UIElement;
                // Each ContentPresenter found overwrites item, so when the panel is reached item
                // holds the presenter nearest the panel.
                while (currentParent != null && view == null)
                {
                    if (currentParent is ContentPresenter)
                    {
                        item = currentParent as ContentPresenter;
                    }
                    else if (currentParent is RelativeCartesianScalePanel)
                    {
                        view = currentParent as RelativeCartesianScalePanel;
                    }

                    currentParent = VisualTreeHelper.GetParent(currentParent) as UIElement;
                }

                // Without a scale panel, rotation and position stay at their defaults and no
                // explicit focus is set here; OnEditorIsVisibleChanged can still focus the editor
                // once it is shown.
                if (view == null)
                {
                    return;
                }

                // Any LayoutTransform other than identity counts as rotated, which turns on the
                // Up/Down remapping in EditorOnPreviewKeyDown.
                if (!item.LayoutTransform.Equals(Transform.Identity))
                {
                    _isRotated = true;
                }

                // Whether the scale sits Outside decides which arrow key moves the caret forward.
                _location = view.Position;

                Editor.Focus();
                // Selecting all text means the first typed character replaces the whole label.
                Editor.SelectAll();
            }

            /// <summary>
            /// InitializeEditorText
            /// </summary>
            private void InitializeEditorText()
            {
                // On a fresh helper _adorner is still null here, so this branch only matters if
                // StartTextEditor runs again on the same helper.
                if (_adorner != null && _adorner.AdornedElement != null)
                {
                    _adorner.AdornedElement.Visibility = Visibility.Visible;
                }

                Editor.Text = _elementToAdorn.Text;
            }

            /// <summary>
            /// EndTextEditor
            /// </summary>
            private void EndTextEditor()
            {
                // Undoes StartTextEditor: shows the label again, removes the overlay, and
                // collapses the editor.
                _elementToAdorn.Visibility = Visibility.Visible;
                _adornerLayer.Remove(_adorner);

                Editor.Visibility = Visibility.Collapsed;
                // Cleared so that a later focus loss from the collapsed editor does not commit
                // again.
                IsEditing = false;

                OnFinishedEditing();
            }

            /// <summary>
            /// EditorOnPreviewKeyDown
            /// </summary>
            /// <param name="sender">object</param>
            /// <param name="e">KeyEventArgs</param>
            private void EditorOnPreviewKeyDown(object sender, KeyEventArgs e)
            {
                var textBox = (TextBox)sender;
                // Only rotated labels remap the arrows; otherwise the TextBox's own Up/Down
                // handling applies.
                if (!_isRotated)
                {
                    return;
                }

                switch (e.Key)
                {
                    case Key.Up:
                        // For an Outside scale, Up moves the caret forward: caret 3 becomes 4.
                        // Inside, Up moves it back, and Math.Max keeps 0 at 0.
                        textBox.CaretIndex = _location == RelativePosition.Outside ? textBox.CaretIndex + 1 : Math.Max(0, textBox.CaretIndex - 1);
                        // Handled stops the TextBox from also doing its own line movement for the
                        // same key.
                        e.Handled = true;
                        break;
                    case Key.Down:
                        // The mirror of Up: for an Outside scale caret 3 becomes 2, and 0 stays 0;
                        // inside, it moves forward.
                        textBox.CaretIndex = _location == RelativePosition.Outside ? Math.Max(0, textBox.CaretIndex - 1) : textBox.CaretIndex + 1;
                        e.Handled = true;
                        break;
                }
            }

            /// <summary>
            /// EditorKeyDown
            /// </summary>
            /// <param name="sender">object</param>
            /// <param name="e">KeyEventArgs</param>
            private void EditorKeyDown(object sender, KeyEventArgs e)
            {
                var textBox = (TextBox)sender;
                switch (e.Key)
                {
                    case Key.Return:
                        // Only Shift alone inserts a line break; Enter with no modifier, or with
                        // any other combination, commits the edit.
                        if (Keyboard.Modifiers == ModifierKeys.Shift)
                        {
                            // Replaces the current selection with a line break, so labels can span
                            // lines.
                            textBox.SelectedText = Environment.NewLine;
                        }
                        else
                        {
                            OnEditorTextChanged();
                        }

                        break;
                    case Key.Escape:
                        // Escape ends editing without copying the editor text, so the label keeps
                        // its old text.
                        EndTextEditor();
                        break;
                }
            }

            /// <summary>
            /// EditorLostFocus
            /// </summary>
            /// <param name="sender">object</param>
            /// <param name="e">EventArgs</param>
            private void EditorLostFocus(object sender, EventArgs e)
            {
                // Focus can also leave after editing has ended; this check keeps that from
                // committing a second time.
                if (IsEditing)
                {
                    OnEditorTextChanged();
                }
            }

            /// <summary>
            /// OnEditorTextChanged
            /// </summary>
            private void OnEditorTextChanged()
            {
                // The text is copied before EndTextEditor so the FinishedEditing handler reads the
                // new value from the TextBlock.
                _elementToAdorn.Text = Editor.Text;
                EndTextEditor();
            }

            /// <summary>
            /// OnEditorIsVisibleChanged
            /// </summary>
            /// <param name="sender">object</param>
            /// <param name="e">DependencyPropertyChangedEventArgs</param>
            private void OnEditorIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
            {
                // Fires when IsVisible becomes true, for example once the adorner shows the
                // editor.
                if ((bool)e.NewValue)
                {
                    Editor.Focus();
                }
            }

            /// <summary>
            /// OnFinishedEditing
            /// </summary>
            private void OnFinishedEditing()
            {
                // Copying the delegate first means a handler removed between the null check and
                // the call cannot cause a null invocation.
                var handler = FinishedEditing;
                if (handler != null)
                {
                    handler(AdornedElement, EventArgs.Empty);
                }
            }
        }
    }
}
