using System;
using System.Collections.Generic;
using NationalInstruments.Composition;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.FileSelection
{
    /// <summary>
    /// The files compared recently, kept in the user's preferences.
    /// </summary>
    public interface IRecentComparisonFilesManager
    {
        /// <summary>The recent files, newest first.</summary>
        IList<RecentComparisonFileEntry> RecentFiles(ICompositionHost host);

        /// <summary>How many recent files are kept.</summary>
        int NumberOfRecentFiles(ICompositionHost host);

        /// <summary>Forgets the recent files.</summary>
        void Clear(ICompositionHost host);

        /// <summary>Adds a file; returns the time it was added.</summary>
        DateTime Add(string filePath, ICompositionHost host);
    }
}
