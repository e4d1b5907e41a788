using System;
using Foundation;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Scope.SystemDesign.SystemModel
{
	#region Namespace

    /// <summary>Defines bindable symbols for the compiler.</summary>
	[ExportSymbols(ScopeSystemModelNamespaceSchema.ParsableNamespaceName)]
	public class ScopeSymbols : SymbolsExport
	{
        #region Fields and Properties

        /// <summary>Initializes a new instance of the class.</summary>
        public ScopeSymbols()
		{
		}

        /// <summary>Namespace prefix for compiler symbols.</summary>
        private static readonly XNamespace _xmlNamespace = XNamespace.Get(ScopeSystemModelNamespaceSchema.ParsableNamespaceName);

        /// <summary> Defines a symbol of type 'string' in namespace '../Scope.SystemDesign.plugin/SystemModel'.</summary>
        public static readonly DynamicPropertySymbol<string> RioResourceName = DynamicPropertySymbol.CreateBuilder<string>("RioResourceName", _xmlNamespace).ToSymbol();
		#endregion

	}
	/// <summary> Defines all of the kinds, properties, symbols, diagrams, and so forth in namespace '../Scope.SystemDesign.plugin/SystemModel'. </summary>
    [PreserveAttribute(AllMembers = true)]
	[PartCreationPolicy(global::System.ComponentModel.Composition.CreationPolicy.Shared)]
	[ParsableNamespaceSchema("http://www.ni.com/Scope.SystemDesign.plugin/SystemModel", "5.1.0f0")]
	public sealed class ScopeSystemModelNamespaceSchema : NamespaceSchema
	{
		/// <summary>This is a constant.</summary>
		public const string ParsableNamespaceName = "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel";

		/// <summary>
		/// Saved files carry this version string, and the same value must appear in the
		/// ParsableNamespaceSchema attribute above so that parsing and writing agree.
		/// </summary>
		private const string CurrentVersion = "5.1.0f0";


		/// <summary> This is a ctor</summary>
		public ScopeSystemModelNamespaceSchema()
		  : base(typeof(ScopeSystemModelNamespaceSchema).Assembly)
		{
			// The version is parsed from the same constant as the oldest compatible version, so
			// files written by any other version of this schema are not treated as compatible.
			Version = VersionExtensions.Parse(CurrentVersion);
			OldestCompatibleVersion = VersionExtensions.Parse(CurrentVersion);
		}

        /// <summary><inheritdoc/></summary>
        public override string FeatureSetName
        {
            // The feature set name is localized, so it changes with the UI language, whereas
            // NamespaceName stays fixed for persistence.
            get { return Resources.LocalizedStrings.ScopeSystemDesignpluginSystemModelFeatureName; }
        }

        /// <summary><inheritdoc/></summary>
        public override string NamespaceName
        {
            // This returns the constant rather than a localized string because saved files and
            // symbols are matched on this exact text.
            get { return ParsableNamespaceName; }
        }
	}
	#endregion
}
