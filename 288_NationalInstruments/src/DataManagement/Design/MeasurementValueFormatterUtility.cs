using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Provides metadata information about a <see cref="IMeasurementValueFormatterFactory"/> MEF <see cref="Export"/>.
    /// </summary>
    internal sealed class MeasurementValueFormatterFactoryInfo : MetadataViewBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MeasurementValueFormatterFactoryInfo"/> class.
        /// </summary>
        /// <param name="metadataValues">A dictionary of weakly typed metadata values to be exposed as strongly typed properties.</param>
        public MeasurementValueFormatterFactoryInfo(IDictionary<string, object> metadataValues)
            : base(metadataValues)
        {
        }

        /// <summary>
        /// Gets the unique identifier for the exported <see cref="IMeasurementValueFormatterFactory"/>.
        /// </summary>
        public string Identifier { get; private set; }
    }

    /// <summary>
    /// Class to create measurement value formatters.
    /// </summary>
    internal static class MeasurementValueFormatterUtility
    {
        /// <summary>
        /// Creates a <see cref="IMeasurementValueFormatter"/> instance that corresponds to given identifiers.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="factoryIdentifier">The unique identifier of an <see cref="IMeasurementValueFormatterFactory"/>.</param>
        /// <param name="formatterParameters">The parameters for the <paramref name="factoryIdentifier"/>'s <see cref="IMeasurementValueFormatterFactory.CreateFormatter"/> method.</param>
        /// <returns>
        /// A valid, non-null <see cref="IMeasurementValueFormatter"/> instance if a matching <see cref="IMeasurementValueFormatterFactory"/> is found,
        /// and if the <see cref="IMeasurementValueFormatterFactory"/> was able to create a <see cref="IMeasurementValueFormatter"/> instance.
        /// (Otherwise this returns <see langword="null"/>.)
        /// </returns>
        public static IMeasurementValueFormatter TryGetMeasurementValueFormatter(ICompositionHost host, string factoryIdentifier, string formatterParameters)
        {
            // Null is returned both when no factory matches and when the factory itself yields
            // null.
            IMeasurementValueFormatterFactory factory = FindFactory(host, factoryIdentifier);
            if (factory != null)
            {
                return factory.CreateFormatter(formatterParameters);
            }

            return null;
        }

        private static IMeasurementValueFormatterFactory FindFactory(ICompositionHost host, string factoryIdentifier)
        {
            // A null host or identifier gives null instead of a lookup.
            if (host == null || factoryIdentifier == null)
            {
                return null;
            }

            // When several exports share the identifier, only the first one found is used.
            return host.GetExports<IMeasurementValueFormatterFactory, MeasurementValueFormatterFactoryInfo>()
                       .Where(pair => pair.Metadata.Identifier == factoryIdentifier)
                       .Select(pair => pair.Value)
                       .FirstOrDefault();
        }
    }
}
