/*
 * Copies a TDMS group's channels and properties from one file to another through an
 * IDataIOProvider, and names the reserved properties that hold channel length, data type and
 * in-memory file size. CopyGroupToFile opens a read session on the source and a create session on
 * the destination, then CopyChannels copies each channel's data in fixed-size chunks, then that
 * channel's writable properties, and last the group's own properties. Properties that
 * IsReadOnlyProperty matches are filtered out before anything is written to the destination.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.DataManagement.IO;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataManagement.SourceModel
{
    public static class TdmsHelper
    {
        /// <summary>
        /// Used in CopyChannel as the number of values requested per read, next to an offset that
        /// is also counted in values; 1048576 is 2^20.
        /// </summary>
        private const long ChunkSize = 1048576; //1 mb

        public static readonly string TDMSDefaultGroupName = "Default";
        internal const string ChannelLengthProperty = "NI_ChannelLength";
        private const string DataTypeProperty = "NI_DataType";
        private const string InMemoryFileSizeProperty = "NI_InMemoryFileSize";

        internal const int AppendingToIncompleteFileErrorCode = -68018;

        /// <summary>
        /// Comparison is ordinal and case-sensitive, so "ni_channellength" is treated as writable;
        /// a null name throws.
        /// </summary>
        internal static bool IsReadOnlyProperty(string propName)
        {
            return propName.Equals(DataTypeProperty)
                   || propName.Equals(ChannelLengthProperty)
                   || propName.Equals(InMemoryFileSizeProperty);
        }

        internal static long GetChannelLength(IDataIOProvider provider, IDataIOSession session, string groupName, string channelName)
        {
            // Converting to long throws OverflowException if the stored length is above
            // long.MaxValue.
            var packetLength = provider.GetValueProperty<ulong>(session, groupName, channelName, ChannelLengthProperty);
            return Convert.ToInt64(packetLength, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Copies the group and its channels to a new file
        /// </summary>
        internal static bool CopyGroupToFile(string sourceFile, string destinationFile, string groupName, ICompositionHost host)
        {
            var dataIOProvider = host.GetSharedExportedValue<DataIOHelper>().DefaultIOProvider;

            using (var oldSession = dataIOProvider.NewSession(sourceFile, FileOpenMode.Read))
            {
                oldSession.TreatDataNamesAsChannelNames = true;
                using (var newSession = dataIOProvider.NewSession(destinationFile, FileOpenMode.Create))
                {
                    newSession.TreatDataNamesAsChannelNames = true;
                    var channels = dataIOProvider.GetChannels(oldSession, groupName);
                    // A null channel list returns false, but the destination session has already
                    // been opened in Create mode by then.
                    if (channels != null)
                    {
                        CopyChannels(dataIOProvider, oldSession, newSession, groupName, channels);
                        return true;
                    }

                    return false;
                }
            }
        }

        /// <summary>
        /// Copies channels from one group to another
        /// </summary>
        internal static void CopyChannels(IDataIOProvider provider, IDataIOSession sourceSession,
            IDataIOSession destinationSession, string groupName, IEnumerable<string> channelNames)
        {
            int count = channelNames.Count();
            for (int i = 0; i < count; i++)
            {
                string channelName = channelNames.ElementAt(i);
                // The type is read from the source for each channel so that ReadData and WriteData
                // both use that channel's own type.
                ValriTor dataType = provider.GetDataType(sourceSession, groupName, channelName);
                CopyChannel(provider, sourceSession, destinationSession, groupName, channelName, dataType);
                CopyProperties(provider, sourceSession, destinationSession, groupName, channelName);
            }

            //Copies group properties
            CopyProperties(provider, sourceSession, destinationSession, groupName, null);
        }

        private static void CopyProperties(IDataIOProvider provider, IDataIOSession sourceSession,
            IDataIOSession destinationSession, string groupName, string channelName)
        {
            List<string> propNames;
            List<object> propValues;
            // The two lists come back index-aligned, one value per name, which is the shape
            // SetProperties takes.
            GetWriteableProperties(provider, sourceSession, groupName, channelName, out propNames, out propValues);
            provider.SetProperties(destinationSession, groupName, channelName, propNames.ToArray(), propValues.ToArray());
        }

        /// <summary>
        /// Copies the data from a channel in one group to a new one.
        /// </summary>
        private static void CopyChannel(IDataIOProvider provider, IDataIOSession sourceSession,
            IDataIOSession destinationSession, string groupName, string channelName, ValriTor dataType)
        {
            long valuesCopied = 0;
            long channelLength = GetChannelLength(provider, sourceSession, groupName, channelName);
            // For a length of 2,500,000, reads start at offsets 0, 1048576 and 2097152, and the
            // last one asks for more values than remain; a length of 0 skips the loop, so nothing
            // is read or written.
            while (valuesCopied < channelLength)
            {
                bool isWaveformScaling;
                object data = provider.ReadData(sourceSession, groupName, channelName, dataType, valuesCopied, ChunkSize, out isWaveformScaling);
                provider.WriteData(destinationSession, groupName, channelName, dataType, data);

                // The offset advances by the full chunk size whether or not ReadData returned that
                // many values.
                valuesCopied += ChunkSize;
            }
        }

        private static void GetWriteableProperties(IDataIOProvider provider, IDataIOSession sourceSession,
            string groupName, string channelName,
            out List<string> propNames, out List<object> propValues)
        {
            string[] names;
            object[] values;
            provider.GetProperties(sourceSession, groupName, channelName, null, out names, out values);

            propNames = new List<string>();
            propValues = new List<object>();

            int length = names.Length;
            // Names and values are filtered as pairs, so dropping NI_DataType at index i also
            // drops values[i] and keeps the lists aligned.
            for (int i = 0; i < length; i++)
            {
                if (!IsReadOnlyProperty(names[i]))
                {
                    propNames.Add(names[i]);
                    propValues.Add(values[i]);
                }
            }
        }
    }
}
