namespace NationalInstruments.SourceModel.DataTypes
{
    /// <summary>
    /// A value together with its data type.
    /// </summary>
    public interface IData
    {
        /// <summary>
        /// Gets the data type.
        /// </summary>
        /// <value>The data type.</value>
        IDataType DataType { get; }

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <value>The data.</value>
        object Data { get; }

        /// <summary>
        /// Gets the scalar value.
        /// </summary>
        /// <typeparam name="T">The value type.</typeparam>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>The value.</returns>
        T GetScalarValue<T>(T defaultValue);

        /// <summary>
        /// Sets the scalar value.
        /// </summary>
        /// <typeparam name="T">The value type.</typeparam>
        /// <param name="value">The value.</param>
        void SetScalarValue<T>(T value);

        /// <summary>
        /// Gets the named value.
        /// </summary>
        /// <typeparam name="T">The value type.</typeparam>
        /// <param name="defaultValue">The default value.</param>
        /// <param name="name">The name.</param>
        /// <returns>The value.</returns>
        T GetNamedValue<T>(T defaultValue, string name);

        /// <summary>
        /// Sets the named value.
        /// </summary>
        /// <typeparam name="T">The value type.</typeparam>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        void SetNamedValue<T>(string name, T value);

        /// <summary>
        /// Gets the value at the given index.
        /// </summary>
        /// <typeparam name="T">The value type.</typeparam>
        /// <param name="defaultValue">The default value.</param>
        /// <param name="index">The index.</param>
        /// <returns>The value.</returns>
        T GetIndexedValue<T>(T defaultValue, long index);

        /// <summary>
        /// Sets the value at the given index.
        /// </summary>
        /// <typeparam name="T">The value type.</typeparam>
        /// <param name="value">The value.</param>
        /// <param name="index">The index.</param>
        void SetIndexedValue<T>(T value, long index);

        /// <summary>
        /// Gets the value at the given indices.
        /// </summary>
        /// <typeparam name="T">The value type.</typeparam>
        /// <param name="defaultValue">The default value.</param>
        /// <param name="index1">The first index.</param>
        /// <param name="index2">The second index.</param>
        /// <returns>The value.</returns>
        T GetIndexedValue<T>(T defaultValue, long index1, long index2);

        /// <summary>
        /// Sets the value at the given indices.
        /// </summary>
        /// <typeparam name="T">The value type.</typeparam>
        /// <param name="value">The value.</param>
        /// <param name="index">The first index.</param>
        /// <param name="index2">The second index.</param>
        void SetIndexedValue<T>(T value, long index, long index2);

        /// <summary>
        /// Gets the value at the given indices.
        /// </summary>
        /// <typeparam name="T">The value type.</typeparam>
        /// <param name="defaultValue">The default value.</param>
        /// <param name="indices">The indices.</param>
        /// <returns>The value.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "indices", Justification = "TODO")]
        T GetIndexedValue<T>(T defaultValue, params long[] indices);

        /// <summary>
        /// Sets the value at the given indices.
        /// </summary>
        /// <typeparam name="T">The value type.</typeparam>
        /// <param name="value">The value.</param>
        /// <param name="indices">The indices.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "indices", Justification = "TODO")]
        void SetIndexedValue<T>(T value, params int[] indices);

        /// <summary>
        /// Gets the length of the array in the given dimension.
        /// </summary>
        /// <param name="rank">The dimension.</param>
        /// <returns>The length.</returns>
        long GetArrayLength(int rank);

        /// <summary>
        /// Gets the data at the given index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>The data.</returns>
        IData GetIndexedData(long index);

        /// <summary>
        /// Gets the data at the given indices.
        /// </summary>
        /// <param name="index1">The first index.</param>
        /// <param name="index2">The second index.</param>
        /// <returns>The data.</returns>
        IData GetIndexedData(long index1, long index2);

        /// <summary>
        /// Gets the data at the given indices.
        /// </summary>
        /// <param name="indices">The indices.</param>
        /// <returns>The data.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "indices", Justification = "TODO")]
        IData GetIndexedData(params long[] indices);

        /// <summary>
        /// Gets the named data.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>The data.</returns>
        IData GetNamedData(string name);
    }
}
