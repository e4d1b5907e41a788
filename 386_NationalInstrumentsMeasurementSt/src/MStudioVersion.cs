using System;
using System.Reflection;

namespace NationalInstruments.MeasurementStudio
{
    /// <summary>
    /// Provides information regarding the current version of NationalInstruments.MeasurementStudio assembly.
    /// It actually uses NationalInstruments.MeasurementStudio Version.
    /// </summary>
    public static class MStudioVersion
    {
        #region Fields

        /// <summary>
        /// Both fields are lazily filled without locking; concurrent first reads may compute the
        /// same value twice, which is harmless since the result is identical.
        /// </summary>
        private static Version _version;
        private static String _versionYear;

        #endregion

        /// <summary>
        /// Gets the NationalInstruments.MeasurementStudio version.
        /// </summary>
        /// <value>
        /// A <see cref="System.Version"/> that represents the version of NationalInstruments.MeasurementStudio assembly.
        /// </value>
        public static Version Version
        {
            get
            {
                if (_version == null)
                {
                    // Reads the version of the assembly containing this class, not the calling
                    // add-in.
                    _version = Assembly.GetExecutingAssembly().GetName().Version;
                }

                return _version;
            }
        }

        /// <summary>
        /// Gets the NationalInstruments.MeasurementStudio major and minor versions - this is the direct number representation
        /// we use when saving on disk version related informations.
        /// </summary>
        /// <value>
        /// The major and minor versions.
        /// </value>
        public static String MajorMinor
        {
            get
            {
                // Uses only the first two components, e.g. version 15.1.40.49152 gives "15.1".
                return string.Format("{0}.{1}", Version.Major, Version.Minor);
            }
        }

        /// <summary>
        /// Gets the NationalInstruments.MeasurementStudio full version.
        /// </summary>
        /// <value>
        /// A <see cref="System.String"/> that represents the full version of NationalInstruments.MeasurementStudio.
        /// </value>
        public static String Full
        {
            get
            {
                // Includes every component the Version defines, e.g. "15.1.40.49152".
                return Version.ToString();
            }
        }

        /// <summary>
        /// Gets the NationalInstruments.MeasurementStudio year.
        /// </summary>
        /// <value>
        /// A <see cref="System.String"/> that represents the year name of NationalInstruments.MeasurementStudio.
        /// </value>
        public static string Year
        {
            get
            {
                // Holds the full informational version text, unparsed.
                if (_versionYear == null)
                {
                    var informationalVersionAttribute =
                        Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyInformationalVersionAttribute>();

                    // When the assembly has no informational version attribute, the property
                    // returns null and the lookup is repeated on every call.
                    if (informationalVersionAttribute != null)
                    {
                        _versionYear = informationalVersionAttribute.InformationalVersion;
                    }
                }

                return _versionYear;
            }
        }
    }
}
