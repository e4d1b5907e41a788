using System;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Lays a group's commands out side by side, wrapping at the pane's width, in a category of the configuration pane
    /// (an expander headed by the group's label) or on their own (written new from its callers, the configuration pane
    /// sections of 341, 354, 406 and others).
    /// </summary>
    public class WrapPanelLayoutFactory : CategoryLayoutFactory
    {
        private static readonly Lazy<WrapPanelLayoutFactory> _forConfigurationPane =
            new Lazy<WrapPanelLayoutFactory>(() => new WrapPanelLayoutFactory(true, true));

        private static readonly Lazy<WrapPanelLayoutFactory> _forConfigurationPaneCollapsed =
            new Lazy<WrapPanelLayoutFactory>(() => new WrapPanelLayoutFactory(false, true));

        private static readonly Lazy<WrapPanelLayoutFactory> _forConfigurationPaneWithoutExpander =
            new Lazy<WrapPanelLayoutFactory>(() => new WrapPanelLayoutFactory(true, false));

        /// <summary>Initializes a new instance of the <see cref="WrapPanelLayoutFactory"/> class.</summary>
        /// <param name="isExpanded">Whether a new category starts expanded.</param>
        /// <param name="hasExpander">Whether the children stand in an expander, or in the wrap panel alone.</param>
        public WrapPanelLayoutFactory(bool isExpanded, bool hasExpander)
            : base(isExpanded)
        {
            HasExpander = hasExpander;
        }

        /// <summary>Gets whether the children stand in an expander.</summary>
        public bool HasExpander { get; }

        /// <summary>Gets the instance for the configuration pane: an expanded category.</summary>
        public static new ICommandVisualLayoutFactory ForConfigurationPane => _forConfigurationPane.Value;

        /// <summary>Gets the instance for the configuration pane whose category starts collapsed.</summary>
        public static new ICommandVisualLayoutFactory ForConfigurationPaneCollapsed => _forConfigurationPaneCollapsed.Value;

        /// <summary>Gets the instance for the configuration pane with no expander.</summary>
        public static ICommandVisualLayoutFactory ForConfigurationPaneWithoutExpander => _forConfigurationPaneWithoutExpander.Value;

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            return HasExpander ? base.CreateVisual() : CreateContentPanel();
        }

        /// <inheritdoc />
        protected override Panel CreateContentPanel()
        {
            return new WrapPanel { Orientation = Orientation.Horizontal };
        }
    }
}
