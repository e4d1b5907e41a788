using System;

namespace NationalInstruments.MeasurementStudio
{
    /// <summary>
    /// PublicResources provides constant values for Measurement Studio.
    /// </summary>
    public static class PublicResources
    {
        /// <summary>
        /// Provides a constant for the company name.
        /// @prop
        /// </summary>
        public static string NationalInstruments
        {
            get
            {
                // Each property forwards to the internal Resources, exposing localized text
                // publicly without making Resources public.
                return Resources.NationalInstruments;
            }
        }
        
        /// <summary>
        /// Provides a constant for Measurement Studio.
        /// @prop
        /// </summary>
        public static string MeasurementStudio
        {
            get
            {
                return Resources.MeasurementStudio;
            }
        }
        
        /// <summary>
        /// Sugest to contact the vendor.
        /// @prop
        /// </summary>
        public static string ContactNationalInstruments
        {
            get
            {
                return Resources.ContactNationalInstruments;
            }
        }
        
        /// <summary>
        /// Sugest to close and reopen the project.
        /// @prop
        /// </summary>
        public static string ReOpenTheProject
        {
            get
            {
                return Resources.ReOpenTheProject;
            }
        }
        
        /// <summary>
        /// Sugests to close and reopen Visual Studio.
        /// @prop
        /// </summary>
        public static string ReOpenVisualStudio
        {
            get
            {
                return Resources.ReOpenVisualStudio;
            }
        }

        /// <summary>
        /// Sugest to repair or reinstall Measurement Studio.
        /// @prop
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Obsolete("Use RepairOrReinstallMeasurementStudio instead.")]
        public static string RepareOrReInstallMeasurementStudio
        {
            get
            {
                // The obsolete misspelled name returns the same string as
                // RepairOrReinstallMeasurementStudio, so callers of either name get identical
                // text.
                return Resources.RepairOrReinstallMeasurementStudio;
            }
        }

        /// <summary>
        /// Sugest to repair or reinstall Measurement Studio.
        /// @prop
        /// </summary>
        public static string RepairOrReinstallMeasurementStudio
        {
            get
            {
                return Resources.RepairOrReinstallMeasurementStudio;
            }
        }

        /// <summary>
        /// Describes an unexpected error.
        /// @prop
        /// </summary>
        public static string UnExpectedError
        {
            get
            {
                return Resources.UnExpectedError;
            }
        }
        
        /// <summary>
        /// Provides a constant for Unknown.
        /// @prop
        /// </summary>
        public static string Unknown
        {
            get
            {
                return Resources.Unknown;
            }
        }
        
        /// <summary>
        /// Provides a constant for Unknown exception name.
        /// @prop
        /// </summary>
        public static string UnknownExceptionName
        {
            get
            {
                return Resources.UnknownExceptionName;
            }
        }
        
        /// <summary>
        /// Provides the format for an output error message to a user.
        /// @prop
        /// </summary>
        public static string ErrorMessageFormat
        {
            get
            {
                // The format expects four arguments ({0} to {3}). Passing fewer makes
                // string.Format throw FormatException.
                return Resources.ErrorMessageFormat;
            }
        }
        
        /// <summary>
        /// Sugest to repair or reinstall Visual Studio.
        /// @prop
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Obsolete("Use RepairOrReinstallVisualStudio instead.")]
        public static string RepareOrReInstallVisualStudio
        {
            get
            {
                // The obsolete name returns the same string as RepairOrReinstallVisualStudio.
                return Resources.RepairOrReinstallVisualStudio;
            }
        }

        /// <summary>
        /// Sugest to repair or reinstall Visual Studio.
        /// @prop
        /// </summary>
        public static string RepairOrReinstallVisualStudio
        {
            get
            {
                return Resources.RepairOrReinstallVisualStudio;
            }
        }

        /// <summary>
        /// Describes a possible missing component.
        /// @prop
        /// </summary>
        public static string UnSupported
        {
            get
            {
                // The text asks the user to check the installation and registration rather than
                // describing the failure.
                return Resources.UnSupported;
            }
        }
    }
}
