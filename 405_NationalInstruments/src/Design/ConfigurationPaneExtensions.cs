using System;
using System.Windows;
using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Written new (declared in no part; 341, 362 and 390 call it by this name): the configuration pane's scopes as plain
    /// static calls (the extension forms are <see cref="ConfigurationHeaderHelpers"/>'), and the pane's standard margin.
    /// </summary>
    public static class ConfigurationPaneExtensions
    {
        /// <summary>Gets the standard margin of a configuration pane's content (the space kept to the pane's edges and
        /// between its sections).</summary>
        public static Thickness StandardMargin => new Thickness(12);

        /// <summary>Adds content to the configuration pane's header until the result is disposed
        /// (<see cref="ConfigurationHeaderHelpers.AddConfigurationPaneHeaderContent(ICommandPresentationContext)"/>).</summary>
        /// <param name="context">The context.</param>
        /// <returns>The scope of the header.</returns>
        public static IDisposable AddConfigurationPaneHeaderContent(ICommandPresentationContext context)
        {
            return ConfigurationHeaderHelpers.AddConfigurationPaneHeaderContent(context);
        }

        /// <summary>Adds content to the configuration pane's body until the result is disposed
        /// (<see cref="ConfigurationHeaderHelpers.AddConfigurationPaneContent(ICommandPresentationContext)"/>).</summary>
        /// <param name="context">The context.</param>
        /// <returns>The scope of the body.</returns>
        public static IDisposable AddConfigurationPaneContent(ICommandPresentationContext context)
        {
            return ConfigurationHeaderHelpers.AddConfigurationPaneContent(context);
        }
    }
}
