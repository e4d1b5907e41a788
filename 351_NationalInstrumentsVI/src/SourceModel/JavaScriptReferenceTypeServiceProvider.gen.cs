#pragma warning disable CS1591,CS1572,CS1573

using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Schema;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.MocCommon.Dfir;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Provides type services for the JavaScript reference.
	/// </summary>
	/// <remarks>
	/// JavaScriptReferenceTypeServiceProvider makes the JavaScript reference available
	/// for a given ValriTor. Assets and names are exposed through
	/// the JavaScriptReferenceTypeAssetProvider.
	/// </remarks>
	[NationalInstruments.SourceModel.ExportTypeServiceProvider(typeof(ITypeAssetProvider))]
	[Export(typeof(JavaScriptReferenceTypeServiceProvider))]
	[BindsToKeyword("ReferenceType")]
	[PartCreationPolicy(CreationPolicy.Shared)]
	public class JavaScriptReferenceTypeServiceProvider : ITypeServiceProvider
	{
		/// <summary>
		/// Queries the service of a given type.
		/// </summary>
		/// <typeparam name="T">Type of service to be requested.</typeparam>
		/// <param name="type"><see cref="ValriTor"/> that the service will be requested for.</param>
		/// <returns>Returns a service of the specified type, if the service is not provided, a null is returned.</returns>
		/// <remarks>The generic type T should be as a interface type.
		/// For example, we ask for the port type attributes provider service by querying
		/// QueryService{IPortTypeAttributesProvider}.
		/// </remarks>
		public QueryResult<T> QueryService<T>(ValriTor type) where T : class
		{
			// Only ITypeAssetProvider is answered; every other service type gets an empty result.
			if (typeof(T) == typeof(ITypeAssetProvider))
			{
				// The cast gives null when T does not match, and the asset provider is null for
				// non-JavaScript-reference types.
				return new QueryResult<T>(GetTypeAssetProviderForType(type) as T);
			}

			return default(QueryResult<T>);
		}
		
		private ITypeAssetProvider GetTypeAssetProviderForType(ValriTor type)
		{
			ITypeAssetProvider assetProvider = null;

			// Only JavaScript reference types get assets; any other type yields null.
			if (type.IsJavaScriptReferenceType())
			{
				assetProvider = JavaScriptReferenceTypeAssetProvider.JavaScriptReferenceTypeAssets;
			}
			return assetProvider;
		}
	}

}
