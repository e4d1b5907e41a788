using System;
using NationalInstruments.Max.Internal;

namespace NationalInstruments.Max
{
    /// <summary>
    /// Provides access to copy NI MAX configuration and to generate NI MAX configuration reports.
    /// </summary>
    public sealed class Configuration
    {
        #region Private Construction

        /// <summary>
        /// Only static members are offered; the private constructor keeps the class from being
        /// instantiated.
        /// </summary>
        private Configuration()
        {
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Copies NI MAX configuration.
        /// </summary>
        /// <param name="source">
        /// The space-delimited list of source systems to copy from (such as "Private Data: 127.0.0.1;" for
        /// the current system's configuration).
        /// </param>
        /// <param name="destination">
        /// The destination system to copy into (such as "C:\my_backup.nce").
        /// </param>
        public static void Copy(string source, string destination)
        {
            // A null product is passed to the native call unchanged, where it is marshalled as a
            // null pointer.
            Copy(source, destination, CopyOptions.Default, null);
        }

        /// <summary>
        /// Copies NI MAX configuration.
        /// </summary>
        /// <param name="source">
        /// The space-delimited list of source systems to copy from (such as "Private Data: 127.0.0.1;" for
        /// the current system's configuration).
        /// </param>
        /// <param name="destination">
        /// The destination system to copy into (such as "C:\my_backup.nce").
        /// </param>
        /// <param name="copyOptions">
        /// Specifies how and when to copy NI MAX configuration.
        /// </param>
        public static void Copy(string source, string destination, CopyOptions copyOptions)
        {
            Copy(source, destination, copyOptions, null);
        }

        /// <summary>
        /// Copies NI MAX configuration.
        /// </summary>
        /// <param name="source">
        /// The space-delimited list of source systems to copy from (such as "Private Data: 127.0.0.1;" for
        /// the current system's configuration).
        /// </param>
        /// <param name="destination">
        /// The destination system to copy into (such as "C:\my_backup.nce").
        /// </param>
        /// <param name="copyOptions">
        /// Specifies how and when to copy NI MAX configuration.
        /// </param>
        /// <param name="product">
        /// Specifies a list of products to limit the scope of the operation.
        /// </param>
        public static void Copy(string source, string destination, CopyOptions copyOptions, string product)
        {
            // Checked in this order, so when both are empty the exception names source. Product is
            // never checked and may be null or empty.
            if (string.IsNullOrEmpty(source))
            {
                throw ExceptionBuilder.ArgumentEmptyOrNullException("source");
            }
            
            if (string.IsNullOrEmpty(destination))
            {
                throw ExceptionBuilder.ArgumentEmptyOrNullException("destination");
            }

            // copyOptions is not range-checked here; any combination of bits, including undefined
            // ones, reaches the native call.
            ExceptionBuilder.CheckErrorAndThrow(MaxDlls.InvokePCUserOperation(copyOptions, source, destination, product));
        }

        /// <summary>
        /// Generates a NI MAX configuration report.
        /// </summary>
        /// <param name="outputFilename">
        /// The output filename of the report. If an absolute path is not provided, the report
        /// will be generated to the the current working directory.
        /// </param>
        /// <param name="reportType">
        /// The style using which the report will be generated.
        /// See the enumeration NationalInstruments.Max.ReportType for more details.
        /// </param>
        public static void GenerateReport(string outputFilename, ReportType reportType)
        {
            // Every shorter overload ends in the four-argument form, so validation lives in one
            // place.
            GenerateReport(outputFilename, reportType, ReportOptions.Default, null);
        }

        /// <summary>
        /// Generates a NI MAX configuration report.
        /// </summary>
        /// <param name="outputFilename">
        /// The output filename of the report. If an absolute path is not provided, the report
        /// will be generated to the the current working directory.
        /// </param>
        /// <param name="reportType">
        /// The style using which the report will be generated.
        /// See the enumeration NationalInstruments.Max.ReportType for more details.
        /// </param>
        /// <param name="reportOptions">
        /// Specifies reportOptions for the report.
        /// </param>
        public static void GenerateReport(string outputFilename, ReportType reportType, ReportOptions reportOptions)
        {
            GenerateReport(outputFilename, reportType, reportOptions, null);
        }

        /// <summary>
        /// Generates a NI MAX configuration report.
        /// </summary>
        /// <param name="outputFilename">
        /// The output filename of the report. If an absolute path is not provided, the report
        /// will be generated to the the current working directory.
        /// </param>
        /// <param name="reportType">
        /// The style using which the report will be generated.
        /// See the enumeration NationalInstruments.Max.ReportType for more details.
        /// </param>
        /// <param name="reportOptions">
        /// Specifies reportOptions for the report.
        /// </param>
        /// <param name="systemName">
        /// The destination system to generate the report for (such as "rtsys://127.0.0.1" for
        /// the current system's configuration).
        /// If NULL, will be the current system.
        /// </param>
        public static void GenerateReport(string outputFilename, ReportType reportType, ReportOptions reportOptions, string systemName)
        {
            if (string.IsNullOrEmpty(outputFilename))
            {
                throw ExceptionBuilder.ArgumentEmptyOrNullException("outputFilename");
            }

            // Unlike product in Copy, a null systemName never reaches the native call; it receives
            // an empty string instead. The doc comment above promises that null selects the
            // current system.
            if (systemName == null)
            {
                systemName = String.Empty;
            }

            // The native signature takes systemName before reportOptions, the reverse of this
            // method's parameter order; keep the positional mapping when editing either side.
            ExceptionBuilder.CheckErrorAndThrow(MaxDlls.GenerateReport(outputFilename, reportType, systemName, reportOptions));
        }

        #endregion
    }
}

namespace NationalInstruments.Internal
{
    internal class MStudioAssemblyInfo
    {
        internal static readonly System.DateTime StartDate = new System.DateTime(2007, 4, 1);
        internal static readonly System.DateTime ExpireDate = new System.DateTime(2008, 10, 1);
        public const string Version = "8.9.20.111";

        /// <summary>
        /// True outside the window from StartDate inclusive to ExpireDate exclusive. It reads the
        /// local clock, so a changed system time or time zone moves the result.
        /// </summary>
        public static bool IsBetaExpired()
        {
            DateTime time = DateTime.Now;
            return ((time >= ExpireDate) || (time < StartDate));
        }
    }
}
