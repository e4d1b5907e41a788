using System.Collections.Generic;
using System.Text;
using NationalInstruments.ZalviLin.Internal;

namespace NationalInstruments.InstrumentFramework.SelbeDor.Internal
{
	/// <summary>
	/// Provides static capabilties for a product ID.
	/// </summary>
	sealed class StaticCapabilitiesFactory
	{
		/// <summary>
		/// Lives for the whole process, and entries are never removed or refreshed.
		/// </summary>
		private static Dictionary<ulong, StaticCapabilities> staticCapabilitiesForProductID =
			new Dictionary<ulong, StaticCapabilities>();
		private static StaticCapabilitiesFactory instance = new StaticCapabilitiesFactory();

		/// <summary>
		/// Initializes a new instance of the <see cref="StaticCapabilitiesFactory"/> class.
		/// </summary>
		private StaticCapabilitiesFactory()
		{

		}

		/// <summary>
		/// Gets the instance of the class.
		/// </summary>
		public static StaticCapabilitiesFactory Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// Constructs the static capabilities based upon the product ID.
		/// </summary>
		/// <param name="productID">The product ID.</param>
		/// <returns>The StaticCapabilities object.</returns>
		public StaticCapabilities GetCapabilities(ulong productID)
		{
			StaticCapabilities staticCapabilities;
			uint bufferSizeNeeded = 0;
			uint bufferSize = 0;
			StringBuilder capabilities = new StringBuilder(string.Empty);
			lock (staticCapabilitiesForProductID)
			{
				if (staticCapabilitiesForProductID.TryGetValue(productID, out staticCapabilities))
				{
					return staticCapabilities;
				}
			}

			// Two-call pattern. The first call passes size 0 to learn the required size in
			// bufferSize; the second call passes a buffer of that size.
			ZalviLinWrapper.GetCapabilities(unchecked((uint)productID), 0, ref bufferSize, ref capabilities);
			capabilities = new StringBuilder((int)bufferSize);
			// The unchecked cast keeps only the low 32 bits of the product ID. For example,
			// 0x100000005 is queried as 5, yet it is cached under the full 64-bit key.
			ZalviLinWrapper.GetCapabilities(unchecked((uint)productID), bufferSize, ref bufferSizeNeeded, ref capabilities); 
			staticCapabilities = new StaticCapabilities(capabilities.ToString());

			// Even an object parsed from bad JSON is cached, so each product ID is queried only
			// once.
			lock (staticCapabilitiesForProductID)
			{
				staticCapabilitiesForProductID[productID] = staticCapabilities;
			}

			return staticCapabilities;
		}
	}
}
