using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Internal;
using NationalInstruments.RealTime.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.RealTime.SystemModel
{
	/// <summary>
	/// RealTime specific constants
	/// </summary>
	[SuppressMessage("ReSharper", "InconsistentNaming", Justification = "Retaining consistency with legacy names."), SuppressMessage("dotnettool", "FxCop.MakeTypesInternal", Justification = "RealTime SM HostItem has been moved to SM core which made it hostable in TD.")]
	public static class RealTimeConstants
	{
		#region Constants
		/// <summary>
		/// Keyword used to bind to this target for robust targeting in virtual instruments.
		/// </summary>
		public static readonly BindingKeyword RealTimeTargetKeyword = new BindingKeyword(RealTimeTargetKeywordLocalName, RealTimeNamespaceSchema.XmlNamespaceName);

		/// <summary>
		/// The XName used to reference or create a RealTimePlatformCatalog in XML.
		/// </summary>
		public static readonly XName RealTimePlatformCatalogXName = XName.Get(RealTimePlatformCatalogName, RealTimeNamespaceSchema.XmlNamespaceName);

		/// <summary>
		/// The name of the RealTime Software Catalog.
		/// </summary>
		public const string RealTimePlatformCatalogName = "RealTimePlatform";

		/// <summary>
		/// Default IP address of a RealTime target
		/// </summary>
		public const string RealTimeTargetDefaultAddressString = "0.0.0.0";

		/// <summary>
		/// The catalog keyword of the RealTime palette
		/// </summary>
		public const string RealTimePaletteKeyword = "RealTime";

		/// <summary>
		/// The catalog keyword of the RemoteNative palette
		/// </summary>
		public const string RemoteNativePaletteKeyword = "RemoteNative";

		/// <summary>
		/// The local name of the RT Target keyword
		/// </summary>
		public const string RealTimeTargetKeywordLocalName = "RealTimeTarget";

		/// <summary>
		/// The username which is used for deployment
		/// </summary>
		public const string DefaultTargetAdministratorUserName = "admin";

		/// <summary>
		/// The real-time namespace (its schema's XML namespace) that the real-time kinds and their process service builder
		/// are named in.
		/// </summary>
		public const string RealTimeNamespace = RealTimeNamespaceSchema.XmlNamespaceName;
		#endregion Constants

	}
}
