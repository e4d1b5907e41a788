/*
 * Holds one progress snapshot: the list of per-package progress infos, plus the path, phase, abort
 * flag and top-level dependency names of the entry being reported. The name of the current entry
 * is read from its path each time it is asked for.
 */
using System;
using System.Collections.Generic;

using NationalInstruments.Conversion.Classic.Runner;

namespace NationalInstruments.Conversion.Classic
{
    #region ConversionInfoObject class
    /// <summary>
    /// This class has all the details of one packages conversion progress
    /// </summary>
    public class ConversionInfoObject
    {
        internal ConversionInfoObject(IList<ConversionPackageProgressInfo> conversionProgressInfos)
        {
            // The caller's list is kept by reference, so later changes to it show through this
            // property.
            ConversionPackageProgressInfos = conversionProgressInfos;
            // Starts as an empty list so callers can add names without a null check.
            TopLevelDependency = new List<string>();
        }

        public LVPath CurrentGenConversionEntryPath { get; set; }

        public string ConversionEntryName
        {
            get
            {
                try
                {
                    return LVPathHelper.GetFileName(CurrentGenConversionEntryPath);
                }
                catch (ArgumentException)
                {
                    // Return empty string for invalid LVPath
                    return string.Empty;
                }
            }
        }

        public ConversionPhase Phase { get; set; }

        public bool Aborted { get; set; }

        /// <summary>
        /// Reporting code may replace this list as well as add to it.
        /// </summary>
        public IList<string> TopLevelDependency { get; set; }

        public IList<ConversionPackageProgressInfo> ConversionPackageProgressInfos { get; private set; }
    }
    #endregion
}
