using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataManagement.IO;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    /// <summary>
    /// Helper class to handle TDMS dataset operations.
    /// </summary>
    internal static class TdmsDatasetHelper
    {
        /// <summary>
        /// The name of the data channel.
        /// </summary>
        public static readonly string ValueChannelName =
            LocalizationHelpers.NotLocalized("value");

        /// <summary>
        /// The name of the overflow channel.
        /// </summary>
        public static readonly string OverflowChannelName =
            LocalizationHelpers.NotLocalized("overflow");

        /// <summary>
        /// The name of the channel length property.
        /// </summary>
        public static readonly string ChannelLengthPropertyName =
            LocalizationHelpers.NotLocalized("NI_ChannelLength");

        /// <summary>
        /// The ".tdms" extension.
        /// </summary>
        public static readonly string TdmsExtension =
            LocalizationHelpers.NotLocalized(".tdms");

        /// <summary>
        /// The ".tdms_index" extension.
        /// </summary>
        public static readonly string TdmsIndexEntension =
            LocalizationHelpers.NotLocalized(".tdms_index");

        /// <summary>
        /// Creates an <see cref="IDataIOSession"/> based on file name and a <see cref="IDataIOProvider"/>.
        /// </summary>
        /// <param name="fileName">The .tdms file name.</param>
        /// <param name="tdmsDataIoProvider">The tdms provider.</param>
        /// <returns>An IDataIOSession from file name and the tdms data IO provider. Returns null if the file is not found or other thing goes wrong.</returns>
        public static IDataIOSession CreateSession(string fileName, IDataIOProvider tdmsDataIoProvider)
        {
            // A failure to open the file yields null instead of an exception, so every caller must
            // check the result before use.
            try
            {
                var session = tdmsDataIoProvider.NewSession(fileName, FileOpenMode.ReadFast);
                // Lets the reader address data by the "value" and "overflow" channel names, which
                // the readers in this file rely on.
                session.TreatDataNamesAsChannelNames = true;
                return session;
            }
            catch (NIErrorException)
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the item count of each record id based on the TDMS index file.
        /// </summary>
        /// <param name="tdmsDataProvider">The tdms data provider.</param>
        /// <param name="fileName">The file name.</param>
        /// <returns>A sequence of record id and its count, in ascending order of the record id.</returns>
        public static IEnumerable<Tuple<int, ulong>> GetTdmsRecordIdCounts(
            IDataIOProvider tdmsDataProvider,
            string fileName,
            CancellationToken cancellationToken)
        {
            // The caller passes the file name without an extension; ".tdms" is appended here.
            var tdmsFileName = fileName + TdmsExtension;
            if (!LongPathFile.Exists(tdmsFileName))
            {
                // A missing file yields an empty sequence rather than an error.
                yield break;
            }

            // The session is disposed when enumeration finishes or the caller stops early, since
            // disposal of an iterator runs this using block.
            using (var session = CreateSession(tdmsFileName, tdmsDataProvider))
            {
                if (session == null)
                {
                    yield break;
                }

                var tdmsGroups = tdmsDataProvider.GetGroups(session);
                if (tdmsGroups == null)
                {
                    yield break;
                }

                // Each group name is a record id in decimal text; the ascending order promised by
                // the summary comes from the order the provider returns the groups.
                foreach (var groupName in tdmsGroups)
                {
                    // Cancellation is checked once per group, before its count is queried, and
                    // surfaces as an OperationCanceledException to the enumerating caller.
                    cancellationToken.ThrowIfCancellationRequested();

                    var count = GetGroupCount(tdmsDataProvider, session, groupName);
                    // A group name that is not an invariant-culture integer makes Convert.ToInt32
                    // throw, and that exception is not caught here.
                    yield return Tuple.Create(Convert.ToInt32(groupName, CultureInfo.InvariantCulture), count);
                }
            }
        }

        /// <summary>
        /// Gets the group count.
        /// </summary>
        /// <param name="tdmsDataProvider">The data provider.</param>
        /// <param name="session">The .tdms IO session.</param>
        /// <param name="groupName">The group name.</param>
        /// <returns>The number of items in the group.</returns>
        public static ulong GetGroupCount(IDataIOProvider tdmsDataProvider, IDataIOSession session, string groupName)
        {
            try
            {
                object[] propertyValues;
                string[] propertyNames;
                var propertyNamesToQuery = new[] { ChannelLengthPropertyName };

                // Only the channel length property of the value channel is queried; the overflow
                // channel is assumed to hold the same count.
                tdmsDataProvider.GetProperties(
                     session,
                     groupName,
                     ValueChannelName,
                     propertyNamesToQuery,
                     out propertyNames,
                     out propertyValues);

                // The property value must be boxed as a ulong; any other boxed type fails this
                // unboxing cast.
                return (ulong)propertyValues[0];
            }
            catch (NIErrorException)
            {
                // Read errors count as an empty group, so the background reader then fetches
                // nothing.
                return 0;
            }
        }
    }
}
