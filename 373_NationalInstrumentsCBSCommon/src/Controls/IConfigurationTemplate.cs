using System;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// An interface for defining a custom configuration template.
    /// </summary>
    public interface IConfigurationTemplate : IVisualRecyclerOwner
    {
        /// <summary>
        /// Populates the configuration template.
        /// </summary>
        /// <param name="context">The context used to create the dialog.</param>
        /// <param name="showDisabled">Whether to show disabled commands in the populated configuration template.</param>
        /// <param name="isSectionReadOnly">Function to determine if a section is read only.</param>
        System.Windows.UIElement PopulateConfigurationTemplate(CommandVisualFactoryContext context, bool showDisabled, Func<string, string, bool> isSectionReadOnly);

        /// <summary>
        /// A name for the tab that the configuration template will be created under.
        /// </summary>
        string TabName { get; set; }

        /// <summary>
        /// The minimum height property of the dialog or tab that has the configuration template.
        /// </summary>
        double MinHeight { get; set; }

        /// <summary>
        /// The minimum height property of the tab item that has this configuration template.
        /// </summary>
        double MinTabHeight { get; }
    }
}
