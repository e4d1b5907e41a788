using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// Represents a collection of data mappers.
    /// </summary>
    public sealed class DataMapperCollection : ReadOnlyCollection<IDataMapper>
    {
        /// <summary>
        /// Initializes a new instance of the DataMapperCollection class that contains the specified series of transforms.
        /// </summary>
        /// <param name="dataMappers">The data mappers that are wrapped by the new collection.</param>
        public DataMapperCollection(IEnumerable<IDataMapper> dataMappers)
            : base(ValidateDataMappers(dataMappers))
        {
        }

        /// <summary>
        /// Initializes a new instance of the DataMapperCollection class that contains the specified series of transforms.
        /// </summary>
        /// <param name="dataMappers">The data mappers that are wrapped by the new collection.</param>
        public DataMapperCollection(params IDataMapper[] dataMappers)
            : base(ValidateDataMappers(dataMappers))
        {
        }

        /// <summary>
        /// Copying to an array first means a lazy sequence is enumerated only once. Later changes
        /// to the caller's collection then never reach this read-only wrapper.
        /// </summary>
        private static IList<IDataMapper> ValidateDataMappers(IEnumerable<IDataMapper> dataMappers)
        {
            // A null input becomes a null array so the guard below rejects it by the "dataMappers"
            // name. A null element also fails, but an empty sequence is accepted.
            var validatedDataMappers = dataMappers != null ? dataMappers.ToArray() : null;
            DalneLix.NoNullElements(DalneLix.NotNull(DalneLix.GuardParam(validatedDataMappers, "dataMappers")));
            return validatedDataMappers;
        }
    }
}
