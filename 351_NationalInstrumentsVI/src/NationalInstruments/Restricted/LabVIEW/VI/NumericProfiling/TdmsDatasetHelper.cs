using System;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataManagement.IO;
using NationalInstruments.DataTypes;
using System.Collections.Generic;
using System.Threading;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    /// <summary>
    /// Convenience properties for sidecar tdms handling. 
    /// </summary>
    internal static class TdmsDatasetHelper
    {
        /// <summary>
        /// Name of the Value property in the tdms file
        /// </summary>
        public static readonly string ValueChannelName = "value"; // Do not localize

        /// <summary>
        /// Name of the overflow property in the tdms file
        /// </summary>
        public static readonly string OverflowChannelName = "overflow"; // Do not localize

        /// <summary>
        /// Name of the channel length property in tdms files
        /// </summary>
        public static readonly string ChannelLengthPropertyName = "NI_ChannelLength"; // Do not localize

        /// <summary>
        /// Extension of tdms files
        /// </summary>
        public static readonly string TdmsExtension = ".tdms"; // Do not localize

        /// <summary>
        /// Extension of tdmsindex files
        /// </summary>
        public static readonly string TdmsIndexEntension = ".tdms_index"; // Do not localize

        /// <summary>
        /// Creates a session to the given tdmsfile.
        /// </summary>
        public static IDataIOSession CreateSession(string fileName, IDataIOProvider tdmsDataIoProvider)
        {
            // A file the provider cannot open yields null rather than an exception, so every
            // caller must check for null.
            try
            {
                var session = tdmsDataIoProvider.NewSession(fileName, FileOpenMode.ReadOnly);
                // The reads below address data by the channel names "value" and "overflow".
                session.TreatDataNamesAsChannelNames = true;
                return session;
            }
            catch (NIErrorException)
            {
                // Not a .tdms file
                return null;
            }
        }

        /// <summary>
        /// Gets count of values per record
        /// </summary>
        public static IEnumerable<Tuple<RecordId, UInt64>> GetTdmsRecordIdCounts(IDataIOProvider tdmsDataProvider,
            string fileName, CancellationToken cancellationToken)
        {
            // As an iterator, none of this runs until the first MoveNext. The session stays open
            // until the enumeration finishes or is disposed.
            Log.Assert(4115577062, tdmsDataProvider != null, "No tdms provider found");
            Log.Assert(668984101, !string.IsNullOrWhiteSpace(fileName), "Empty string specified for tdms file");

            // fileName comes without the extension. For example, "run1" opens "run1.tdms".
            string tdmsFileName = fileName + TdmsExtension;

            // A missing file gives an empty sequence, not an error.
            if (!LongPathFile.Exists(tdmsFileName))
            {
                yield break;
            }

            using (var session = CreateSession(tdmsFileName, tdmsDataProvider))
            {
                if (session == null)
                {
                    // Not a .tdms file, so return
                    yield break;
                }

                var groups = tdmsDataProvider.GetGroups(session);
                if (groups == null)
                {
                    // This tdms file contains no channel information - return.
                    yield break;
                }

                // Iterate over all available groups
                foreach (string group in groups)
                {
                    // Cancellation is checked between groups and surfaces as
                    // OperationCanceledException from the enumeration.
                    cancellationToken.ThrowIfCancellationRequested();
                    var groupCount = GetGroupCount(tdmsDataProvider, session, group);
                    // Each group name must be the decimal form written by RecordId.ToString. Any
                    // other name throws FormatException here.
                    RecordId recordId = new RecordId(group);
                    yield return Tuple.Create(recordId, groupCount);
                }
            }
        }

        /// <summary>
        /// Returns the element count in the given group.
        /// </summary>
        public static UInt64 GetGroupCount(IDataIOProvider tdmsDataProvider, IDataIOSession session, string groupName)
        {
            try
            {
                object[] propertyValues;
                string[] _;
                tdmsDataProvider.GetProperties(session, groupName, ValueChannelName,
                    new[] { ChannelLengthPropertyName }, out _, out propertyValues);
                // This is the length of the "value" channel only. A group or channel the provider
                // reports missing through NIErrorException counts as 0.
                return (UInt64)propertyValues[0];
            }
            catch (NIErrorException)
            {
                return 0;
            }
        }
    }
}
