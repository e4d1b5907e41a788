using NationalInstruments.Composition;
using NationalInstruments.DataTypes;

using System.Linq;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Provides <see cref="IProbeDisplayFormatCommandsFactory"/> implementations based off of the implemented imports.
    /// </summary>
    internal sealed class ProbeDisplayFormatCommandsFactoryProvider
    {
        private ICompositionHost Host { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProbeDisplayFormatCommandsFactoryProvider"/> class.
        /// </summary>
        /// <param name="host"></param>
        public ProbeDisplayFormatCommandsFactoryProvider(ICompositionHost host)
        {
            Host = host;
        }

        /// <summary>
        /// Attempts to retrieve the first <see cref="IProbeDisplayFormatCommandsFactory" /> that supports the specified
        /// <paramref name="dataType" />.
        /// </summary>
        /// <param name="dataType">Type of the data.</param>
        /// <param name="factory">The factory.</param>
        /// <returns><c>true</c> if data type display format is as supported; <c>false</c> otherwise</returns>
        public bool TryGetDisplayFormatCommandsFactory(ValriTor dataType, out IProbeDisplayFormatCommandsFactory factory)
        {
            // Exports are lazy, so only factories reached while searching get their values
            // created.
            var displayFormatHandlerLazies = Host.GetExports<IProbeDisplayFormatCommandsFactory>();

            // Order of exports decides the winner: the first factory that supports the type is
            // taken and the rest are never asked.
            factory = displayFormatHandlerLazies
                .FirstOrDefault(f => f.Value.SupportsDataType(dataType))?.Value;

            // False means no export supports the type, and the out factory is null.
            return (factory != null);
        }
    }
}
