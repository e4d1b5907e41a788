using System;
using System.Linq;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.CBSCommon.DataExport
{
    // Written new (declared in no part; the data export settings view model adds its content in this scope and the
    // settings control finds it again): the root of the data export settings' command content, found by its command's id.

    /// <summary>
    /// Adds and finds the content of the data export settings control.
    /// </summary>
    public static class DataExportCommandContentHelper
    {
        private static readonly ICommandEx DataExportContentCommand = new ShellRelayCommand { UniqueId = "NI.CBSCommon.DataExport:Content" };

        /// <summary>Adds content to the data export settings control until the result is disposed.</summary>
        /// <param name="context">The context.</param>
        /// <returns>The scope of the content.</returns>
        public static IDisposable AddDataExportControlContent(this ICommandPresentationContext context)
        {
            return context.AddRootContentBuilder(new RootCommandContentBuilder { Command = DataExportContentCommand });
        }

        /// <summary>Gets the content added to the data export settings control in a context, or null when none was.</summary>
        /// <param name="context">The context.</param>
        /// <returns>The content.</returns>
        public static VisualLayoutCommandContent GetDataExportControlContent(CommandVisualFactoryContext context)
        {
            return context?.CommandContents.OfType<RootCommandContent>()
                .FirstOrDefault(root => root.Command?.UniqueId == DataExportContentCommand.UniqueId);
        }
    }
}
