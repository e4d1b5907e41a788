using System;
using System.Windows.Controls.Primitives;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Shell;

// The command visual factories of the configuration pane and tool bars (a command is shown as a check box, text box,
// numeric text box or button): written from their users in this assembly (PropertySymbolCommand,
// ProcessPickerControlFactory, UserFeedbackButtonFactory; ProcessPickerControlFactory's cref names
// NationalInstruments.Design.ButtonBaseFactory{NationalInstruments.Design.ButtonFactory}), as no part held them.
namespace NationalInstruments.Design
{
    /// <summary>
    /// The base of the factories that show a command as a button.
    /// </summary>
    /// <typeparam name="T">The factory whose shared configuration-pane instance <see cref="ForConfigurationPane"/> is.</typeparam>
    public abstract class ButtonBaseFactory<T> : VisualFactory where T : VisualFactory, new()
    {
        private static readonly Lazy<T> _forConfigurationPane = new Lazy<T>(() => new T { CreateLabel = true });

        /// <summary>Gets the shared factory of buttons in the configuration pane (labelled).</summary>
        public static ICommandVisualFactory ForConfigurationPane => _forConfigurationPane.Value;

        /// <summary>Gets or sets whether the button is the large (tall, image above label) kind.</summary>
        public bool Large { get; set; }

        /// <summary>Gets or sets whether the button's image is drawn as a mask in the foreground colour.</summary>
        public bool RenderImageAsMask { get; set; } = true;

        /// <summary>Gets or sets whether the button shows the command's label as its content (beside or instead of
        /// its image); false leaves the button's content to its image.</summary>
        public bool ShowContentLabel { get; set; }

        /// <summary>Gets or sets the padding of the button; null leaves the button's own.</summary>
        public System.Windows.Thickness? Padding { get; set; }

        /// <summary>Gets or sets the style of the button; null leaves the button's own.</summary>
        public System.Windows.Style Style { get; set; }

        /// <summary>Gets or sets the size the button shows the command's image at (its large image for a large button,
        /// else its small one); null leaves the button's content alone.</summary>
        public System.Windows.Size? ImageSize { get; set; }

        /// <summary>Gets or sets how the image fills <see cref="ImageSize"/>.</summary>
        public System.Windows.Media.Stretch ImageStretch { get; set; } = System.Windows.Media.Stretch.None;

        /// <summary>
        /// Creates a button of type <typeparamref name="TButton"/>, sized for <paramref name="large"/>.
        /// </summary>
        /// <typeparam name="TButton">The button type.</typeparam>
        /// <param name="large">Whether the button is the large kind.</param>
        /// <param name="renderImageAsMask">Whether the button's image is drawn as a mask.</param>
        /// <returns>The button.</returns>
        public static TButton CreateButton<TButton>(bool large, bool renderImageAsMask) where TButton : ButtonBase, new()
        {
            var button = new TButton();
            if (large)
            {
                button.MinHeight = LargeButtonMinimumHeight;
            }
            // The shell buttons draw their content with the foreground brush, which is what a masked image is; a
            // button that draws its image in colour ignores the flag.
            return button;
        }

        /// <summary>The smallest height of a large button.</summary>
        public const double LargeButtonMinimumHeight = 48;

        /// <summary>
        /// Attaches the command to the button and, unless the button shows the command's label as a plain tool tip,
        /// sets up its info tip (<see cref="SetupInfoTip"/>).
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="visual">The button.</param>
        /// <param name="context">The attach context.</param>
        public override void Attach(ICommandEx command, PlatformVisual visual, ICommandAttachContext context = null)
        {
            base.Attach(command, visual, context);
            if (GetPrimaryVisual(visual).Visual is System.Windows.Controls.Control control)
            {
                if (Padding.HasValue)
                {
                    control.Padding = Padding.Value;
                }
                if (Style != null)
                {
                    control.Style = Style;
                }
                if (ShowContentLabel && command != null && control is System.Windows.Controls.ContentControl button)
                {
                    button.Content = command.LabelTitle;
                }
                else if (ImageSize.HasValue && command != null && control is System.Windows.Controls.ContentControl imageButton)
                {
                    var source = Large ? command.LargeImageSource ?? command.SmallImageSource : command.SmallImageSource ?? command.LargeImageSource;
                    if (source != null)
                    {
                        imageButton.Content = new System.Windows.Controls.Image
                        {
                            Source = source,
                            Width = ImageSize.Value.Width,
                            Height = ImageSize.Value.Height,
                            Stretch = ImageStretch
                        };
                    }
                }
            }
            if (command != null && !ShowToolTip && visual.Visual is System.Windows.FrameworkElement)
            {
                SetupInfoTip(command, visual);
            }
        }

        /// <summary>
        /// Sets up the button's info tip: the command's label as its title (derived factories change how it shows).
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="visual">The button.</param>
        protected virtual void SetupInfoTip(ICommandEx command, PlatformVisual visual)
        {
            if (!string.IsNullOrEmpty(command.LabelTitle))
            {
                NationalInstruments.ContextualHelp.InfoTipFramework.SetupInfoTip(visual, command.LabelTitle, (string)null);
            }
        }
    }

    /// <summary>
    /// Shows a command as a <see cref="ShellButton"/>.
    /// </summary>
    public class ButtonFactory : ButtonBaseFactory<ButtonFactory>
    {
        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            var button = CreateButton<ShellButton>(Large, RenderImageAsMask);
            return button;
        }
    }

    /// <summary>
    /// Shows a command (a boolean property) as a <see cref="ShellCheckBox"/>.
    /// </summary>
    public class CheckBoxFactory : VisualFactory
    {
        private static readonly Lazy<CheckBoxFactory> _forConfigurationPane = new Lazy<CheckBoxFactory>(() => new CheckBoxFactory { CreateLabel = true });

        /// <summary>Gets the shared factory of check boxes in the configuration pane (labelled).</summary>
        public static ICommandVisualFactory ForConfigurationPane => _forConfigurationPane.Value;

        private static readonly Lazy<CheckBoxFactory> _forToolBar = new Lazy<CheckBoxFactory>(() => new CheckBoxFactory { CreateLabel = true });

        /// <summary>Gets the shared factory of check boxes in a tool bar or its drop-down panels (labelled, as in the
        /// configuration pane; 381's and 238's annotations).</summary>
        public static ICommandVisualFactory ForToolBar => _forToolBar.Value;

        /// <summary>Gets or sets whether the check box shows the command's small image before its label.</summary>
        public bool ShowImage { get; set; }

        /// <summary>Gets or sets the padding of the check box; null leaves its own.</summary>
        public System.Windows.Thickness? Padding { get; set; }

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            var checkBox = new ShellCheckBox();
            if (Padding.HasValue)
            {
                checkBox.Padding = Padding.Value;
            }
            return checkBox;
        }

        /// <inheritdoc />
        public override void Attach(ICommandEx command, PlatformVisual visual, ICommandAttachContext context = null)
        {
            base.Attach(command, visual, context);
            if (ShowImage)
            {
                SetImageAndLabelContent(command, GetPrimaryVisual(visual));
            }
        }

        /// <summary>Makes a content control's content the command's small image followed by its label (the label alone
        /// when the command has no image).</summary>
        /// <param name="command">The command.</param>
        /// <param name="visual">The control.</param>
        internal static void SetImageAndLabelContent(ICommandEx command, PlatformVisual visual)
        {
            if (command == null || !(visual.Visual is System.Windows.Controls.ContentControl control))
            {
                return;
            }
            if (command.SmallImageSource == null)
            {
                control.Content = command.LabelTitle;
                return;
            }
            var panel = new System.Windows.Controls.StackPanel { Orientation = System.Windows.Controls.Orientation.Horizontal };
            panel.Children.Add(new System.Windows.Controls.Image { Source = command.SmallImageSource, Stretch = System.Windows.Media.Stretch.None, Margin = new System.Windows.Thickness(0, 0, 4, 0) });
            panel.Children.Add(new System.Windows.Controls.TextBlock { Text = command.LabelTitle, VerticalAlignment = System.Windows.VerticalAlignment.Center });
            control.Content = panel;
        }
    }

    /// <summary>
    /// Shows a command (a string property) as a <see cref="ShellTextBox"/>.
    /// </summary>
    public class TextBoxFactory : VisualFactory
    {
        private static readonly Lazy<TextBoxFactory> _forConfigurationPane = new Lazy<TextBoxFactory>(() => new TextBoxFactory { CreateLabel = true });
        private static readonly Lazy<TextBoxFactory> _threeLineTextBox = new Lazy<TextBoxFactory>(() => new TextBoxFactory { CreateLabel = true, Lines = 3 });
        private static readonly Lazy<TextBoxFactory> _readOnlyThreeLineTextBox =
            new Lazy<TextBoxFactory>(() => new TextBoxFactory { CreateLabel = true, Lines = 3, IsReadOnly = true });

        /// <summary>Gets the shared factory of text boxes in the configuration pane (labelled).</summary>
        public static ICommandVisualFactory ForConfigurationPane => _forConfigurationPane.Value;

        /// <summary>Gets the shared factory of labelled text boxes three lines high whose text wraps (a description).</summary>
        public static ICommandVisualFactory ThreeLineTextBox => _threeLineTextBox.Value;

        /// <summary>Gets the shared factory of labelled, read-only text boxes three lines high whose text wraps.</summary>
        public static ICommandVisualFactory ReadOnlyThreeLineTextBox => _readOnlyThreeLineTextBox.Value;

        /// <summary>Gets or sets whether the text can't be edited.</summary>
        public bool IsReadOnly { get; set; }

        /// <summary>Gets or sets how many lines of text the text box shows; more than one makes a text box whose text
        /// wraps and takes line breaks.</summary>
        public int Lines { get; set; } = 1;

        /// <summary>Gets or sets the width of the text box, or NaN for its own.</summary>
        public double Width { get; set; } = double.NaN;

        /// <summary>Gets or sets whether the whole text is selected when the text box gets the keyboard focus.</summary>
        public bool SelectOnFocus { get; set; }

        /// <summary>Gets or sets the height of the text box, or NaN for its own.</summary>
        public double Height { get; set; } = double.NaN;

        /// <summary>Gets or sets the most characters the box takes (0: no limit; 341's document names take 64).</summary>
        public int MaxLength { get; set; }

        /// <summary>Gets or sets the characters the box refuses as typed input (260's file name box: those a file name can't hold).</summary>
        public char[] CharactersToPrevent { get; set; }

        /// <summary>Gets or sets how the text stands in the box (371's read-only values stand right).</summary>
        public System.Windows.TextAlignment TextAlignment { get; set; } = System.Windows.TextAlignment.Left;

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            var textBox = new ShellTextBox { IsReadOnly = IsReadOnly, Height = Height, Width = Width, MaxLength = MaxLength, TextAlignment = TextAlignment };
            if (CharactersToPrevent != null && CharactersToPrevent.Length > 0)
            {
                char[] prevented = CharactersToPrevent;
                textBox.PreviewTextInput += (sender, e) => e.Handled = e.Text.IndexOfAny(prevented) >= 0;
            }
            if (Lines > 1)
            {
                textBox.AcceptsReturn = true;
                textBox.TextWrapping = System.Windows.TextWrapping.Wrap;
                textBox.MinLines = Lines;
                textBox.MaxLines = Lines;
                textBox.VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Auto;
            }
            if (SelectOnFocus)
            {
                textBox.GotKeyboardFocus += (sender, e) => ((System.Windows.Controls.TextBox)sender).SelectAll();
            }
            return textBox;
        }

        /// <inheritdoc />
        public override bool CanReuse(ICommandVisualFactory other)
        {
            var factory = (TextBoxFactory)other;
            return base.CanReuse(other) && factory.IsReadOnly == IsReadOnly && factory.SelectOnFocus == SelectOnFocus && factory.Height.Equals(Height)
                && factory.Width.Equals(Width) && factory.Lines == Lines && factory.MaxLength == MaxLength
                && factory.CharactersToPrevent == CharactersToPrevent;
        }
    }

    /// <summary>
    /// Shows a command (a numeric property) as a <see cref="ShellNumericTextBox"/> of a numeric type.
    /// </summary>
    public partial class NumericTextBoxFactory : VisualFactory
    {
        /// <summary>
        /// Makes a factory of numeric text boxes of <paramref name="valueType"/>.
        /// </summary>
        /// <param name="valueType">The numeric type of the values.</param>
        public NumericTextBoxFactory(ValriTor valueType)
            : this(valueType, null)
        {
        }

        /// <summary>
        /// Makes a factory of numeric text boxes of <paramref name="valueType"/> whose values stay in <paramref name="range"/>.
        /// </summary>
        /// <param name="valueType">The numeric type of the values.</param>
        /// <param name="range">The range of the values (a Range of the value type), or null for the type's own.</param>
        public NumericTextBoxFactory(ValriTor valueType, object range)
        {
            ValueType = valueType;
            Range = range;
        }

        /// <summary>Gets the numeric type of the values.</summary>
        public ValriTor ValueType { get; }

        /// <summary>Gets the range of the values, or null for the type's own.</summary>
        public object Range { get; }

        /// <summary>Gets or sets the unit the text box shows after the number, or null.</summary>
        public string UnitAnnotations { get; set; }

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            var textBox = new ShellNumericTextBox { UnitAnnotations = UnitAnnotations, Interval = Interval, ValueFormatter = ValueFormatter, AllowsInfinity = AllowsInfinity, Width = Width };
            if (Range != null)
            {
                textBox.Range = Range;
            }
            return textBox;
        }

        /// <inheritdoc />
        public override bool CanReuse(ICommandVisualFactory other)
        {
            var otherFactory = other as NumericTextBoxFactory;
            return base.CanReuse(other) && Equals(otherFactory.ValueType, ValueType) && Equals(otherFactory.Range, Range)
                && Equals(otherFactory.Interval, Interval);
        }
    }
}
