using System;
using System.Linq;

namespace NationalInstruments.DynamicProperties
{
	/// <summary>
	/// Contains extension methods for working with <see cref="PropertySymbolServiceFactory{TService,TFactory}"/>.
	/// </summary>
	public static class PropertySymbolServiceFactoryHelpers
	{
		/// <summary>
		/// Builds a comma-separated keyword string with the factory type first, followed by any
		/// additional types in their given order.
		/// </summary>
		internal static string MakeKeywords(Type factoryType, Type[] additionalTypes)
		{
			// One extra slot is reserved at index 0 for the factory type; null additional types
			// give a one-element array.
			var keywordTypes = new Type[(additionalTypes != null ? additionalTypes.Length : 0) + 1];
			if (additionalTypes != null)
				additionalTypes.CopyTo(keywordTypes, 1);
			keywordTypes[0] = factoryType;

			// Uses FullName, so a generic parameter or open generic type yields a null entry,
			// which Join writes as an empty segment.
			return String.Join(",", keywordTypes.Select(t => t.FullName));
		}

		/// <summary>
		/// Attaches a service to this <see cref="PropertySymbol"/> for the owning type.  To attach for other types use
		/// AttachExportedService(symbol, factory, forType).
		/// </summary>
		/// <typeparam name="TService">Type of service the factory creates.</typeparam>
		/// <typeparam name="TFactory">Type of the service factory.</typeparam>
		/// <param name="symbol">The symbol to attach the service to.</param>
		/// <param name="factory">The service factory.  Uses the static <see cref="PropertySymbolServiceFactory{TService,TFactory}.Instance"/>>
		/// if none is specified.</param>
		/// <returns>The passed-in property symbol.</returns>
		public static PropertySymbol WithExportedService<TService, TFactory>(this PropertySymbol symbol, PropertySymbolServiceFactory<TService, TFactory> factory)
			where TFactory : PropertySymbolServiceFactory<TService, TFactory>
		{
			// Attaches for the symbol's OwningType; AttachExportedService is the overload that
			// lets the caller pass a derived type.
			return factory.CreateAndAttachService(symbol, symbol.OwningType);
		}

		/// <summary>
		/// Attaches a service for the specified type to this symbol.
		/// </summary>
		/// <typeparam name="TService">Type of service the factory creates.</typeparam>
		/// <typeparam name="TFactory">Type of the service factory.</typeparam>
		/// <param name="symbol">The symbol to attach the service to.</param>
		/// <param name="factory">The service factory.  Uses the static <see cref="PropertySymbolServiceFactory{TService,TFactory}.Instance"/>>
		/// if none is specified.</param>
		/// <param name="forType">The type to attach the service to.  Must be a type that inherits from the symbol's OwningType.</param>
		/// <returns>The passed-in property symbol.</returns>
		public static PropertySymbol AttachExportedService<TService, TFactory>(this PropertySymbol symbol, PropertySymbolServiceFactory<TService, TFactory> factory, Type forType)
			where TFactory : PropertySymbolServiceFactory<TService, TFactory>
		{
			return factory.CreateAndAttachService(symbol, forType);
		}
	}
}
