using System;
using System.Xml.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Interface for an object to build up a metadata cache.
	/// </summary>
	public interface IMetadataCacheBuilder
	{
		/// <summary>
		/// Adds a typed metadata value to the cache builder.
		/// </summary>
		/// <typeparam name="T">Type of <paramref name="value"/>.</typeparam>
		/// <param name="key">Key that identifies the metadata value.</param>
		/// <param name="value">Value of the given type to add to the metadata dictionary.</param>
		void AddMetadataValue<T>(XName key, T value)
			where T : IConvertible;

		/// <summary>
		/// Adds a typed metadata value to the cache builder.
		/// </summary>
		/// <typeparam name="T">Type of <paramref name="value"/>.</typeparam>
		/// <param name="key">Key that identifies the metadata value.</param>
		/// <param name="value">Value of the given type to add to the metadata dictionary.</param>
		void AddMetadataValue<T>(XName key, T[] value)
			where T : IConvertible;

		/// <summary>
		/// Adds a message to the error container.
		/// </summary>
		/// <param name="errorMessage">Error message.</param>
		void AddErrorMessage(string errorMessage);
	}
}
