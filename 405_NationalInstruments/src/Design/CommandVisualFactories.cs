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

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            var checkBox = new ShellCheckBox();
            return checkBox;
        }
    }

    /// <summary>
    /// Shows a command (a string property) as a <see cref="ShellTextBox"/>.
    /// </summary>
    public class TextBoxFactory : VisualFactory
    {
        private static readonly Lazy<TextBoxFactory> _forConfigurationPane = new Lazy<TextBoxFactory>(() => new TextBoxFactory { CreateLabel = true });

        /// <summary>Gets the shared factory of text boxes in the configuration pane (labelled).</summary>
        public static ICommandVisualFactory ForConfigurationPane => _forConfigurationPane.Value;

        /// <summary>Gets or sets whether the text can't be edited.</summary>
        public bool IsReadOnly { get; set; }

        /// <summary>Gets or sets whether the whole text is selected when the text box gets the keyboard focus.</summary>
        public bool SelectOnFocus { get; set; }

        /// <summary>Gets or sets the height of the text box, or NaN for its own.</summary>
        public double Height { get; set; } = double.NaN;

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            var textBox = new ShellTextBox { IsReadOnly = IsReadOnly, Height = Height };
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
            return base.CanReuse(other) && factory.IsReadOnly == IsReadOnly && factory.SelectOnFocus == SelectOnFocus && factory.Height.Equals(Height);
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

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            var textBox = new ShellNumericTextBox();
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
            return base.CanReuse(other) && Equals(otherFactory.ValueType, ValueType) && Equals(otherFactory.Range, Range);
        }
    }
}
