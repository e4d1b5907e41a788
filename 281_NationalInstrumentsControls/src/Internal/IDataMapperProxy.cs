using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// A data mapper that forwards to another data mapper.
    /// </summary>
    /// <typeparam name="TData">The type of data mapped.</typeparam>
    internal interface IDataMapperProxy<TData> : IDataMapper<TData>, IProxy<IDataMapper<TData>>, IProxy<IDataMapper>
    {
        /// <summary>Gets the data mapper forwarded to.</summary>
        IDataMapper<TData> DataMapper { get; }

        /// <summary>Raises the data mapper changed event of the proxy (for a change that the mapper does not report).</summary>
        void OnDataMapperChanged(DataMapperChangedEventArgs e);
    }
}
