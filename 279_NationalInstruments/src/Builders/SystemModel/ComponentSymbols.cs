using System.Collections.Immutable;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Builders.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Builders.SystemModel
{
	/// <summary>
	/// Defines the symbols for properties of component <see cref="Envoy"/>s.
	/// </summary>
	[ExportSymbols(BuildersSystemModelNamespaceSchema.ParsableNamespaceName)]
	public sealed class ComponentSymbols : SymbolsExport
	{
		/// <summary>
		/// The symbol below is created from this field during static initialization, so it must
		/// stay declared above it.
		/// </summary>
		private static readonly XNamespace XmlNamespace = BuildersSystemModelNamespaceSchema.XmlNamespace;

		/// <summary>
		/// Key-Value pair symbol for resource mapping, this maps the qualified name of a resource to another qualified name
		/// that exists in the inherit scope.
		/// </summary>
		public static readonly DynamicPropertySymbol<IImmutableDictionary<QualifiedName, QualifiedName>> ResourceMappings =
			DynamicPropertySymbol.CreateBuilder<IImmutableDictionary<QualifiedName, QualifiedName>>("Component.ResourceMappings", XmlNamespace)
				.WithSerializer(QualifiedNameDictionarySerializer.Instance)
				.ToSymbol();
	}
}
