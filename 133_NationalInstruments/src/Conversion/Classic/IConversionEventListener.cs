using System;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Runner;

namespace NationalInstruments.Conversion.Classic
{
    /// <summary>
    /// Receives notifications about the progress of a conversion.
    /// </summary>
    public interface IConversionEventListener
    {
        /// <summary>
        /// Called when the state of a conversion package changes.
        /// </summary>
        void ConversionPackageStateChanged(object sender, ConversionPackageEventArgs e);

        /// <summary>
        /// Called when a conversion entry is created.
        /// </summary>
        void ConversionEntryCreated(object sender, ConversionEntryEventArgs e);

        /// <summary>
        /// Called when a conversion entry is aborted.
        /// </summary>
        void ConversionEntryAborted(object sender, ConversionEntryEventArgs e);

        /// <summary>
        /// Called when a conversion entry moves to another phase.
        /// </summary>
        void ConversionEntryPhaseChanged(object sender, ConversionEntryEventArgs e);

        /// <summary>
        /// Called when the output path of a conversion package changes.
        /// </summary>
        void ConversionPackageChangedOutputPath(object sender, ConversionPackageEventArgs e);

        /// <summary>
        /// Called when the load phase is finished.
        /// </summary>
        void LoadPhaseFinished(object sender, EventArgs e);

        /// <summary>
        /// Called when a classic file is found.
        /// </summary>
        void FileFoundHandler(object sender, ClassicFileEventArgs eventArgs);

        /// <summary>
        /// Called when a classic file is loaded.
        /// </summary>
        void FileLoadedHandler(object sender, ClassicFileEventArgs eventArgs);
    }
}
