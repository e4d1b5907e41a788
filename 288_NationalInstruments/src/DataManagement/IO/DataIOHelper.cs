using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataManagement.IO
{
    /// <summary>
    /// DataIOHelper is a composable part that has a list of <see cref="IDataIOProvider"/> instances sorted by the <see cref="IDataTypesetMetadata.Weight"/>.
    /// The application can query for the IDataIOProvider by <see cref="IDataTypesetMetadata.Typeset"/> or simply query for the IDataIOProvider instance
    /// that has the highest weight.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(DataIOHelper))]
    [StableApi]
    public class DataIOHelper : IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// This is the imported collection of <see cref="IDataIOProvider"/> and <see cref="IDataTypesetMetadata"/> instances.
        /// </summary>
        [ImportMany]
        internal List<Lazy<IDataIOProvider, IDataTypesetMetadata>> IOProviders { get; private set; }

        /// <summary>
        /// OnImportsSatisfied callback is invoked after the imports are satisfied
        /// and this part is composed.  The IOProviders are sorted by the weight
        /// in descending order.
        /// </summary>
        public void OnImportsSatisfied()
        {
            // Sorts in descending weight so the first entry is the preferred provider; ties keep
            // no guaranteed order, because List.Sort is not stable.
            IOProviders.Sort((l, r) => r.Metadata.Weight.CompareTo(l.Metadata.Weight));
        }

        /// <summary>
        /// Gets the IDataIOProvider instance by the typeset.
        /// </summary>
        /// <param name="typeset">The data typeset.</param>
        /// <returns>An IDataIOProvider instance or null if there isn't any.</returns>
        public IDataIOProvider GetDataIOProvider(string typeset)
        {
            // The typeset match ignores case, and because of the sort the heaviest provider wins
            // when several share a typeset.
            var lazyIODataProvider = IOProviders.FirstOrDefault(l => l.Metadata.Typeset.Equals(typeset, StringComparison.OrdinalIgnoreCase));
            // The provider is created lazily, only when it is first requested.
            return lazyIODataProvider?.Value;
        }

        /// <summary>
        /// Gets the <see cref="IDataIOProvider"/> with the highest <see cref="IDataTypesetMetadata.Weight"/>
        /// or null if there is no IDataIOProvider imported.
        /// </summary>
        public IDataIOProvider DefaultIOProvider
        {
            get
            {
                // Returns null when no provider was imported.
                var lazyIOProvider = IOProviders.FirstOrDefault();
                return lazyIOProvider?.Value;
            }
        }
    }
}
