using System.Windows;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Provides options when a call to Find Data Item in the source model browser is made.
    /// </summary>
    public class FindDataItemOptions
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NationalInstruments.MocCommon.Design.FindDataItemOptions"/> class.
        /// </summary>
        /// <param name="mode">Specifies which data items should be initially shown in the source model browser.</param>
        public FindDataItemOptions(FindDataItemMode mode)
        {
            // Mode can be changed after construction through its public setter.
            Mode = mode;
        }

        /// <summary>
        /// Specifies which data items should be initially shown in the source model browser.
        /// </summary>
        public FindDataItemMode Mode { get; set; }
    }
}
