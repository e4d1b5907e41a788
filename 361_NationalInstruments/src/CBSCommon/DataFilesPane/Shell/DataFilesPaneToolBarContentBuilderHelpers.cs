using System;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.CBSCommon.DataFilesPane.Shell
{
    /// <summary>
    /// Data files pane tool bar content builder helpers.
    /// </summary>
    public static class DataFilesPaneToolBarContentBuilderHelpers
    {
        /// <summary>
        /// Adds Data files pane <see cref="RootMenuContentBuilder"/>.
        /// </summary>
        /// <param name="context">Environment context provider. </param>
        /// <returns>Data files pane <see cref="RootMenuContentBuilder"/>.</returns>
        public static IDisposable AddDataFilesPaneToolBarContent(this ICommandPresentationContext context)
        {
            // Returns null when the context is not a CommandContentBuilder, so callers must allow
            // for no disposable being returned.
            return (context as CommandContentBuilder)?.AddRootContentBuilder(
                new DataFilesPaneToolBarContentBuilder(DataFilesPaneType.DataPaneTypeId));
        }
    }
}
