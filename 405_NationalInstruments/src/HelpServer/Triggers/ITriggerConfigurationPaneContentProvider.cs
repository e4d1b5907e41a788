using System;
using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.HelpServer.Triggers
{
    /// <summary>
    /// Defines a provider of trigger configuration pane content.
    /// </summary>
    public interface ITriggerConfigurationPaneContentProvider : ITriggerConfigurationBase
    {
        /// <summary>
        /// Adds the configuration pane content to the given context.
        /// </summary>
        /// <param name="context">The presentation context.</param>
        void AddConfigurationPaneContent(ICommandPresentationContext context);

        /// <summary>
        /// Gets or sets the trigger parameters.
        /// </summary>
        IReadOnlyDictionary<string, string> TriggerParameters { get; set; }

        /// <summary>
        /// Raised when the configuration changed.
        /// </summary>
        event EventHandler<TriggerConfigurationChangedEventArgs> ConfigurationChanged;

        /// <summary>
        /// Gets the path of the large image.
        /// </summary>
        string LargeImagePath { get; }

        /// <summary>
        /// Gets the trigger name.
        /// </summary>
        string TriggerName { get; }

        /// <summary>
        /// Gets the trigger display name.
        /// </summary>
        string TriggerDisplayName { get; }
    }
}
