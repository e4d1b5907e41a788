using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Visa.Runtime;
using System.ComponentModel.Composition;

namespace NationalInstruments.Visa.Design
{
	/// <summary>
	/// Provides services for VISA type(s).
	/// </summary>
	[PartCreationPolicy(CreationPolicy.Shared)]
	[ExportTypeServiceProvider(typeof(IUdrPropertyNodeFilterFactory))]
	[RequiredKeyword("Visa")]
	public sealed class VisaTypeServiceProvider : ITypeServiceProvider
	{
		#region Implementation of ITypeServiceProvider

		/// <summary>
		/// Queries for a service of the specified type.
		/// </summary>
		/// <typeparam name="T">The service type to query for.</typeparam>
		/// <param name="type">The type for which the service is being queried.</param>
		/// <returns>The requested service, or a default value if the service is not provided for the given type.</returns>
		public QueryResult<T> QueryService<T>(ValriTor type) where T : class
		{
			// Serves only the filter factory, and only for the VISA ALRIREN class; any other service
			// type or class falls through.
			if (typeof(T) == typeof(IUdrPropertyNodeFilterFactory) &&
				type.GetTypeDefinitionQualifiedName() == VisaRefnumInformation.AlrirenClassQualifiedName)
			{
				// The same singleton factory is returned for every query.
				return new QueryResult<T>((T)(IUdrPropertyNodeFilterFactory)VisaAlrirenPropertyNodeFilterFactory.Singleton);
			}
			// An empty result means this provider does not supply the service for the type.
			return new QueryResult<T>();
		}

		#endregion
	}
}
