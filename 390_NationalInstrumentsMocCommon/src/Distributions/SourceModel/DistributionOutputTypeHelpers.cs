using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
	/// <summary>
	/// Lookups over the distribution output types exported through the composition host, keyed by
	/// the output type identifier from each export's metadata.
	/// </summary>
	internal static class DistributionOutputTypeHelpers
	{
		/// <summary>
		/// A null host yields an empty sequence rather than null, so callers can enumerate the
		/// result without a null check.
		/// </summary>
		public static IEnumerable<Lazy<IDistributionOutputType, IDistributionOutputTypeInfo>> GetOutputTypes(ICompositionHost host)
		{
			IEnumerable<Lazy<IDistributionOutputType, IDistributionOutputTypeInfo>> outputTypes = Enumerable.Empty<Lazy<IDistributionOutputType, IDistributionOutputTypeInfo>>();
			if (host != null)
			{
				outputTypes = host.GetExports<IDistributionOutputType, IDistributionOutputTypeInfo>();
			}
			return outputTypes;
		}

		public static IDistributionOutputType GetOutputType(ICompositionHost host, string distributionOutputTypeIdentifier)
		{
			// Identifiers are compared with ordinal string equality; if several exports share an
			// identifier the first one enumerated wins, and an unknown identifier returns null.
			var distributionOutputType = GetOutputTypes(host).FirstOrDefault(d => d.Metadata.OutputTypeIdentifier == distributionOutputTypeIdentifier);
			// Value is only read for the matching export, so the other output types are never
			// instantiated by this lookup.
			return distributionOutputType?.Value;
		}

		public static IEnumerable<IDistributionOutputTypeInfo> GetOutputTypeInfos(ICompositionHost host)
		{
			var outputTypes = GetOutputTypes(host);
			if (outputTypes == null)
				return null;
			// Only metadata is projected, so listing names and identifiers creates no output type
			// instances.
			return outputTypes.Select(d => d.Metadata);
		}

		public static IDistributionOutputTypeInfo GetOutputTypeInfo(ICompositionHost host, string distributionOutputTypeIdentifier)
		{
			var outputTypes = GetOutputTypeInfos(host);
			if (outputTypes == null)
				return null;
			// Returns null when no exported output type carries the given identifier.
			return outputTypes.FirstOrDefault(d => d.OutputTypeIdentifier == distributionOutputTypeIdentifier);
		}

		public static string GetOutputTypeDisplayName(ICompositionHost host, string distributionOutputTypeIdentifier)
		{
			var outputTypeInfo = GetOutputTypeInfo(host, distributionOutputTypeIdentifier);
			// Null when the identifier is unknown; otherwise the localized name resolved when the
			// export attribute was constructed.
			return outputTypeInfo?.Name;
		}
	}

	/// <summary>
	/// This is the system type for binding IDistributionOutputType during MEF discovery.
	/// </summary>
	[MetadataAttribute]
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class ExportDistributionOutputTypeAttribute : ExportAttribute
	{
		/// <summary>
		/// This is the constructor for a export distribution strategy metadata.
		/// </summary>
		/// <param name="outputTypeIdentifier">Distribution build strategy's
		/// identifier.</param>
		/// <param name="commandLineBuilderName">Command Line Builder name of the distribution output type</param>
		/// <param name="typeForResources">The type for which the resources of this output type are defined.</param>
		/// <param name="displayNameResourceKey">The name of the resource for the display name of the output type.</param>
		/// <param name="relativeImportance">Sort the output types by this property.
		/// Lower relative importance value indicate higher priority.</param>
		/// <param name="bindingKeywords">List of keywords to support binding.</param>
		public ExportDistributionOutputTypeAttribute(string outputTypeIdentifier, string commandLineBuilderName, Type typeForResources, string displayNameResourceKey = null, double relativeImportance = 0.5, params string[] bindingKeywords) :
			base(typeof(IDistributionOutputType))
		{
			// Each property set here becomes an entry in the export's metadata and is read back
			// through the DistributionOutputTypeInfo view by property name.
			OutputTypeIdentifier = outputTypeIdentifier;
			CommandLineBuilderName = commandLineBuilderName;
			// The display name is resolved once, at attribute construction, in whatever culture is
			// current at that moment.
			Name = GetLocalizedName(typeForResources, displayNameResourceKey);
			RelativeImportance = relativeImportance;
			BindingKeywords = bindingKeywords;
		}

		/// <summary>
		/// Export display name.
		/// </summary>
		public string Name { get; private set; }

		/// <summary>
		/// Export's identifier
		/// </summary>
		public string OutputTypeIdentifier { get; private set; }

		/// <summary>
		/// Distribution Build Strategy associated with distribution output
		/// </summary>
		public string CommandLineBuilderName { get; private set; }

		/// <summary>
		/// Override to return exported keyword bindings.
		/// </summary>
		public string[] BindingKeywords { get; private set; }

		/// <summary>
		/// Display order
		/// </summary>
		public double RelativeImportance { get; private set; }

		private static string GetLocalizedName(Type typeForResources, string displayNameResourceKey)
		{
			// When no resource key is given, the "DisplayName" resource of typeForResources is
			// used; a missing resource falls back to the shared missing-string text instead of
			// null.
			return LocalizationHelpers.GetLocalizedString(typeForResources, displayNameResourceKey ?? "DisplayName", null, PublicResources.MissingStringResource);
		}
	}

	/// <summary>
	/// Metadata view that turns the raw export metadata dictionary into typed properties for
	/// IDistributionOutputTypeInfo.
	/// </summary>
	internal class DistributionOutputTypeInfo : MetadataViewBase, IDistributionOutputTypeInfo
	{
		public DistributionOutputTypeInfo(IDictionary<string, object> metadataValues) : base(metadataValues)
		{
		}

		public string Name { get; private set; }
		public string OutputTypeIdentifier { get; private set; }
		public string CommandLineBuilderName { get; private set; }
		/// <summary>
		/// The export attribute stores keywords as a string array, so this setter converts them
		/// into BindingKeyword values instead of assigning them directly.
		/// </summary>
		[MetadataSetter("SetBindingKeywords")]
		public IEnumerable<BindingKeyword> BindingKeywords { get; private set; }
		void SetBindingKeywords(object value)
		{
			// A string[] is also an IEnumerable<string>, so the first test is already covered by
			// the second; both lead to the same conversion.
			if (value is string[] || value is IEnumerable<string>)
			{
				BindingKeywords = BindingKeyword.ToBindingKeywords((IEnumerable<string>)value);
			}
			else
			{
				// Any other value is cast directly, so metadata that is neither strings nor
				// BindingKeywords throws InvalidCastException here, while null passes through as
				// null.
				BindingKeywords = (IEnumerable<BindingKeyword>)value;
			}
		}
		public double RelativeImportance { get; private set; }
	}
}
