using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataManagement.IO
{
    /// <summary>
    /// How a data file is opened by <see cref="IDataIOProvider.NewSession"/>. The read modes need the file to exist and
    /// never write it; the write modes open it or make it; <see cref="Create"/> starts it anew.
    /// </summary>
    public enum FileOpenMode
    {
        Load,
        Read,
        ReadOnly,
        OpenReadOnly,
        ReadFast,
        Open,
        OpenWrite,
        ReadWrite,
        OpenOrCreate,
        Create
    }

    /// <summary>
    /// An open data file. Disposing it writes what the session changed.
    /// </summary>
    public interface IDataIOSession : IDisposable
    {
        /// <summary>Gets the provider that opened the session.</summary>
        IDataIOProvider IOProvider { get; }

        /// <summary>Gets the path of the file.</summary>
        string FilePath { get; }

        /// <summary>
        /// Gets or sets whether names given to the provider are channel names; else they are data item names, which
        /// channels carry in their <see cref="SourceModel.DataElementStandardPropertyNames.Name"/> property.
        /// </summary>
        bool TreatDataNamesAsChannelNames { get; set; }
    }

    /// <summary>
    /// Reads and writes the groups, data items (channels) and properties of data files of one typeset.
    /// </summary>
    public interface IDataIOProvider
    {
        IDataIOSession NewSession(string filePath, FileOpenMode mode = FileOpenMode.Load, PrecisionDateTime? timestamp = null);

        /// <summary>
        /// Reads <paramref name="count"/> values from <paramref name="offset"/> (all that follow when it is -1), as a value
        /// of <paramref name="dataType"/> when it is given; tells whether the read reached the end of the data.
        /// </summary>
        object ReadData(IDataIOSession session, string groupName, string dataName, ValriTor? dataType, long offset, long count, out bool endOfFile);

        /// <summary>Appends a value to a data item, making the group and the data item where needed; null only makes them.</summary>
        void WriteData(IDataIOSession session, string groupName, string dataName, ValriTor dataType, object value);

        /// <summary>
        /// Gets the properties of the file (null group), a group (null data name) or a data item: those named, or all when
        /// <paramref name="propNames"/> is null. Both arrays are null when there is no such object.
        /// </summary>
        void GetProperties(IDataIOSession session, string groupName, string dataName, string[] propNames, out string[] foundPropNames, out object[] propValues);

        /// <summary>Sets properties of the file (null group), a group (null data name) or a data item, making them where needed.</summary>
        void SetProperties(IDataIOSession session, string groupName, string dataName, string[] propNames, object[] propValues);

        /// <summary>Deletes a data item (the group when <paramref name="dataName"/> is null); a missing one is no error.</summary>
        void DeleteData(string filePath, string groupName, string dataName);

        void RenameData(IDataIOSession session, string groupName, string dataName, string newDataName);

        void RenameGroup(IDataIOSession session, string groupName, string newGroupName);

        /// <summary>Gets the type of the data that a data item holds.</summary>
        ValriTor GetDataType(IDataIOSession session, string groupName, string dataName);

        /// <summary>Gets the number of values of a data item.</summary>
        int GetDimensionSize(IDataIOSession session, string groupName, string dataName);

        /// <summary>Gets the names of the groups of the file.</summary>
        IEnumerable<string> GetGroups(IDataIOSession session);

        /// <summary>Gets the names of the group's data items.</summary>
        IEnumerable<string> GetDataItems(IDataIOSession session, string groupName);

        /// <summary>Gets the names of the group's channels, or null when there is no such group.</summary>
        IEnumerable<string> GetChannels(IDataIOSession session, string groupName);

        /// <summary>Gets the names of the channels that hold the data item, or null when there is no such group.</summary>
        IEnumerable<string> GetChannels(IDataIOSession session, string groupName, string dataName);
    }

    /// <summary>
    /// The reads that callers make through any <see cref="IDataIOProvider"/>.
    /// </summary>
    public static class DataIOProviderExtensions
    {
        /// <summary>Reads all data of a data item as a value of <paramref name="dataType"/>.</summary>
        public static object ReadData(this IDataIOProvider provider, IDataIOSession session, string groupName, string dataName, ValriTor dataType) =>
            provider.ReadData(session, groupName, dataName, dataType, 0, -1, out _);

        /// <summary>Gets a property of a value type, or null when it is not set.</summary>
        public static T? GetValueProperty<T>(this IDataIOProvider provider, IDataIOSession session, string groupName, string dataName, string propName)
            where T : struct
        {
            provider.GetProperties(session, groupName, dataName, new[] { propName }, out _, out var values);
            return values == null || values.Length == 0 ? (T?)null : (T)Convert.ChangeType(values[0], typeof(T), CultureInfo.InvariantCulture);
        }

        /// <summary>Gets a property of a reference type (a string, ...), or null when the object doesn't have it.</summary>
        public static T GetProperty<T>(this IDataIOProvider provider, IDataIOSession session, string groupName, string dataName, string propName)
            where T : class
        {
            provider.GetProperties(session, groupName, dataName, new[] { propName }, out _, out var values);
            return values == null || values.Length == 0 ? null : values[0] as T;
        }
    }

    /// <summary>
    /// The typeset and weight of an exported <see cref="IDataIOProvider"/> (<see cref="IDataTypesetMetadata"/>).
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class DataTypesetMetadataAttribute : Attribute, IDataTypesetMetadata
    {
        public string Typeset { get; set; }

        public double Weight { get; set; }
    }
}
