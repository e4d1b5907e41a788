using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.NativeTarget.Serialization;
using IJsonTypeSerialization = NationalInstruments.NativeTarget.Serialization.IJsonTypeSerialization;

namespace NationalInstruments.DataManagement.IO
{
    /// <summary>
    /// Data IO Provider for TDMS format
    /// </summary>
    [Export(typeof(IDataIOProvider))]
    [DataTypesetMetadata(Typeset = "LVTDMS", Weight = 0.5)]
    public class NativeDataIOProvider : IDataIOProvider, IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// Option bits handed to the native library. Each is a distinct power of two, so they can
        /// be combined with bitwise OR; zero means no options.
        /// </summary>
        private const uint NoIOOptions = 0u;
        private const uint AutoEnforceLength = 1u;
        private const uint DontEnforceLength = 2u;
        private const uint TreatDataNamesAsChannelNames = 4u;

        /// <summary>
        /// Created only in OnImportsSatisfied, so every member that uses it must not run before
        /// composition has completed.
        /// </summary>
        private Restricted.DataManagement.IO.NativeDataInterop _nativeDataInterop;

        /// <summary> Composition host </summary>
        [Import]
        public Composition.ICompositionHost Host { get; set; }

        /// <summary>
        /// Called after imports are satisfied
        /// </summary>
        public void OnImportsSatisfied()
        {
            // The interop is built here rather than in a constructor because Host is a property
            // import and is still null while the constructor runs.
            _nativeDataInterop = new Restricted.DataManagement.IO.NativeDataInterop(
                Host.GetSharedExportedValue<IJsonTypeSerialization>());
        }

        /// <summary>
        /// Open the data
        /// </summary>
        /// <param name="filePath">Path to the file to read or create</param>
        /// <param name="mode">Mode to open the file in</param>
        /// <param name="timestamp">TimeStamp to use if it is required by the mode, the user should specify Null if no timestamp is required for the IO session.</param>
        /// <returns>A new session object</returns>
        public IDataIOSession NewSession(string filePath, FileOpenMode mode, PrecisionDateTime? timestamp)
        {
            uint refNum;
            // Only the native call gets the long-path-compatible form. The session keeps the path
            // exactly as the caller passed it, so FilePath reports the caller's string.
            string longFilePath = LongPath.EnsureLongPathCompatible(filePath);

            var err = _nativeDataInterop.OpenData(longFilePath, mode, timestamp, out refNum);
            if (err != RuntimeErrorCode.NoError)
            {
                // Permission and not-found errors become standard .NET exceptions so callers can
                // catch them by type. Every other failure goes to ThrowIfError.
                if (err == RuntimeErrorCode.FilePermission)
                {
                    throw new UnauthorizedAccessException("Unable to open file");
                }
                if (err == RuntimeErrorCode.FileNotFound)
                {
                    throw new FileNotFoundException();
                }
                ThrowIfError(err);
            }

            // The session takes ownership of refNum, and disposing it closes the native file.
            return new NativeDataIOSession(refNum, this, filePath);
        }

        /// <summary>
        /// Read data from a file
        /// </summary>
        /// <param name="session">Session to read from</param>
        /// <param name="groupName">Group name</param>
        /// <param name="dataName">Data item name</param>
        /// <param name="dataType">Data type.  If specified, will convert</param>
        /// <param name="offset">Offset (for reading timestamps)</param>
        /// <param name="count">Number to read.  If -1, read the entire array, set to 1 to read scalar</param>
        /// <param name="endOfFile">Set to true if this is the last read</param>
        /// <returns></returns>
        public object ReadData(IDataIOSession session, string groupName, string dataName, ValriTor? dataType, long offset, long count, out bool endOfFile)
        {
            // The "as" cast gives null for any session not made by this provider, and the Refnum
            // access below then throws NullReferenceException. The same holds for every
            // session-taking method here.
            NativeDataIOSession newSession = session as NativeDataIOSession;
            object returnValue;
            // Only the name-matching option comes from the session. Length enforcement is added
            // only by RecordData.
            uint sessionAttribs = InitializeSessionAttributes(session);

            var err = _nativeDataInterop.ReadData(newSession.Refnum, groupName, dataName, dataType, offset, count, sessionAttribs, out returnValue, out endOfFile);
            ThrowIfError(err);

            return returnValue;
        }

        /// <summary>
        /// Write data to the file
        /// </summary>
        /// <param name="session">Session to write to</param>
        /// <param name="groupName">Group name</param>
        /// <param name="dataName">Data name</param>
        /// <param name="dataType">Type of data being written</param>
        /// <param name="value">Data to write</param>
        public void WriteData(IDataIOSession session, string groupName, string dataName, ValriTor dataType, object value)
        {
            NativeDataIOSession newSession = session as NativeDataIOSession;
            uint sessionAttribs = InitializeSessionAttributes(session);

            var err = _nativeDataInterop.WriteData(newSession.Refnum, groupName, dataName, dataType, value, sessionAttribs);
            ThrowIfError(err);
        }

        /// <summary>
        /// Record data to the file
        /// </summary>
        /// <param name="session">Session to write to</param>
        /// <param name="groupName">Group name</param>
        /// <param name="dataName">Data name</param>
        /// <param name="dataType">Type of data being written</param>
        /// <param name="value">Data to write</param>
        /// <param name="firstWrite"></param>
        public void RecordData(IDataIOSession session, string groupName, string dataName, ValriTor dataType, object value, bool firstWrite)
        {
            NativeDataIOSession newSession = session as NativeDataIOSession;

            uint sessionAttribs = InitializeSessionAttributes(session);

            // The two length flags exclude each other and exactly one is added per call. A later
            // write with AutoEnforceLength leaves the native side to match the row count set by
            // earlier writes.
            if (firstWrite)
            {
                // For the first write, we don't want to try to match the row count.
                sessionAttribs |= DontEnforceLength;
            }
            else
            {
                sessionAttribs |= AutoEnforceLength;
            }

            var err = _nativeDataInterop.WriteData(newSession.Refnum, groupName, dataName, dataType, value, sessionAttribs);
            ThrowIfError(err);
        }

        /// <summary>
        /// Get properties from the file
        /// </summary>
        /// <param name="session">Session to get properties from</param>
        /// <param name="groupName">Group name</param>
        /// <param name="dataName">Data item name.  If null, get properties for the file.</param>
        /// <param name="propNames">Property names to get.  The properties must we of type string, int or double</param>
        /// <param name="foundPropNames">couldn't find </param>
        /// <param name="propValues">Prop values.</param>
        public void GetProperties(IDataIOSession session, string groupName, string dataName, string[] propNames, out string[] foundPropNames, out object[] propValues)
        {
            NativeDataIOSession newSession = session as NativeDataIOSession;
            uint sessionAttribs = InitializeSessionAttributes(session);

            var err = _nativeDataInterop.GetDataProperties(newSession.Refnum, groupName, dataName, propNames, sessionAttribs,
                out foundPropNames, out propValues);
            ThrowIfError(err);
        }

        /// <summary>
        /// Set properties of the file
        /// </summary>
        /// <param name="session">Session to get properties from</param>
        /// <param name="groupName">Group name</param>
        /// <param name="dataName">Data item name.  If null, get properties for the file.</param>
        /// <param name="propNames">Property names to get.  The properties must we of type string, int or double</param>
        /// <param name="propValues">Property values to set</param>
        public void SetProperties(IDataIOSession session, string groupName, string dataName, string[] propNames, object[] propValues)
        {
            NativeDataIOSession newSession = session as NativeDataIOSession;
            uint sessionAttribs = InitializeSessionAttributes(session);

            var err = _nativeDataInterop.SetDataProperties(newSession.Refnum, groupName, dataName, propNames, propValues, sessionAttribs);
            ThrowIfError(err);
        }

        /// <summary>
        /// Delete data from a file
        /// </summary>
        /// <param name="filePath">Path to file</param>
        /// <param name="groupName">Group name (can't be null for delete)</param>
        /// <param name="dataName">Data name (can be null to delete entire group)</param>
        public void DeleteData(string filePath, string groupName, string dataName)
        {
            string longFilePath = LongPath.EnsureLongPathCompatible(filePath);

            var err = _nativeDataInterop.DeleteData(longFilePath, groupName, dataName, NoIOOptions);
            // Deleting a missing item, or deleting from a missing file, counts as success, so this
            // method can be called repeatedly with the same arguments without failing.
            switch (err)
            {
                case RuntimeErrorCode.NoError:
                    break;
                // this error code occurs when trying to delete data from a non-existent file OR when trying to delete a channel that doesn't exist (even when part of an existing group)
                case RuntimeErrorCode.TDMSDataItemWasNotFoundToGetProperty:
                    break;
                case RuntimeErrorCode.TDMSDeleteNotSupportedForDAQmxStreamedData:
                    throw new NotSupportedException("This file was created using the TDMS streaming option from DAQmx. " +
                        "These types of files cannot be deleted from. Instead, copy all data you want to keep to a new file, " +
                        "and use that file as the new file.");
                default:
                    ThrowIfError(err);
                    break;
            }
        }

        /// <summary>
        /// Delete a data item (channel)
        /// </summary>
        /// <param name="filePath">File path</param>
        /// <param name="groupName">Group Name</param>
        /// <param name="channelName">Name of data item to delete</param>
        public void DeleteChannel(string filePath, string groupName, string channelName)
        {
            string longFilePath = LongPath.EnsureLongPathCompatible(filePath);
            // Unlike DeleteData, this passes the channel-name option explicitly instead of using a
            // session, and it reports every non-success code, including not-found.
            var err = _nativeDataInterop.DeleteData(longFilePath, groupName, channelName, TreatDataNamesAsChannelNames);
            ThrowIfError(err);
        }

        /// <summary>
        /// Rename a data item
        /// </summary>
        /// <param name="session">Session to write to</param>
        /// <param name="groupName">Group name</param>
        /// <param name="dataName">Data name</param>
        /// <param name="newDataName">New data name</param>
        public void RenameData(IDataIOSession session, string groupName, string dataName, string newDataName)
        {
            NativeDataIOSession newSession = session as NativeDataIOSession;
            uint sessionAttribs = InitializeSessionAttributes(session);

            var err = _nativeDataInterop.RenameData(newSession.Refnum, groupName, dataName, newDataName, sessionAttribs);
            ThrowIfError(err);
        }

        /// <summary>
        /// Rename a group
        /// </summary>
        /// <param name="session">Session to write to</param>
        /// <param name="groupName">Group name.  Cannot be null</param>
        /// <param name="newGroupName">New group name.  Cannot be null</param>
        public void RenameGroup(IDataIOSession session, string groupName, string newGroupName)
        {
            NativeDataIOSession newSession = session as NativeDataIOSession;
            // No session attributes are passed, so the session's name-matching setting has no
            // effect on group renames.
            var err = _nativeDataInterop.RenameGroup(newSession.Refnum, groupName, newGroupName, NoIOOptions);
            ThrowIfError(err);
        }

        /// <summary>
        /// Get the data type of a given data item
        /// </summary>
        /// <param name="session">Session to read from</param>
        /// <param name="groupName">Group name</param>
        /// <param name="dataName">Data item name</param>
        /// <returns></returns>
        public ValriTor GetDataType(IDataIOSession session, string groupName, string dataName)
        {
            NativeDataIOSession newSession = session as NativeDataIOSession;
            ValriTor dataType;
            uint sessionAttribs = InitializeSessionAttributes(session);

            var err = _nativeDataInterop.GetDataType(newSession.Refnum, groupName, dataName, sessionAttribs, out dataType);
            ThrowIfError(err);

            return dataType;
        }

        /// <summary>
        /// Get the dimension size -- the number of elements in the data item
        /// </summary>
        /// <param name="session">Session to read from</param>
        /// <param name="groupName">Group name</param>
        /// <param name="dataName">Data item name</param>
        /// <returns></returns>
        public int GetDimensionSize(IDataIOSession session, string groupName, string dataName)
        {
            NativeDataIOSession newSession = session as NativeDataIOSession;
            long size;

            var err = _nativeDataInterop.GetDimensionSize(newSession.Refnum, groupName, dataName, out size);
            ThrowIfError(err);
            // The native size is 64-bit and the unchecked cast truncates it. Counts above
            // int.MaxValue come back wrapped, possibly negative.
            return (int)size;
        }

        /// <summary>
        /// Get the list of groups in a file
        /// </summary>
        /// <param name="session">Session to read from</param>
        /// <returns></returns>
        public IEnumerable<string> GetGroups(IDataIOSession session)
        {
            NativeDataIOSession newSession = session as NativeDataIOSession;
            string[] items;

            // Null group and null data name ask for the top level, meaning the group names in the
            // file. The result may be null, because only GetDataItems replaces null with an empty
            // sequence.
            var err = _nativeDataInterop.ListContents(newSession.Refnum, null, null, NoIOOptions, out items);
            ThrowIfError(err);

            return items;
        }

        /// <summary>
        /// Get the list of data items in a given group
        /// </summary>
        /// <param name="session">Session to read from</param>
        /// <param name="groupName">Group name</param>
        /// <returns>Data item names in the group</returns>
        public IEnumerable<string> GetDataItems(IDataIOSession session, string groupName)
        {
            NativeDataIOSession newSession = session as NativeDataIOSession;
            string[] items;

            var err = _nativeDataInterop.ListContents(newSession.Refnum, groupName, null, NoIOOptions, out items);
            ThrowIfError(err);

            // A null list from the native side becomes an empty sequence, so callers can enumerate
            // the result without checking for null.
            return items ?? Enumerable.Empty<string>();
        }

        /// <summary>
        /// Get the list of channels in a given group
        /// </summary>
        /// <param name="session">Session to read from</param>
        /// <param name="groupName">Group name</param>
        /// <returns>Data channel names in the group</returns>
        public IEnumerable<string> GetChannels(IDataIOSession session, string groupName)
        {
            NativeDataIOSession newSession = session as NativeDataIOSession;
            string[] items;

            var err = _nativeDataInterop.ListContents(newSession.Refnum, groupName, null, TreatDataNamesAsChannelNames, out items);
            ThrowIfError(err);

            return items;
        }

        /// <summary>
        /// Get the list of channels in a given group
        /// </summary>
        /// <param name="session">Session to read from</param>
        /// <param name="groupName">Group name</param>
        /// <param name="dataName">Overview Channel name</param>
        /// <returns>Data channel names in the group</returns>
        public IEnumerable<string> GetChannels(IDataIOSession session, string groupName, string dataName)
        {
            NativeDataIOSession newSession = session as NativeDataIOSession;
            string[] items;

            // With a data name, this lists items beneath that named item. It passes no options, so
            // channel-name matching is not applied.
            var err = _nativeDataInterop.ListContents(newSession.Refnum, groupName, dataName, NoIOOptions, out items);
            ThrowIfError(err);

            return items;
        }

        /// <summary>
        /// Close the data
        /// </summary>
        /// <param name="refnum">Refnum to close</param>
        public void CloseData(uint refnum)
        {
            // Any native error from closing is ignored.
            _nativeDataInterop.CloseData(refnum);
        }

        /// <summary>
        /// Package up the session attributes into a 32-bit field
        /// </summary>
        /// <param name="session">Data session</param>
        /// <returns>Package up</returns>
        private static uint InitializeSessionAttributes(IDataIOSession session)
        {
            // Only bit 4 can be set here; the other option bits are added by the caller where they
            // are needed.
            uint retValue = 0;
            if (session.TreatDataNamesAsChannelNames)
            {
                retValue |= TreatDataNamesAsChannelNames;
            }
            return retValue;
        }

        private void ThrowIfError(RuntimeErrorCode err)
        {
            if (err == RuntimeErrorCode.NoError)
            {
                return;
            }

            // The message is taken from the error database entry for the numeric code, and the
            // same code is kept on the exception.
            string description = ErrorDatabase.GetDescription((int)err);
            throw new NIErrorException((int)err, description);
        }
    }
}
