using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Label element for a division on the scale
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(NationalInstruments.Controls.Converters.CustomDivisionLabelPresenterConverter))]
    public sealed class CustomDivisionLabelPresenter : ValuePresenter
    {
        /// <summary>
        /// Identifies the <see cref="CustomDivisionLabelPresenter.Label"/> dependency propertty.
        /// </summary>
        public static readonly DependencyProperty LabelProperty = DependencyProperty.Register("Label", typeof(string),
            typeof(CustomDivisionLabelPresenter), new PropertyMetadata(null));

        /// <summary>
        /// Identifies the attached property 'IsLabelEditable'.
        /// It gives the information whether the label text is editable via double-clicking a label or not.
        /// </summary>
        public static readonly DependencyProperty IsLabelEditableProperty = DependencyProperty.RegisterAttached(
            "IsLabelEditable", typeof(bool), typeof(CustomDivisionLabelPresenter), new PropertyMetadata(true));

        /// <summary>
        /// Identifies the attached property 'ScaleHost'.
        /// </summary>
        public static readonly DependencyProperty ScaleHostProperty = DependencyProperty.RegisterAttached(
            "ScaleHost", typeof(ScaleHost), typeof(CustomDivisionLabelPresenter), new PropertyMetadata(null));

        /// <summary>
        /// Identifies the attached property 'CustomDivision'.
        /// </summary>
        public static readonly DependencyProperty CustomDivisionProperty = DependencyProperty.RegisterAttached(
             "CustomDivision", typeof(CustomDivision), typeof(CustomDivisionLabelPresenter), new PropertyMetadata(null));

        /// <summary>
        /// Gets or sets the text to display on the label of a division.
        /// </summary>
        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        static CustomDivisionLabelPresenter()
        {
        }

        /// <summary>
        /// Gets the  "IsLabelEditable" attached property.
        /// Gives the information whether the label text is editable via double-clicking a label or not.
        /// </summary>
        /// <param name="element">
        /// The object where the attached property is gotten.
        /// </param>
        public static bool GetIsLabelEditable(ScaleHost element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));

            return (bool)element.GetValue(IsLabelEditableProperty);
        }

        /// <summary>
        /// Sets the "IsLabelEditable" attached property.
        /// Gives the information whether the label text is editable via double-clicking a label or not.
        /// </summary>
        /// <param name="element">
        /// The object where the attached property is set.
        /// </param>
        /// <param name="value">
        /// The new value of the attached property.
        /// </param>
        public static void SetIsLabelEditable(ScaleHost element, bool value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));

            element.SetValue(IsLabelEditableProperty, value);
        }

        /// <summary>
        /// Gets the <see cref="NationalInstruments.Controls.Primitives.ScaleHost"/> attached property.
        /// Gives the information for which <see cref="NationalInstruments.Controls.Primitives.ScaleHost"/>
        /// the element is visible.
        /// </summary>
        /// <param name="element">
        /// The object where the attached property is gotten.
        /// </param>
        public static ScaleHost GetScaleHost(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));

            return (ScaleHost)element.GetValue(ScaleHostProperty);
        }

        /// <summary>
        /// Sets the <see cref="NationalInstruments.Controls.Primitives.ScaleHost"/> attached property.
        /// Sets the information for which <see cref="NationalInstruments.Controls.Primitives.ScaleHost"/>
        /// the element is visible.
        /// </summary>
        /// <param name="element">
        /// The object where the attached property is set.
        /// </param>
        /// <param name="value">
        /// The new value of the attached property.
        /// </param>
        public static void SetScaleHost(UIElement element, ScaleHost value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));

            element.SetValue(ScaleHostProperty, value);
        }

        /// <summary>
        /// Gets the <see cref="CustomDivision"/> attached property.
        /// </summary>
        /// <param name="element">
        /// The object where the attached property is gotten.
        /// </param>
        public static CustomDivision GetCustomDivision(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));

            return (CustomDivision)element.GetValue(CustomDivisionProperty);
        }

        /// <summary>
        /// Sets the <see cref="CustomDivision"/> attached property.
        /// </summary>
        /// <param name="element">
        /// The object where the attached property is set.
        /// </param>
        /// <param name="value">
        /// The new value of the attached property.
        /// </param>
        public static void SetCustomDivision(UIElement element, CustomDivision value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));

            element.SetValue(CustomDivisionProperty, value);
        }

        /// <summary>
        /// Creates an instance of <see cref="CustomDivisionLabelPresenter"/>.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new CustomDivisionLabelPresenter();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomDivisionLabelPresenter"/> class.
        /// </summary>
        public CustomDivisionLabelPresenter()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomDivisionLabelPresenter"/> class.
        /// </summary>
        /// <param name="label">The text of the label.</param>
        public CustomDivisionLabelPresenter(string label)
        {
            Label = label;
        }

        /// <summary>
        /// Visualizes the value.
        /// </summary>
        /// <param name="value">A new value to visualize.</param>
        /// <param name="args">Current visualization options.</param>
        /// <param name="existingVisual">An existing visual that represents the value.</param>
        protected override UIElement VisualizeCore<TData>(TData value, ValuePresenterArgs args, UIElement existingVisual)
        {
            // A reused visual is unsubscribed before the handler is added again. Otherwise each
            // re-visualization would stack another handler on the same click.
            if (existingVisual != null)
            {
                existingVisual.MouseLeftButtonDown -= OnLabelMouseLeftButtonDown;
            }

            // An existing visual is reused only if it is a DrawableTextBlock; any other visual is
            // replaced by a new one.
            DrawableTextBlock dtb = existingVisual as DrawableTextBlock ?? CreateDrawableTextBlock();
            dtb.Text = Label;
            dtb.MouseLeftButtonDown += OnLabelMouseLeftButtonDown;

            return dtb;
        }

        /// <summary>
        /// Returns a string representation of this object.
        /// </summary>
        public override string ToString()
        {
            return Label;
        }

        private static void OnLabelMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var drawableTextBlock = sender as DrawableTextBlock;
            var scaleHost = GetScaleHost(drawableTextBlock);
            if (!GetIsLabelEditable(scaleHost) || AdornerLayer.GetAdornerLayer(drawableTextBlock) == null)
            {
                return;
            }

            var helper = AdornerHelper.AdornerHelperInstance;
            // The handler is static and the helper is a singleton, so removing before adding keeps
            // exactly one subscription however many labels are clicked.
            helper.FinishedEditing -= AdornerOnFinishedEditing;
            helper.FinishedEditing += AdornerOnFinishedEditing;
            // Another label may still be open in the shared editor. Its text is committed and its
            // edit ended first, because the AdornedElement setter throws while IsEditing is true.
            if (helper.IsEditing)
            {
                helper.OnEditorTextChanged();
            }

            helper.AdornedElement = drawableTextBlock;
            helper.StartTextEditor();

            // The owner may not switch to its fast template while the editor is open. This is
            // restored in AdornerOnFinishedEditing.
            SetCanSwitchToFastTemplateNow(scaleHost, false);
            // Marking the click handled keeps it from reaching elements further along the route.
            e.Handled = true;
        }

        private static void AdornerOnFinishedEditing(object sender, EventArgs e)
        {
            var drawableTextBlock = (DrawableTextBlock)sender;
            var customDivision = GetCustomDivision(drawableTextBlock);
            if (customDivision != null)
            {
                var text = drawableTextBlock.Text;
                // The presenter is replaced only when the text differs from the current label, or
                // when the current presenter is of another type. Escape never copies the editor
                // text back, so a cancelled edit leaves the label unchanged.
                if (!(customDivision.LabelPresenter is CustomDivisionLabelPresenter mmLabelPresenter && Equals(text, mmLabelPresenter.Label)))
                {
                    var newLabelPresenter = new CustomDivisionLabelPresenter(text);
                    // The new presenter is frozen before it is assigned, so it cannot be changed
                    // after it becomes the division's label.
                    newLabelPresenter.Freeze();
                    customDivision.LabelPresenter = newLabelPresenter;
                }
            }

            // This runs even when no CustomDivision is attached, so the template switch is never
            // left blocked after an edit ends.
            SetCanSwitchToFastTemplateNow(GetScaleHost(drawableTextBlock), true);
        }

        private static void SetCanSwitchToFastTemplateNow(ScaleHost host, bool value)
        {
            // The Core interface only reads the flag, so it is set on the owners that let it be set.
            if (host?.Owner is IInteractiveTemplateOwner owner)
            {
                var property = owner.GetType().GetProperty(nameof(IInteractiveTemplateOwner.CanSwitchToFastTemplateNow));
                if (property != null && property.CanWrite)
                {
                    property.SetValue(owner, value);
                }
            }
        }

        private static DrawableTextBlock CreateDrawableTextBlock()
        {
            return new DrawableTextBlock
            {
                TextAlignment = TextAlignment.Center
            };
        }

        /// <summary>
        /// A single lazily created instance owns one TextBox, so only one label across all scales
        /// can be edited at a time.
        /// </summary>
        private sealed class AdornerHelper
        {
            private static readonly Lazy<AdornerHelper> _adornerHelperInstance =
                new Lazy<AdornerHelper>(() => new AdornerHelper());

            private TextBoxAdorner _adorner;
            private AdornerLayer _adornerLayer;
            private TextBox _editor;
            private DrawableTextBlock _elementToAdorn;

            private AdornerHelper()
            {
            }

            public static AdornerHelper AdornerHelperInstance => _adornerHelperInstance.Value;

            public event EventHandler<EventArgs> FinishedEditing;

            public bool IsEditing { get; private set; }

            public DrawableTextBlock AdornedElement
            {
                get
                {
                    return _elementToAdorn;
                }

                set
                {
                    // Switching the target mid-edit would leave the clip and adorner of the old
                    // label in place, so an open edit must be ended first.
                    if (IsEditing)
                    {
                        throw ExceptionBuilderBase.InvalidOperation();
                    }

                    _elementToAdorn = value;
                }
            }

            private TextBox Editor
            {
                get
                {
                    if (_editor == null)
                    {
                        Editor = CreateTextEditor();
                    }

                    return _editor;
                }

                set
                {
                    if (!Equals(_editor, value))
                    {
                        _editor = value;
                    }
                }
            }

            public void StartTextEditor()
            {
                IsEditing = true;
                InitializeEditor();
                Editor.Visibility = Visibility.Visible;

                _adorner = new TextBoxAdorner(_elementToAdorn, Editor);
                _adornerLayer = AdornerLayer.GetAdornerLayer(_elementToAdorn);
                _adornerLayer?.Add(_adorner);

                // The empty clip hides the label's own text under the editor. EndTextEditor clears
                // it again.
                _elementToAdorn.Clip = FrameworkExtensions.EmptyClip;

                Editor.Focus();
                Editor.SelectAll();
            }

            /// <summary>
            /// The editor text is copied into the label's text block before ending, because the
            /// FinishedEditing handler reads the new text from there.
            /// </summary>
            public void OnEditorTextChanged()
            {
                _elementToAdorn.Text = Editor.Text;
                EndTextEditor();
            }

            private void InitializeEditor()
            {
                // This restores the clip and visibility of the element adorned by the previous
                // edit before the editor is reused.
                if (_adorner?.AdornedElement != null)
                {
                    _adorner.AdornedElement.ClearValue(UIElement.ClipProperty);
                    _adorner.AdornedElement.Visibility = Visibility.Visible;
                }

                Editor.Text = _elementToAdorn.Text;
                Editor.FontSize = TextElement.GetFontSize(_elementToAdorn);
                Editor.FontStyle = TextElement.GetFontStyle(_elementToAdorn);
                Editor.FontFamily = TextElement.GetFontFamily(_elementToAdorn);
                Editor.FontWeight = TextElement.GetFontWeight(_elementToAdorn);
                Editor.FontStretch = TextElement.GetFontStretch(_elementToAdorn);
                // The negative margin lets the box grow past the label's height. With a border of
                // 1, Top and Bottom become -2.
                const double margin = 1.0;
                var textBoxBorderThickness = Editor.BorderThickness.Top;
                var marginSize = margin + textBoxBorderThickness;
                Editor.Margin = new Thickness { Top = -marginSize, Bottom = -marginSize };
            }

            private TextBox CreateTextEditor()
            {
                TextBox textBox = new TextBox
                {
                    TextAlignment = TextAlignment.Center
                };
                textBox.KeyDown += EditorKeyDown;
                textBox.LostFocus += EditorLostFocus;
                textBox.IsVisibleChanged += OnEditorIsVisibleChanged;
                Panel.SetZIndex(textBox, 2);
                return textBox;
            }

            private void EditorKeyDown(object sender, KeyEventArgs e)
            {
                switch (e.Key)
                {
                    case Key.Enter:
                        OnEditorTextChanged();
                        e.Handled = true;
                        break;
                    case Key.Escape:
                        EndTextEditor();
                        e.Handled = true;
                        break;
                }
            }

            /// <summary>
            /// Losing focus commits like Enter does. The IsEditing check limits this to an open
            /// edit.
            /// </summary>
            private void EditorLostFocus(object sender, RoutedEventArgs e)
            {
                if (IsEditing)
                {
                    OnEditorTextChanged();
                }
            }

            /// <summary>
            /// Focus is requested again once the editor becomes visible, since a WPF element that
            /// is not visible cannot take focus.
            /// </summary>
            private void OnEditorIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
            {
                if ((bool)e.NewValue)
                {
                    Editor.Focus();
                }
            }

            /// <summary>
            /// The steps run in this order: clear the clip, remove the adorner, hide the editor,
            /// clear IsEditing, then raise FinishedEditing. Handlers therefore see the edit as
            /// closed and may start a new one.
            /// </summary>
            private void EndTextEditor()
            {
                _adorner.AdornedElement.ClearValue(UIElement.ClipProperty);
                _adornerLayer.Remove(_adorner);

                Editor.Visibility = Visibility.Collapsed;
                IsEditing = false;

                OnFinishedEditing();
            }

            private void OnFinishedEditing()
            {
                // The sender is the adorned text block; AdornerOnFinishedEditing casts it to
                // DrawableTextBlock.
                FinishedEditing?.Invoke(AdornedElement, EventArgs.Empty);
            }
        }
    }
}
