using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;

// Written new: no part declares them. 362's time stamp control and graph axis view models show their time commands
// (default, minimum, maximum; the interval and an axis's span) with them.
namespace NationalInstruments.Design
{
    /// <summary>
    /// Shows a command (a time stamp property) as the shell's time stamp text box.
    /// </summary>
    public class TimeStampTextBoxFactory : VisualFactory
    {
        /// <summary>Initializes a new instance of the <see cref="TimeStampTextBoxFactory"/> class: editable boxes that show
        /// fractional seconds.</summary>
        public TimeStampTextBoxFactory()
            : this(false, true)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="TimeStampTextBoxFactory"/> class.</summary>
        /// <param name="isReadOnly">Whether the boxes can't be edited.</param>
        /// <param name="supportsFractionalSeconds">Whether the time stamps carry fractional seconds.</param>
        public TimeStampTextBoxFactory(bool isReadOnly, bool supportsFractionalSeconds)
        {
            IsReadOnly = isReadOnly;
            SupportsFractionalSeconds = supportsFractionalSeconds;
        }

        /// <summary>Gets whether the boxes can't be edited.</summary>
        public bool IsReadOnly { get; }

        /// <summary>Gets whether the time stamps carry fractional seconds (the box's formatter, set by the command's
        /// format, shows them).</summary>
        public bool SupportsFractionalSeconds { get; }

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            var textBox = new ShellTimeStampTextBoxPrecisionDateTime();
            if (IsReadOnly)
            {
                textBox.InteractionMode = TimeStampTextBoxInteractionModes.ReadOnly;
            }
            return textBox;
        }

        /// <inheritdoc />
        public override bool CanReuse(ICommandVisualFactory other)
        {
            var factory = other as TimeStampTextBoxFactory;
            return base.CanReuse(other) && factory.IsReadOnly == IsReadOnly && factory.SupportsFractionalSeconds == SupportsFractionalSeconds;
        }
    }

    /// <summary>
    /// Shows a command (a time span property) as the shell's time span text box.
    /// </summary>
    public class TimeStampTimeSpanTextBoxFactory : VisualFactory
    {
        /// <summary>Initializes a new instance of the <see cref="TimeStampTimeSpanTextBoxFactory"/> class.</summary>
        public TimeStampTimeSpanTextBoxFactory()
            : this(true)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="TimeStampTimeSpanTextBoxFactory"/> class.</summary>
        /// <param name="supportsFractionalSeconds">Whether the spans carry fractional seconds.</param>
        public TimeStampTimeSpanTextBoxFactory(bool supportsFractionalSeconds)
        {
            SupportsFractionalSeconds = supportsFractionalSeconds;
        }

        /// <summary>Gets whether the spans carry fractional seconds.</summary>
        public bool SupportsFractionalSeconds { get; }

        /// <summary>Gets or sets the smallest span the boxes accept, or null for the box's own.</summary>
        public PrecisionTimeSpan? Minimum { get; set; }

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            var textBox = new ShellTimeStampTextBoxPrecisionTimeSpan();
            if (Minimum.HasValue)
            {
                textBox.Minimum = Minimum.Value;
            }
            return textBox;
        }

        /// <inheritdoc />
        public override bool CanReuse(ICommandVisualFactory other)
        {
            var factory = other as TimeStampTimeSpanTextBoxFactory;
            return base.CanReuse(other) && factory.SupportsFractionalSeconds == SupportsFractionalSeconds && Equals(factory.Minimum, Minimum);
        }
    }
}
