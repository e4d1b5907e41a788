using System;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Design
{
    // Written new (declared in no part): the configuration pane shows colour commands (a control's background,
    // true/false colours, scale and grid colours in 362; the panel's background in 351) as a colour box.
    // PropertySymbolCommand binds a ShellColorBox's Brush to the command's property.

    /// <summary>
    /// Shows a command (a brush or colour property) as a <see cref="ShellColorBox"/>.
    /// </summary>
    public class ColorBoxFactory : VisualFactory
    {
        private static readonly Lazy<ColorBoxFactory> _forConfigurationPane = new Lazy<ColorBoxFactory>(() => new ColorBoxFactory { CreateLabel = true });
        private static readonly Lazy<ColorBoxFactory> _forColorOnlyConfigurationPane = new Lazy<ColorBoxFactory>(() => new ColorBoxFactory { CreateLabel = true, ColorOnly = true });

        /// <summary>Gets the shared factory of colour boxes in the configuration pane (labelled).</summary>
        public static ICommandVisualFactory ForConfigurationPane => _forConfigurationPane.Value;

        /// <summary>
        /// Gets the shared factory of colour boxes in the configuration pane (labelled) for properties that take a plain
        /// colour rather than any brush.
        /// </summary>
        public static ICommandVisualFactory ForColorOnlyConfigurationPane => _forColorOnlyConfigurationPane.Value;

        /// <summary>
        /// Gets or sets whether the property takes a plain colour. The colour box offers solid colours only, so both
        /// kinds of property are shown by the same box.
        /// </summary>
        public bool ColorOnly { get; set; }

        /// <summary>
        /// Gets or sets whether the box offers more colours than its palette (362's plot and cursor colours turn it off;
        /// the shell's colour box shows its palette only).
        /// </summary>
        public bool ShowMoreColors { get; set; } = true;

        /// <summary>Gets or sets whether the box edits a border (stroke) colour rather than a fill (362's axis limit
        /// strokes); such a box is not reused for a fill's.</summary>
        public bool BorderColorBox { get; set; }

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            return new ShellColorBox();
        }

        /// <inheritdoc />
        public override bool CanReuse(ICommandVisualFactory other)
        {
            return base.CanReuse(other) && ((ColorBoxFactory)other).ColorOnly == ColorOnly && ((ColorBoxFactory)other).BorderColorBox == BorderColorBox;
        }
    }
}
