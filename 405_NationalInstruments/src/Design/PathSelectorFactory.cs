using System;
using System.Collections.Generic;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Shows a command whose value is a path as a <see cref="ShellPathSelector"/>: what the browse dialog looks for
    /// (<see cref="BrowseOption"/>, <see cref="Filters"/>), whether the path can be typed and whether it can be cleared.
    /// </summary>
    public class PathSelectorFactory : VisualFactory
    {
        private static readonly Lazy<PathSelectorFactory> _forConfigurationPane = new Lazy<PathSelectorFactory>(() => new PathSelectorFactory { CreateLabel = true });

        /// <summary>Gets the shared factory of the configuration pane (the control shows the command's label).</summary>
        public static ICommandVisualFactory ForConfigurationPane => _forConfigurationPane.Value;

        /// <summary>Gets or sets the filters of the browse dialog (none: all files).</summary>
        public IEnumerable<FileDialogFilter> Filters { get; set; }

        /// <summary>Gets or sets what the browse dialog looks for.</summary>
        public BrowseOption BrowseOption { get; set; } = BrowseOption.ExistingFiles;

        /// <summary>Gets or sets whether the path can be cleared (set to no path).</summary>
        public bool ShowClearSelectionButton { get; set; } = true;

        /// <summary>Gets or sets whether the path can be typed, not only browsed for.</summary>
        public bool AllowTextBoxEditing { get; set; } = true;

        /// <summary>Gets or sets the parser of the typed paths (null: the selector's own).</summary>
        public IPathParser PathParser { get; set; }

        /// <inheritdoc />
        public override void Attach(ICommandEx command, PlatformVisual visual, ICommandAttachContext context = null)
        {
            base.Attach(command, visual, context);
            var pathSelector = GetPrimaryVisual(visual).Visual as PathSelector;
            if (pathSelector == null)
            {
                return;
            }
            pathSelector.BrowseOption = BrowseOption;
            if (PathParser != null)
            {
                pathSelector.PathParser = PathParser;
            }
            var interactionMode = PathSelectorInteractionModes.BrowseDialog;
            if (AllowTextBoxEditing)
            {
                interactionMode |= PathSelectorInteractionModes.TextInput;
            }
            if (ShowClearSelectionButton)
            {
                interactionMode |= PathSelectorInteractionModes.AllowNullPathSelection;
            }
            pathSelector.InteractionMode = interactionMode;
            pathSelector.Filters.Clear();
            foreach (var filter in Filters ?? new FileDialogFilter[0])
            {
                pathSelector.Filters.Add(filter);
            }
        }

        /// <inheritdoc />
        public override bool CanReuse(ICommandVisualFactory other)
        {
            var factory = other as PathSelectorFactory;
            return base.CanReuse(other) && factory.BrowseOption == BrowseOption && factory.AllowTextBoxEditing == AllowTextBoxEditing
                && factory.ShowClearSelectionButton == ShowClearSelectionButton && Equals(factory.Filters, Filters) && Equals(factory.PathParser, PathParser);
        }

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            return new ShellPathSelector();
        }
    }
}
