using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DataTypes.Interop;
using NationalInstruments.Restricted.Matlab.Interop;
using NationalInstruments.Restricted.Matlab.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.UI;

namespace NationalInstruments.Restricted.Matlab.SourceModel
{
    /// <summary>
    /// An exporter for MAT data files
    /// </summary>
    [Export(typeof(IExportData))]
    public class MatlabExporter : IExportData
    {
        /// <summary>
        /// The default MAT data file extension
        /// </summary>
        public const string DefaultFileExtension = ".mat";

        // Name of the function used to export data from PF to a file in Matlab
        private const string ExportFunction = "niifm.SaveMat";

        // Errors that we expect the function to return and need to handle gracefully.
        private const string InvalidNameErrorID = "MATLAB:Cell2Struct:InvalidFieldName";
        /// <summary>
        /// The function's result is compared with these identifiers in column 1 of its first row;
        /// column 0 supplies the text for the message.
        /// </summary>
        private const string InvalidDataTypeErrorID = "NI:SetVariable";

        #region IExportData

        /// <summary>
        /// Get the identifier of the export data service.
        /// </summary>
        public string Identifier
        {
            get { return "MAT".NotLocalized(); }
        }

        /// <summary>
        /// Get the format of the data being exported.
        /// </summary>
        public string Format
        {
            get { return LocalizedStrings.MatlabDataFile; }
        }

        /// <summary>
        /// Gets the default extension for data files.
        /// </summary>
        public string FileExtension
        {
            get { return DefaultFileExtension; }
        }

        /// <summary>
        /// Gets the string that will be used as the filter in the export wizard page.
        /// </summary>
        public string FileFilter
        {
            get { return LocalizedStrings.MatlabDataFileNameFilter; }
        }

        /// <summary>
        /// Gets whether the exporter can be canceled.
        /// </summary>
        public bool CanCancel
        {
            get { return true; }
        }

        /// <summary>
        /// Gets the weight of this export data service.
        /// </summary>
        public double Weight
        {
            get { return 0.8; }
        }

        /// <summary>
        /// Determines if the data can be exported with this exporter.
        /// </summary>
        /// <param name="dataElement">The data element to decide if it can be exported.</param>
        /// <returns>True if it can be exported</returns>
        public bool CanExport(IDataElementInfo dataElement)
        {
            // Every child of a group must have a supported type. An empty group passes, because
            // All returns true when there are no items.
            if (dataElement is IGroupedDataElement)
            {
                return (dataElement as IGroupedDataElement).ChildDataElements.All(child => !ValriTorChecker.HasUnsupportedType(child.DataType));
            }
            else
            {
                return !ValriTorChecker.HasUnsupportedType(dataElement.DataType);
            }
        }

        /// <summary>
        /// Asynchronously exports data to external location.
        /// </summary>
        /// <param name="dataElement">The data to export</param>
        /// <param name="host">the composition host which is handling the MAT export</param>
        /// <param name="exportLocation">the location where the data file will be created</param>
        /// <param name="token">Cancellation token to cancel export process.</param>
        /// <returns></returns>
        public Task ExportDataAsync(IDataElement dataElement, ICompositionHost host, string exportLocation, CancellationToken token)
        {
            // The export runs as an activity with data-directory affinity at medium priority, not
            // directly on the caller's thread.
            return host.GetSharedExportedValue<IScheduledActivityManager>().RunActivityAsync(
                ActivityResourceAffinities.DataDirectory,
                AsyncTaskPriority.Medium,
                "DoExportDataAsync",
                () => DoExportDataAsync(dataElement, host, exportLocation, token));
        }

        private async Task DoExportDataAsync(IDataElement dataElement, ICompositionHost host, string exportLocation, CancellationToken token)
        {
            // These are parallel lists: index i in names, values and types describes the same
            // element. The function pairs names with values by position.
            List<string> names = new List<string>();
            List<object> values = new List<object>();
            List<ValriTor> types = new List<ValriTor>();

            if (dataElement is IGroupedDataElement)
            {
                var dataGroup = dataElement as IGroupedDataElement;
                names.AddRange(dataGroup.ChildDataElements.Select((child) => child.Name));
                values.AddRange(dataGroup.ChildDataElements.Select((child) => child.Value.EscapeForCom(child.DataType)));
                types.AddRange(dataGroup.ChildDataElements.Select((child) => child.DataType));
            }
            else
            {
                names.Add(dataElement.Name);
                values.Add(dataElement.Value.EscapeForCom(dataElement.DataType));
                types.Add(dataElement.DataType);
            }

            // Cancellation is checked only once, after all values are escaped. A cancel that
            // arrives during the call is passed to the session manager through the registration
            // below.
            if (!token.IsCancellationRequested)
            {
                // This stays null when the call is rejected with RPC_E_CALL_REJECTED, and a null
                // result raises no error.
                object[,] result = null;

                // Disposing the registration after the call means a later cancel no longer touches
                // the session.
                using (token.Register(() => MatlabSessionManager.CancelRunningMatlabCall(host)))
                {
                    result = SaveDataFileInMatlab(host, exportLocation, values, names);
                }

                // We got something back from M to PF, so examine if there is an error
                if (result != null && result.Length > 0)
                {
                    // If it was due to an invalid name, we recognize it and give a better error to the user.
                    if (InvalidNameErrorID.Equals(result[0, 1]))
                    {
                        throw new IOException(LocalizedStrings.ExportFailure_InvalidName);
                    }
                    else if (InvalidDataTypeErrorID.Equals(result[0, 1]))
                    {
                        // We need to handle missing complex numbers.
                        throw new IOException(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ExportFailure_UnescapeVariable, result[0, 0]));
                    }
                    // Otherwise just pass along what Matlab said.
                    else
                    {
                        throw new IOException(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ExportFailure_MatlabError, result[0, 0]));
                    }
                }
            }
        }

        // Put items in a column vector for O(n) time instead of spretty much O(n-squared)
        private object[,] ToColumnVector<T>(List<T> items)
        {
            // The array has n rows and one column. For example, three names give object[3,1], and
            // empty lists give object[0,1].
            object[,] result = new object[items.Count, 1];

            for (int pos = 0; pos < items.Count; pos++)
            {
                result[pos, 0] = items[pos];
            }

            return result;
        }

        // Actually run the function to create the .mat file and return the output
        private object[,] SaveDataFileInMatlab(ICompositionHost host, string exportLocation, List<object> values, List<string> names)
        {
            object[,] result = null;

            try
            {
                // The argument order is path, values, then names, as the export function expects
                // them.
                object[] args = new object[] {
                    exportLocation,
                    ToColumnVector(values),
                    ToColumnVector(names)
                };

                // Exclusive access to the session is held only for this call and is released
                // before the result is examined.
                using (var session = MatlabSessionManager.BeginExclusiveAccess(host))
                {
                    // Two outputs are requested but only the first is used. If it is not an
                    // object[,], the InvalidCastException is a SystemException and becomes the
                    // generic IOException below.
                    result = (object[,])session.RunFunction(ExportFunction, 2, args).First();
                }
            }
            catch (SystemException ex)
            {
                // 0x80010001 is RPC_E_CALL_REJECTED, normally meaning "You need to wait". We need to ignore that
                // since a misbehaving M function could between calls return that and not actually be broken.
                if (ex.HResult != unchecked((int)0x80010001))
                {
                    // The original exception is kept as the inner exception, behind a generic
                    // export-failure message.
                    throw new IOException(LocalizedStrings.ExportFailure_Unknown, ex);
                }
            }
            catch (MatlabInteropException ex)
            {
                // We couldn't start Matlab or something similar so just pass that on.
                throw new IOException(ex.Message, ex);
            }

            // Null means the call was rejected, and the caller treats null as success.
            return result;
        }

        #endregion
    }
}
