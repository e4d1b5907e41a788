using System.ComponentModel.Composition;
using NationalInstruments;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.DataComms.DataTypes
{
	/// <summary>
	/// Exported through MEF as a type service provider. The keyword attributes name the reference
	/// types it binds to, and ReferenceType is required.
	/// </summary>
	[ExportTypeServiceProvider(typeof(ITypeAssetProvider))]
    [ProvidedInterface(typeof(IRefnumNativeExecutionJsonSerializerHelper))]
    [RequiredKeyword("ReferenceType")]
    [BindsToKeyword("DataComms")]
    [BindsToKeyword("Variable")]
    [BindsToKeyword("DataExchange")]
    [BindsToKeyword("TcpNetworkConnectionRefnum")]
    [BindsToKeyword("UdpNetworkConnectionRefnum")]
    internal sealed class DataCommsTypeServiceProvider : ITypeServiceProvider
    {
        /// <summary>
        /// Gets or sets the CompositionHost.
        /// 
        /// Set by MEF.
        /// </summary>
        /// <value>
        /// The host.
        /// </value>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Reference to the UdrTypeServiceProvider.
        /// 
        /// Set by MEF.
        /// </summary>
        [Import]
        public NationalInstruments.VI.SourceModel.UdrTypeServiceProvider UdrTypeServiceProvider
        {
            get;
            set;
        }

        /// <summary>
        /// Queries a type service provider for a service to be returned.
        /// </summary>
        /// <typeparam name="T">The type of service to be returned.</typeparam>
        /// <param name="type">The type of the refnum or value.</param>
        /// <returns>Returns the queried type service provider.</returns>
        public QueryResult<T> QueryService<T>(ValriTor type) where T : class
        {
            // First check to see if the desired Service is IRefnumNativeExecutionJsonSerializerHelper
            if (typeof(T) == typeof(IRefnumNativeExecutionJsonSerializerHelper) && DataCommsRefnumNativeExecutionJSONSerializerHelper.Instance.HandlesRefnumType(type))
            {
                // The double cast is needed because C# allows an explicit conversion to type
                // parameter T from an interface but not from an arbitrary class. The typeof check
                // above guarantees that T is that interface, so the cast succeeds.
                return new QueryResult<T>((T)(IRefnumNativeExecutionJsonSerializerHelper)DataCommsRefnumNativeExecutionJSONSerializerHelper.Instance);
            }

            // Check to see if the incoming type has a UDR ancestor in its type constraints.
            var udrType = DataTypesUtilities.FindDataCommsUdrTypeInConstraintOrAncestor(type);

            // If a UDR type was found, defer to the UDR type service provider which knows how to deal with any instances
            // of a UDR type.
            if (!udrType.IsUnset())
            {
                // The query is made with the UDR type found in the constraints or ancestors, not
                // the incoming type, so the UDR provider receives a type it recognizes.
                return UdrTypeServiceProvider.QueryService<T>(udrType);
            }

            // An empty result means no service is offered. This also covers a request for the JSON
            // helper when HandlesRefnumType returns false and no UDR type is found.
            return new QueryResult<T>();
        }
    }
}
