using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// Class to enable different types of split channel processing elements
    /// </summary>
    internal class UnscaledOutputInfoUtilities
    {
        /// <summary>
        /// Appended as is to user aliases and paths; each static property below returns a new
        /// instance with its own suffix.
        /// </summary>
        private readonly string _suffix;


        /// <summary>
        /// Utilities for unscaled output processing elements
        /// </summary>
        public static UnscaledOutputInfoUtilities UnscaledOutputInstance
        {
            // The unscaled suffix is localized, while the resampled and written suffixes are fixed
            // text.
            get { return new UnscaledOutputInfoUtilities(LocalizedStrings.UnscaledOutputSuffix); }
        }

        /// <summary>
        /// Utilities for resampled output processing elements
        /// </summary>
        public static UnscaledOutputInfoUtilities ResampledOutputInstance
        {
            get { return new UnscaledOutputInfoUtilities("_Resampled"); }
        }


        /// <summary>
        /// Utilities for output channels
        /// </summary>
        public static UnscaledOutputInfoUtilities OutputChannelInstance
        {
            get { return new UnscaledOutputInfoUtilities("_Written"); }
        }


        #region Constructor

        private UnscaledOutputInfoUtilities(string suffix)
        {
            _suffix = suffix;
        }

        #endregion

        /// <summary>
        /// Get the unscaled user alias
        /// </summary>
        public string GetUnscaledUserAlias(string userAlias)
        {
            // For example, alias "Temp1" with suffix "_Resampled" gives "Temp1_Resampled"; a null
            // alias gives just the suffix.
            return userAlias + _suffix;
        }
        
        /// <summary>
        /// Get the unscaled path
        /// </summary>
        public GroupPathData GetUnscaledPath(GroupPathData path)
        {
            // The path is turned into text, suffixed, and parsed again, so the suffix ends up on
            // the last segment of the path.
            return GroupPathData.Parse(GetUnscaledUserAlias(path.ToString()));
        }
    }
}
