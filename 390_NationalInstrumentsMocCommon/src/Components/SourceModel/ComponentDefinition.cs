using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.PackageManagement.SourceModel; 
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
	/// <summary>
	/// Describes the properties of a Component.
	/// </summary>
	public sealed class ComponentDefinition : Definition, IMergeTarget
	{
		/// <summary>
		/// Component Model of Computation identifier.
		/// </summary>
		public string ModelOfComputationIdentifier => ComponentModelOfComputationIdentifier;

		/// <summary>
		/// The Model Definition Type of the Component Definition.
		/// </summary>
		public const string ModelDefinitionTypeString = "ComponentDefinition";

		/// <summary>
		/// ModelDefinitionType for a component definition loaded by reference.
		/// </summary>
		public const string ReferencedModelDefinitionType = "ReferencedComponentDefinition";

		/// <summary>
		/// BindingKeyword used to reference a component definition.
		/// </summary>
		public static readonly BindingKeyword ReferencedModelDefinitionTypeKeyword = new BindingKeyword(ReferencedModelDefinitionType);

		/// <summary>
		/// The Model Definition Type of the Component Definition.
		/// </summary>
		public static readonly BindingKeyword ModelDefinitionTypeKeyword = new BindingKeyword(ModelDefinitionTypeString);

		/// <summary>
		/// The model definition type of application components.
		/// </summary>
		public const string ApplicationComponentTypeStringForBindsToKeywordOnly = "ComponentBaseType_Application";

		/// <summary>
		/// If the component subtype for the configuration is an application subtype, we check here.
		/// (For internal use only)
		/// </summary>
		public static readonly BindingKeyword ApplicationComponentTypeKeyword = new BindingKeyword(ApplicationComponentTypeStringForBindsToKeywordOnly, SchemaUri);


		/// <summary>
		/// The model definition type of library components.
		/// </summary>
		public const string LibraryComponentTypeStringForBindsToKeywordOnly = "ComponentBaseType_Library";

		/// <summary>
		/// If the component subtype for the configuration is a library subtype, we check here.
		/// (For internal use only)
		/// </summary>
		public static readonly BindingKeyword LibraryComponentTypeKeyword = new BindingKeyword(LibraryComponentTypeStringForBindsToKeywordOnly, SchemaUri);

		/// <summary>
		/// The component ModelOfComputation identifier
		/// </summary>
		public const string ComponentModelOfComputationIdentifier = "NationalInstruments.Component.Moc";

		/// <summary>
		/// The schema associated with a Component Definition
		/// </summary>
		public const string SchemaUri = "http://www.ni.com/GComponent.xsd";

		/// <summary>
		/// The schema under the names other files read it by: the namespace of the component's elements and of its
		/// distribution member content type identifiers.
		/// </summary>
		public const string ElementNamespace = SchemaUri;

		/// <inheritdoc cref="ElementNamespace"/>
		public const string ComponentNamespaceUri = SchemaUri;

		/// <inheritdoc cref="ElementNamespace"/>
		public const string ComponentCompleteNamespaceName = SchemaUri;

		/// <summary>
		/// The expanded XML name of the component definition element (the license definition takes its namespace).
		/// </summary>
		public static readonly XName ComponentCompleteName = XName.Get(ElementName, SchemaUri);

		/// <summary>
		/// The model definition type under the name other files read it by.
		/// </summary>
		public const string ModelDefinitionTypeName = ModelDefinitionTypeString;

		/// <summary>
		/// The expanded names ({namespace}name) of the application and library component type keywords.
		/// </summary>
		public const string ApplicationCompleteName = "{" + SchemaUri + "}" + ApplicationComponentTypeStringForBindsToKeywordOnly;

		/// <inheritdoc cref="ApplicationCompleteName"/>
		public const string LibraryCompleteName = "{" + SchemaUri + "}" + LibraryComponentTypeStringForBindsToKeywordOnly;

		/// <summary>
		/// The default file extension
		/// </summary>
		public const string FileExtension = ".gcomp";

		/// <summary>
		/// The default name used for new components.
		/// </summary>
		public static readonly string DefaultName = LocalizedStrings.ComponentDefinition_DefaultDocumentName;

		/// <summary>
		/// The default file name used for new components to be saved to disk
		/// </summary>
		public static readonly string DefaultDocumentName = DefaultName + FileExtension;

		/// <summary>
		/// The default initial configuration name used for new components
		/// </summary>
		public static readonly string InitialConfigurationName = LocalizedStrings.ComponentDefinition_InitialConfigurationName;

		/// <summary>
		/// The default configuration prop name.
		/// </summary>
		public const string DefaultConfigurationPropertyName = "DefaultConfiguration";

		private static readonly string _fixUpPostParseName = "FixUpPostParse";

		private const string ElementName = "ComponentDefinition";
		/// <summary>
		/// The property name for the user version of the compoent.
		/// </summary>
		public const string UserVersionPropertyName = "UserVersion";
		private static readonly Version _defaultVersion = new Version(0, 0, 0, 0);
		/// <summary>
		/// Symbol for the UserVersion property.
		/// </summary>
		public static readonly PropertySymbol UserVersionPropertySymbol = ExposeStaticProperty<ComponentDefinition>(
			UserVersionPropertyName,
			obj => obj.UserVersion,
			(obj, value) => obj.UserVersion = (Version)value,
			PropertySerializers.VersionSerializer,
			_defaultVersion);
		private const string CompanyPropertyName = "Company";
		/// <summary>
		/// Symbol for the Company property.
		/// </summary>
		public static readonly PropertySymbol CompanyPropertySymbol = ExposeStaticProperty<ComponentDefinition>(
			CompanyPropertyName,
			obj => obj.Company,
			(obj, value) => obj.Company = (string)value,
			PropertySerializers.StringSerializer,
			string.Empty);
		private const string ProductPropertyName = "Product";
		/// <summary>
		/// Symbol for the Product property.
		/// </summary>
		public static readonly PropertySymbol ProductPropertySymbol = ExposeStaticProperty<ComponentDefinition>(
			ProductPropertyName,
			obj => obj.Product,
			(obj, value) => obj.Product = (string)value,
			PropertySerializers.StringSerializer,
			string.Empty);
		private const string ProtectWhenBuiltPropertyName = "ProtectWhenBuilt";
		private bool _protectWhenBuilt = false;
		/// <summary>
		/// Symbol for the ProtectWhenBuilt property.
		/// </summary>
		public static readonly PropertySymbol ProtectWhenBuiltPropertySymbol = ExposeStaticProperty<ComponentDefinition>(
			ProtectWhenBuiltPropertyName,
			obj => obj.ProtectWhenBuilt,
			(obj, value) => obj.ProtectWhenBuilt = (bool)value,
			PropertySerializers.BooleanSerializer,
			false);
		private bool _autoIncrementOnBuild = false;

		/// <summary>
		/// The property Name for the AutoIncrementOnBuild
		/// </summary>
		public const string AutoIncrementOnBuildPropertyName = "AutoIncrementOnBuild";

		/// <summary>
		/// The property symbol for the AutoIncrementOnBuild
		/// </summary>
		public static readonly PropertySymbol AutoIncrementOnBuildPropertySymbol = ExposeStaticProperty<ComponentDefinition>(
			AutoIncrementOnBuildPropertyName,
			obj => obj.AutoIncrementOnBuild,
			(obj, value) => obj.AutoIncrementOnBuild = (bool)value,
			PropertySerializers.BooleanSerializer,
			false);


		/// <summary>
		/// The property name for the DefaultConfiguration.
		/// </summary>
		public static readonly string DefaultConfigurationNamePropertyName = "DefaultConfigurationName";
		private string _defaultConfigurationName;
		/// <summary>
		/// Symbol for the DefaultConfigurationName property.
		/// </summary>
		public static readonly PropertySymbol DefaultConfigurationNamePropertySymbol = ExposeStaticProperty<ComponentDefinition>(
			DefaultConfigurationNamePropertyName,
			obj => obj.DefaultConfigurationName,
			(obj, value) => obj.DefaultConfigurationName = (string)value,
			PropertySerializers.StringSerializer,
			string.Empty);

		/// <summary>
		/// The property name for the root namespace.
		/// </summary>
		public static readonly string RootNamespacePropertyName = "RootNamespaceId";
		/// <summary>
		/// Symbol for the root namespace property.
		/// </summary>
		public static readonly PropertySymbol RootNamespacePropertySymbol = ExposeNonObservingIdReferenceProperty<ComponentDefinition>(
			RootNamespacePropertyName,
			obj => obj.RootNamespace,
			(obj, value) => obj.RootNamespace = (Envoy)value);

		private Envoy _rootNamespace;
		private Envoy _newRootNamespace;

		/// <summary>
		/// The name of the prebuild application component property.
		/// </summary>
		public const string PrebuildStepPropertyName = "PreBuildStep";

		/// <summary>
		/// Symbol for the application component to run prebuild
		/// </summary>
		public static readonly PropertySymbol PrebuildApplicationComponentPropertySymbol = ExposeStaticProperty<ComponentDefinition>(
			PrebuildStepPropertyName,
			obj => obj.PrebuildStep,
			(obj, value) => obj.PrebuildStep = (QualifiedName)value,
			PropertySerializers.QualifiedNameSerializer,
			QualifiedName.Empty);


		/// <summary>
		/// The name of the postbuild application component property.
		/// </summary>
		public const string PostBuildStepPropertyName = "PostBuildStep";

		/// <summary>
		/// Symbol for the application component to run post build
		/// </summary>
		public static readonly PropertySymbol PostBuildApplicationComponentPropertySymbol = ExposeStaticProperty<ComponentDefinition>(
			PostBuildStepPropertyName,
			obj => obj.PostBuildStep,
			(obj, value) => obj.PostBuildStep = (QualifiedName)value,
			PropertySerializers.QualifiedNameSerializer,
			QualifiedName.Empty);

		/// <summary>
		/// The property name of the description of this component.
		/// </summary>
		public static readonly string DescriptionPropertyName = "Description";

		/// <summary>
		/// Symbol for the Description property.
		/// </summary>
		public static readonly PropertySymbol DescriptionPropertySymbol = ExposeStaticProperty<ComponentDefinition>(
			DescriptionPropertyName,
			obj => obj.Description,
			(obj, value) => obj.Description = (string)value,
			PropertySerializers.StringSerializer,
			string.Empty);

		/// <summary>
		/// The property name of the legal copyright of this component.
		/// </summary>
		public static readonly string LegalCopyrightPropertyName = "LegalCopyright";

		/// <summary>
		/// Symbol for the LegalCopyright property.
		/// </summary>
		public static readonly PropertySymbol LegalCopyrightPropertySymbol = ExposeStaticProperty<ComponentDefinition>(
			LegalCopyrightPropertyName,
			obj => obj.LegalCopyright,
			(obj, value) => obj.LegalCopyright = (string)value,
			PropertySerializers.StringSerializer,
			string.Empty);

		private Version _version = _defaultVersion;
		private string _company = string.Empty;
		private string _product = string.Empty;
		private QualifiedName _prebuildStep = QualifiedName.Empty;
		private QualifiedName _postBuildStep = QualifiedName.Empty;
		private string _description = string.Empty;
		private string _legalCopyright = string.Empty;

		static ComponentDefinition()
		{
			// Opt in for fallback localization of display title
			ElementLocalizationHelpers.UseAlternateValueIfEmpty(
				CustomTitlePropertySymbol,
				(ComponentDefinition e, PropertySymbol s) => (e.Name != DefaultComponentHelpers.DefaultComponentName) ? e.Title : null);
		}

		/// <summary>
		/// Allows creation of ComponentDefinitions for parsing
		/// </summary>
		/// <param name="elementCreateInfo">Information used to create ComponentDefinition</param>
		/// <returns>New ComponentDefinition for parsing</returns>
		[XmlParserFactoryMethod(ModelDefinitionTypeString, SchemaUri)]
		[ExportDefinitionFactory(ModelDefinitionTypeString)]
		[StaticBindingKeywords(ComponentModelOfComputationIdentifier)]
		public static ComponentDefinition CreateComponentDefinition(IElementCreateInfo elementCreateInfo)
		{
			ComponentDefinition toReturn = new ComponentDefinition();
			toReturn.Initialize(elementCreateInfo);
			return toReturn;
		}

		internal static ComponentDefinition CreateEmbeddedDefaultComponentDefinition(Envoy parentEnvoy)
		{
			var envoyCreateInfo = EnvoyCreateInfo.CreateForNew(
				ModelDefinitionTypeKeyword,
				DefaultComponentHelpers.DefaultComponentName,
				NameUniqueness.Strict);
			envoyCreateInfo.AddBindingKeyword(LibraryComponentTypeKeyword);
			var defaultComponentEnvoy = parentEnvoy.AddNewEmbeddedDefinitionReference(envoyCreateInfo);

			if (ComponentEditorFeatureToggles.IsNewEmbeddedComponentDefinitionSourceModelEnabled)
			{
				// New model for embedded definition
				var rootNamespace = EnvoyCreateInfo.CreateForNew(
					ComponentDefinitionEnvoyHierarchyRoot.ModelDefinitionTypeKeyword,
					LocalizedStrings.ComponentEditor_GlobalNamespaceDisplayName,
					NameUniqueness.Strict);
				defaultComponentEnvoy.AddNewEmbeddedDefinitionReference(rootNamespace);
				// The new model adds a hierarchy root and a scope named after the component. The
				// content reference root that AddComponentConfiguration relies on must be in place
				// first.
				defaultComponentEnvoy.AddNewScope(BindingKeyword.Empty, defaultComponentEnvoy.Name);
			}

			var defaultComponent = (ComponentDefinition)defaultComponentEnvoy.ReferenceDefinition;
			// The default component always gets a default configuration at creation, so
			// ComponentType can come from its subtype.
			defaultComponent.AddDefaultComponentConfiguration();
			return defaultComponent;
		}

		private OwnerComponentCollection _components;

		/// <summary>Gets the owned components: the symbol table and the configurations.</summary>
		public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

		// Allow for call to initializer.
		private ComponentDefinition()
		{ }

		/// <inheritdoc/>
		protected override bool UsesUniqueIdentifier => true;

		/// <inheritdoc/>
		protected override void Initialize(IElementCreateInfo info)
		{
			base.Initialize(info);

			// A parsed definition gets its symbol table from the file. Creating one here would
			// leave two symbol tables and fail the "exactly one" check in CheckModel.
			// FixUpPostParse links the parsed table afterwards.
			if (info.ForParse)
			{
				// The fixup captures this instance. The registered name lets the registrar
				// identify the callback.
				info.FixupRegistrar.RegisterPostParseFixup(this, (e, s) => FixUpPostParse(this), _fixUpPostParseName);
				return;
			}

			CompilerSymbolTable = new CompilerSymbolTable();
			AddComponent(CompilerSymbolTable);
			Icon = Icon.Create(info);
		}

		/// <inheritdoc/>
		protected override void AddParsedComponent(Element component)
		{
			var icon = component as Icon;

			// Parsed icons go through the Icon setter so they land at index 0 instead of being
			// appended like other components.
			if (icon != null)
			{
				Icon = icon;
			}
			else
			{
				base.AddParsedComponent(component);
			}
		}

		/// <inheritdoc/>
		public override bool CheckModel(ValidationContext context)
		{
			context.Assert(CompilerSymbolTable != null, "There must be a symbol table.");
			context.Assert(Components.OfType<CompilerSymbolTable>().Count() == 1, "There must be exactly one symbol table.");

			//Double check that envoy has a binding keyword, but only if the Component is rooted 
			var provider = (ReferencingEnvoy != null && ReferencingEnvoy.Rooted)
				? ReferencingEnvoy.QueryService<IComponentTypeEnvoyKeywordsInitializer>().FirstOrDefault()
				: null;
			// Keyword consistency is checked only when the initializer reports that keywords were
			// set. Unrooted envoys yield no provider and are skipped.
			if (provider?.IsEnvoyInitializedWithComponentTypeKeywords == true)
			{
				foreach (var configuration in Configurations)
				{
					// Application and Library keywords are mutually exclusive. The envoy must
					// carry exactly the one matching ComponentType.
					if (configuration?.ComponentSubtype != null && ComponentType == ComponentType.Application)
					{
						context.Assert(ReferencingEnvoy.BindingKeywords.Contains(ApplicationComponentTypeKeyword) && !ReferencingEnvoy.BindingKeywords.Contains(LibraryComponentTypeKeyword), ReferencingEnvoy.Name + " Component envoy is missing an Application Binding Keyword.");
					}
					else if (configuration?.ComponentSubtype != null && ComponentType == ComponentType.Library)
					{
						context.Assert(ReferencingEnvoy.BindingKeywords.Contains(LibraryComponentTypeKeyword) && !ReferencingEnvoy.BindingKeywords.Contains(ApplicationComponentTypeKeyword), ReferencingEnvoy.Name + " Component envoy is missing a Library Binding Keyword.");
					}
				}
			}

			// Check that all definition member envoys are under the root namespace
			if (context.State == ValidationState.Closing || context.State == ValidationState.Building)
			{
				CheckAllMembersAreUnderRootNamespace(context);
			}

			return base.CheckModel(context);
		}

		private void CheckAllMembersAreUnderRootNamespace(ValidationContext context)
		{
			// The check is skipped for envoys that are not referenced, for the project's default
			// component, when the root namespace is the hierarchy root itself, and while a root
			// namespace rename is pending through NewRootNamespace.
			if (ReferencingEnvoy != null && this != DefaultComponentHelpers.GetDefaultComponent(ReferencingEnvoy.Project) && RootNamespace != AssociatedEnvoyHierarchyRoot && NewRootNamespace == null)
			{
				// Walks the chain from the hierarchy root down to RootNamespace one name part at a
				// time. Each level must have exactly one non-root child, and its last name part
				// must match the next identifier.
				var targetRelativeNameParts = RootNamespace.MakeRelativeDependencyName();
				var nameScope = AssociatedEnvoyHierarchyRoot;
				foreach (var part in targetRelativeNameParts.Identifiers)
				{
					context.Assert(nameScope.Components.Count(e => !(e is ComponentDefinitionEnvoyHierarchyRoot)) == 1, "Unexpected component member under non-root namespace " + nameScope.MakeDebugAbsoluteQualifiedName());
					var nextEnvoy = nameScope.Components.First(e => !(e is ComponentDefinitionEnvoyHierarchyRoot)) as Envoy;
					context.Assert(nextEnvoy != null, "Unexpected component member non-envoy between hierarchy root and root namespace: child of " + nameScope.MakeDebugAbsoluteQualifiedName());
					// The loop stops here because nextEnvoy.Name would throw on null. Assert alone
					// does not end the walk.
					if (nextEnvoy == null)
					{
						return;
					}
					context.Assert(nextEnvoy.Name.Last == part, "Unexpected envoy with non-root namespace name part between hierarchy root and root namespace " + nextEnvoy.MakeDebugAbsoluteQualifiedName());
					nameScope = nextEnvoy;
				}
			}
		}

		private static void FixUpPostParse(ComponentDefinition definition)
		{
			// This keeps a table already assigned and otherwise takes the first parsed
			// CompilerSymbolTable. It stays null if the file contains none, which CheckModel then
			// reports.
			if (definition.CompilerSymbolTable == null)
			{
				definition.CompilerSymbolTable = definition.Components.OfType<CompilerSymbolTable>().FirstOrDefault();
			}
		}

		/// <summary>
		/// The model definition type of the ComponentDefinition
		/// </summary>
		public override BindingKeyword ModelDefinitionType => ModelDefinitionTypeKeyword;

		/// <summary>
		/// The xml name of the component definition
		/// </summary>
		public override XName XmlElementName => XName.Get(ElementName, SchemaUri);

		/// <summary>
		/// The type of component.
		/// </summary>
		public ComponentType ComponentType
		{
			get
			{
				// The type comes from the first configuration's subtype. The envoy's keywords are
				// consulted only when there are no configurations, and ReferencingEnvoy must not
				// be null then.
				var subType = Configurations.FirstOrDefault()?.ComponentSubtype;
				if (subType != null)
				{
					return subType.ComponentType;
				}

				ComponentType toReturn;
				// If TryGetComponentTypeUnsafe fails, toReturn keeps the value it leaves in the
				// out parameter, which is unchecked here.
				ReferencingEnvoy.TryGetComponentTypeUnsafe(out toReturn);

				return toReturn;

			}
		}

		/// <summary>
		/// The company name
		/// </summary>
		public string Company
		{
			get { return _company; }
			set
			{
				var priorValue = _company;
				if (value != null && !value.Equals(priorValue))
				{
					_company = value;
					TransactionRecruiter.EnlistPropertyItem(this, CompanyPropertyName, priorValue, _company, (b, _) => _company = b);
				}
			}
		}

		/// <summary>
		/// The particular product that the component refers to. 
		/// </summary>
		public string Product
		{
			get { return _product; }
			set
			{
				var priorValue = _product;
				if (value != null && !value.Equals(priorValue))
				{
					_product = value;
					TransactionRecruiter.EnlistPropertyItem(this, ProductPropertyName, priorValue, _product, (b, _) => _product = b);
				}
			}
		}

		/// <summary>
		/// Returns the feature name for the license on the component. An empty string is returned if the component doesn't have the license feature.
		/// </summary>
		public string GetComponentLicenseFeatureName()
		{
			var licenseEnvoy = GetLicensingEnvoy();
			// A license envoy that has not loaded its definition yet gives an empty name, so
			// IsComponentLicensed reports false.
			return licenseEnvoy?.ReferenceDefinition == null ? string.Empty : (licenseEnvoy.ReferenceDefinition as LicenseDefinition).LicenseName;
		}

		/// <summary>
		/// Indicates whether the component has a Licence feature
		/// </summary>
		/// <returns></returns>
		public bool IsComponentLicensed()
		{
			return !string.IsNullOrEmpty(GetComponentLicenseFeatureName());
		}

		/// <summary>
		/// Returns the license envoy that is listed as a child of the Component. Could be null.
		/// </summary>
		public Envoy GetLicensingEnvoy()
		{
			var licenseEnvoy = ComponentContentReferenceRoot.Envoys.FirstOrDefault(envoy => envoy.ModelDefinitionType == LicenseDefinition.ModelDefinitionTypeKeyword);

			// During loading we do not have the full component hierarchy loaded. There may be additional envoys, some of which
			// may be license envoys, reachable downstream of the ContentReferenceName. We need to resolve to find them. 
			if (licenseEnvoy == null && EnvoyManager.LazyInitialize)
			{
				licenseEnvoy = ResolveToLicensingEnvoy();
			}
			return licenseEnvoy;
		}

		private Envoy ResolveToLicensingEnvoy()
		{
			using (var lockingManager = new SourceModelHierarchyLockingManager())
			{
				var envoyInformations = EnvoyManager.GetDescendantEnvoyInformation(lockingManager);
				foreach (var envoyInformation in envoyInformations)
				{
					if (envoyInformation.ModelDefinitionType == LicenseDefinition.ModelDefinitionTypeKeyword)
					{
						// Only the first license descriptor is used. The resolved envoy must
						// belong to this component's EnvoyManager, because the same name may
						// resolve in other components.
						return ReferencingEnvoy.Project.Resolve(envoyInformation.MakeAbsoluteQualifiedName(), new ResolveOptions(AutoResolveModes.None)).FirstOrDefault(envoy => envoy.EnvoyManager == EnvoyManager);
					}
				}
			}
			return null;
		}

		/// <summary>
		/// If true, this component will be made invisible to the LabVIEW user when its configuration is built to a distributable component.
		/// </summary>
		public bool ProtectWhenBuilt
		{
			get { return _protectWhenBuilt; }
			set
			{
				var priorValue = _protectWhenBuilt;
				if (value != priorValue)
				{
					_protectWhenBuilt = value;
					TransactionRecruiter.EnlistPropertyItem(this, ProtectWhenBuiltPropertyName, priorValue, _protectWhenBuilt, (b, _) => _protectWhenBuilt = b);
				}
			}
		}

		/// <summary>
		/// The user visible version of the component.
		/// </summary>
		public Version UserVersion
		{
			get { return _version; }
			set
			{
				var priorValue = _version;
				// value is dereferenced, so assigning null throws NullReferenceException instead
				// of being stored.
				if (!value.Equals(priorValue))
				{
					_version = value;
					if (AutoIncrementOnBuild)
					{
						var build = _version.Build;
						// Version reports -1 for a component that was never given, so 1.2 has
						// Build == -1 and Revision == -1. Only that case is filled in here; an
						// explicit build number is kept.
						if (build == -1)
						{
							build = 0;
							var revision = _version.Revision;
							if (revision == -1)
							{
								revision = 0;
							}
							// When auto-increment is on, a version with only Major.Minor gets its
							// missing build and revision set to 0, so Build and Revision are
							// always at least 0 afterwards. For example, 1.2 becomes 1.2.0.0. The
							// new value is assigned to the field, not the property, so this setter
							// does not run again.
							_version = new Version(_version.Major, _version.Minor, revision, build); // Do it without causing a recursive loop
						}
					}
					// The transaction records the adjusted version, not the raw value passed in,
					// so undo restores the earlier value and redo restores the filled-in one.
					TransactionRecruiter.EnlistPropertyItem(this, UserVersionPropertyName, priorValue, _version, (b, _) => _version = b);
				}
			}
		}

		/// <summary>
		/// Returns true if the UserVersion gets automatically updated on each build.
		/// </summary>
		public bool AutoIncrementOnBuild
		{
			get { return _autoIncrementOnBuild; }
			set
			{
				var priorValue = _autoIncrementOnBuild;
				if (!value.Equals(priorValue))
				{
					_autoIncrementOnBuild = value;
					TransactionRecruiter.EnlistPropertyItem(this, AutoIncrementOnBuildPropertyName, priorValue, _autoIncrementOnBuild, (b, _) => _autoIncrementOnBuild = b);
				}
			}
		}

		/// <summary>
		/// The name of the configuration that will be used to debug the component via standalone debugging, if there happens to not be a Default Configuration available.
		/// </summary>
		public string DefaultConfigurationName
		{
			get
			{
				// The live DefaultConfiguration takes precedence over the stored name. The stored
				// name is returned only when no configuration exists, and it may be null or empty.
				if (DefaultConfiguration != null)
					return DefaultConfiguration.Name;

				return _defaultConfigurationName;
			}
			set
			{
				var priorValue = _defaultConfigurationName;
				if (value != priorValue)
				{
					_defaultConfigurationName = value;
					TransactionRecruiter.EnlistPropertyItem(this, DefaultConfigurationNamePropertyName, priorValue, _defaultConfigurationName, (b, _) => _defaultConfigurationName = b, TransactionHints.Visual);
				}
			}
		}

		/// <summary>
		/// Gets and sets the root namespace.
		/// </summary>
		public Envoy RootNamespace
		{
			get
			{
				// root namespace default value is the hierarchy root
				return _rootNamespace ?? AssociatedEnvoyHierarchyRoot;
			}
			set
			{
				var priorValue = _rootNamespace;
				if (value != priorValue)
				{
					_rootNamespace = value;
					TransactionRecruiter.EnlistPropertyItem(this, RootNamespacePropertyName, priorValue, _rootNamespace, (b, _) => _rootNamespace = b);
				}
			}
		}
		internal Envoy NewRootNamespace
		{
			get { return _newRootNamespace; }
			set
			{
				var priorValue = _newRootNamespace;
				if (value != _newRootNamespace)
				{
					_newRootNamespace = value;
					TransactionRecruiter.EnlistPropertyItem(this, "NewRootNamespace", priorValue, _newRootNamespace, (newValue, reason) => _newRootNamespace = newValue);
				}
			}
		}

		/// <summary>
		/// Renames the root namespace of the component definition. 
		/// Also updates all envoys that reference to root namespace.
		/// </summary>
		/// <param name="newName">The new root namespace name.</param>
		/// <returns>A <see cref="Task"/> representing the operation.</returns>
		public Task RenameRootNamespaceAsync(QualifiedName newName)
		{
			return new ComponentRenameRootNamespaceRefactorOperation(this, newName).RefactorAsync();
		}

		/// <summary>
		/// The name of the blocking application component that is triggered to build the component prior to building the component configuration
		/// </summary>
		public QualifiedName PrebuildStep
		{
			get { return _prebuildStep; }
			set
			{
				var priorValue = _prebuildStep;
				if (!value.Equals(priorValue))
				{
					_prebuildStep = value;
					TransactionRecruiter.EnlistPropertyItem(this, PrebuildStepPropertyName, priorValue, _prebuildStep, (b, _) => _prebuildStep = b);
				}
			}
		}

		/// <summary>
		/// The name of the blocking application component that is triggered to build the component after building the component configuration
		/// </summary>
		public QualifiedName PostBuildStep
		{
			get { return _postBuildStep; }
			set
			{
				var priorValue = _postBuildStep;
				if (!value.Equals(priorValue))
				{
					_postBuildStep = value;
					TransactionRecruiter.EnlistPropertyItem(this, PostBuildStepPropertyName, priorValue, _postBuildStep, (b, _) => _postBuildStep = b);
				}
			}
		}

		/// <summary>
		/// Gets or sets the description of this component.
		/// </summary>
		public string Description
		{
			get
			{
				return _description;
			}
			set
			{
				var priorValue = _description;
				if (value != priorValue)
				{
					_description = value;
					TransactionRecruiter.EnlistPropertyItem(this, DescriptionPropertyName, priorValue, _description, (b, _) => _description = b);
				}
			}
		}

		/// <summary>
		/// Gets or sets the legal copyright of this component.
		/// </summary>
		public string LegalCopyright
		{
			get
			{
				return _legalCopyright;
			}
			set
			{
				var priorValue = _legalCopyright;
				if (value != priorValue)
				{
					_legalCopyright = value;
					TransactionRecruiter.EnlistPropertyItem(this, LegalCopyrightPropertyName, priorValue, _legalCopyright, (b, _) => _legalCopyright = b);
				}
			}
		}

		/// <summary>
		/// Adds a new component configuration with a default new configuration name.
		/// </summary>
		/// <returns> The new component configuration.</returns>
		public ComponentConfiguration AddComponentConfiguration()
		{
			return AddComponentConfiguration("Configuration");
		}

		/// <summary>
		/// Adds a new component configuration with the default component subtype.
		/// </summary>
		/// <param name="name"> The name of the new configuration.</param>
		/// <returns> The new component configuration. </returns>
		public ComponentConfiguration AddComponentConfiguration(string name)
		{
			return AddComponentConfiguration(name, "G Library");
		}

		/// <summary>
		/// Adds a new component configuration.
		/// </summary>
		/// <param name="name"> The name of the new configuration.</param>
		/// <param name="componentSubtypeIdentifier"> The G Package "language identifier" of the component subtype of this configuration.</param>
		/// <returns> The new component configuration. </returns>
		public ComponentConfiguration AddComponentConfiguration(string name, string componentSubtypeIdentifier)
		{
			// An embedded definition in the old model has no content reference root. It is still
			// allowed, and the content reference is then skipped in
			// CreateContentReferenceForConfiguration.
			if (ComponentContentReferenceRoot == null && !ReferencingEnvoy.IsEmbeddedDefinitionReferenceEnvoy())
				throw new InvalidOperationException("Cannot add a configuration to a Component Definition when its ComponentContentReferenceRoot is null for a non-embedded ComponentDefinition");

			// The name is made unique before creation, so the content reference created with the
			// configuration's name does not collide.
			name = ComponentDefinitionExtensions.UniquifyConfigurationName(this, name);

			var toReturn = ComponentConfiguration.CreateComponentConfiguration(Host, name, componentSubtypeIdentifier);
			AddComponent(toReturn);
			CreateContentReferenceForConfiguration(toReturn);

			return toReturn;
		}

		/// <summary>
		/// Adds a new default component configuration.
		/// </summary>
		/// <returns> The new component configuration.</returns>
		public ComponentConfiguration AddDefaultComponentConfiguration()
		{
			return AddDefaultComponentConfiguration("G Library");
		}

		/// <summary>
		/// Adds a new default component configuration with a new configuration.
		/// </summary>
		/// <param name="componentSubtypeIdentifier"> The G Package "language identifier" of the component subtype of this configuration.</param>
		/// <returns> The new component configuration.</returns>
		public ComponentConfiguration AddDefaultComponentConfiguration(string componentSubtypeIdentifier)
		{
			// This is idempotent. When a default already exists it is returned unchanged, and the
			// arguments are ignored.
			if (DefaultConfiguration == null)
			{
				DefaultConfiguration = AddDefaultComponentConfiguration(InitialConfigurationName, componentSubtypeIdentifier);
			}
			return DefaultConfiguration;
		}

		/// <summary>
		/// Adds a new default component configuration.
		/// </summary>
		/// <param name="name"> The name of the new configuration. </param>
		/// <param name="componentSubtypeIdentifier"> The G Package "language identifier" of the component subtype of this configuration.</param>
		/// <returns>The new component configuration.</returns>
		public ComponentConfiguration AddDefaultComponentConfiguration(string name, string componentSubtypeIdentifier)
		{
			if (DefaultConfiguration == null)
			{
				DefaultConfiguration = AddComponentConfiguration(name, componentSubtypeIdentifier);
			}
			return DefaultConfiguration;
		}

		/// <summary>
		/// Removes a component configuration and removes the content references that are named after the configurations.
		/// </summary>
		/// <param name="configuration"></param>
		/// <returns></returns>
		public bool RemoveComponentConfiguration(ComponentConfiguration configuration)
		{
			var contentReference = configuration.FindAssociatedContentReference();
			// The content reference is looked up before removal, because it is found through the
			// configuration, and that lookup may fail once the configuration is detached.
			if (RemoveComponent(configuration))
			{
				contentReference?.Delete();
				if (configuration == DefaultConfiguration)
				{
					DefaultConfiguration = Configurations.FirstOrDefault();
				}
				return true;
			}
			// This reassignment also runs when RemoveComponent returned false. A successful
			// removal reassigns the default before returning. After that, the DefaultConfiguration
			// getter falls back to the first remaining configuration only if the cached reference
			// was cleared.
			if (configuration == DefaultConfiguration)
			{
				DefaultConfiguration = Configurations.FirstOrDefault();
			}
			return false;
		}

		/// <summary>
		/// Gets the symbol table.
		/// </summary>
		public CompilerSymbolTable CompilerSymbolTable { get; private set; }

		/// <summary>
		/// The active envoy manager for this component.
		/// </summary>
		public EnvoyManager EnvoyManager
		{
			get
			{
				if (Rooted)
				{
					// A rooted component prefers the manager referenced by its envoy. An unrooted
					// one, for example while parsing, takes the manager from its own file.
					return ReferencingEnvoy.GetReferencedEnvoyManager() ?? this.GetEnvoyManager();
				}
				return File?.Definitions.OfType<EnvoyManager>().FirstOrDefault();
			}
		}

		/// <summary>
		/// A collection of LabVIEW configurations.
		/// </summary>
		public IEnumerable<ComponentConfiguration> Configurations
		{
			get
			{
				return Components.OfType<ComponentConfiguration>();
			}
		}

		internal ComponentConfigurationReference ComponentConfigurationReference { get; set; }

		/// <summary>
		/// The envoy hierarch root.
		/// </summary>
		/// <remarks>
		/// Returns null when no hierarchy yet defined for the component.
		/// </remarks>
		public Envoy AssociatedEnvoyHierarchyRoot
		{
			get
			{
				//the component embedded in "internal" domain
				if (ReferencingEnvoy.IsEmbeddedDefinitionReferenceEnvoy())
				{
					// New model: embedded component envoy contains the hierarchy root
					if (ComponentEditorFeatureToggles.IsNewEmbeddedComponentDefinitionSourceModelEnabled)
					{
						// The new model requires a hierarchy root child. First throws when none
						// exists, whereas the non-embedded path returns null.
						return ReferencingEnvoy.Envoys.First(ComponentEnvoyExtensions.IsComponentEnvoyHierarchyRoot);
					}
					// Old model: it is us, and HierarchyManager isn't supported
					return ReferencingEnvoy;
				}
				return EnvoyManager?.Envoys.FirstOrDefault(ComponentEnvoyExtensions.IsComponentEnvoyHierarchyRoot);
			}
		}

		/// <summary>
		/// Gets the root of ContentReferences for the component.
		/// </summary>
		/// <returns>The envoy under which component configurations are content referenced, or null if no such envoy exists.</returns>
		public Envoy ComponentContentReferenceRoot
		{
			get
			{
				if (Rooted && ReferencingEnvoy.IsEmbeddedDefinitionReferenceEnvoy())
				{
					if (ComponentEditorFeatureToggles.IsNewEmbeddedComponentDefinitionSourceModelEnabled)
					{
						return ReferencingEnvoy.Envoys.First(ComponentEnvoyExtensions.IsComponentContentReferenceRoot);
					}
					return null;
				}
				// First throws when the manager has no name-tracking scope. A null result only
				// happens when there is no EnvoyManager.
				return EnvoyManager?.Envoys.First(envoy => envoy.IsNameTrackingNameScope());
			}
		}

		internal void CanMerge(IEnumerable<MergeScript> mergeScripts)
		{
			foreach (MergeScript mergescript in mergeScripts)
			{
				foreach (string identifier in ComponentEditorMergeScriptDataService.GetEnvoyIdentifiersFromMergeScript(mergescript))
				{
					var envoyForMergeFilePath = mergescript.MergeData[identifier + "StoragePath"];
					// bool.Parse throws FormatException when the stored flag is not "True" or
					// "False". Missing keys throw from the MergeData lookup.
					var savedAndNotDirty = bool.Parse(mergescript.MergeData[identifier + "SavedAndNotDirty"]);
					var envoyModelDefinitionType = mergescript.MergeData[identifier + "ModelDefinitionType"];
					var envoyOverridingModelDefinitionType = mergescript.MergeData[identifier + "OverridingModelDefinitionType"];

					// Items from a type definition's envoy manager are rejected before the other
					// checks, with the same "cannot be placed" message.
					if (mergescript.MergeData[identifier + "OwningEnvoyManagerOverridingType"] == "NationalInstruments.MocCommon.Modeling.TypeDefinition")
					{
						var message = string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.ComponentDocument_ItemCannotBePlaced, ComponentType.GetComponentDisplayName());
						throw new NationalInstruments.Core.UserVisibleException(message);
					}

					VerifyMergeIsAllowed(envoyModelDefinitionType, envoyOverridingModelDefinitionType, envoyForMergeFilePath, savedAndNotDirty);
				}
			}
		}

		/// <summary>
		/// Merge elements from tool dragged into the Project area into this component
		/// </summary>
		/// <param name="resolver">The merge script resolver providing the script for the merge and the merge relevant data such as dropped location</param>
		/// <param name="toMerge">collection of elements for merge operation</param>
		/// <returns>merge result data containing the added elements to the component</returns>
		public MergeResult Merge(MergeScriptResolver resolver, IEnumerable<Element> toMerge)
		{
			MergeResult toReturn = new MergeResult() { ElementsAdded = new List<Element>() };
			// The map is reversed from new id to old id, because merge data keys use the ids that
			// existed before the paste. An envoy missing from OldToNewIds throws
			// KeyNotFoundException.
			var oldContentIdLookup = resolver.OldToNewIds.ToDictionary(kv => kv.Value, kv => kv.Key);

			List<Envoy> envoysToAdd = new List<Envoy>();
			List<ComponentConfiguration> configToAdd = new List<ComponentConfiguration>();

			// Every envoy is validated and named before anything is added, so a rejected item
			// throws before the component is changed.
			foreach (Envoy merged in toMerge.OfType<Envoy>())
			{
				var envoyForMergeFilePath = resolver.Script.MergeData[oldContentIdLookup[merged.Identifier] + "StoragePath"];
				var envoyForMergeNotSaved = bool.Parse(resolver.Script.MergeData[oldContentIdLookup[merged.Identifier] + "SavedAndNotDirty"]);

				VerifyMergeIsAllowed(merged, envoyForMergeFilePath, envoyForMergeNotSaved);

				// An empty name marks either a file envoy, which gets a new file created in its
				// place, or a namespace envoy, which gets a unique "Namespace" name.
				if (merged.Name.IsEmpty)  //This is a file reference
				{
					if (ReferencedFileServiceHelpers.IsReferencedFileEnvoy(merged))  //ReferenceFileEnvoy here is File envoy that resides within a Component Document
					{
						var fileType = Host.GetSharedExportedValue<IFileTypeManager>().GetFileTypeAndInfo(merged.ModelDefinitionType);
						QualifiedName suggestedFileName = new QualifiedName(fileType.Metadata.DefaultFileName + fileType.Metadata.FileExtension);

						var name = EnvoyExtensions.GenerateUniqueName(ReferencingEnvoy, suggestedFileName);
						// The handle returned by AddNewFile is disposed immediately, because only
						// the side effect of creating the file is needed.
						ComponentDefinitionExtensions.AddNewFile(this, name, fileType.Metadata, fileType.Value, ReferencingEnvoy).Dispose();
					}
					else  //Namespace Envoy
					{
						QualifiedName suggestedFileName = new QualifiedName("Namespace");
						var name = EnvoyExtensions.MakeUniqueName(ReferencingEnvoy, suggestedFileName, NameUniqueness.Distinct);
						merged.Name = name;
					}
				}

				envoysToAdd.Add(merged);
				toReturn.ElementsAdded.Add(merged);
			}

			foreach (ComponentConfiguration merged in toMerge.OfType<ComponentConfiguration>())
			{
				configToAdd.Add(merged);
				toReturn.ElementsAdded.Add(merged);
			}

			// Envoys are added to the hierarchy root, not to RootNamespace. Configurations become
			// direct components and get no content reference here.
			foreach (Envoy envoyToAdd in envoysToAdd)
			{
				AssociatedEnvoyHierarchyRoot.AddEnvoy(envoyToAdd);
			}

			foreach (ComponentConfiguration componentConfigToAdd in configToAdd)
			{
				AddComponent(componentConfigToAdd);
			}

			return toReturn;
		}

		internal void VerifyMergeIsAllowed(Envoy envoyForMerge, string envoyForMergeFilePath, bool isFileSaved)
		{
			VerifyMergeIsAllowed(envoyForMerge.ModelDefinitionType, envoyForMerge.OverridingModelDefinitionType, envoyForMergeFilePath, isFileSaved);
		}

		private void VerifyMergeIsAllowed(BindingKeyword envoyModelDefinitionType, BindingKeyword envoyOverridingModelDefinitionType, string envoyForMergeFilePath, bool isFileSaved)
		{
			// A locked definition or document, meaning one that is unreferenced, not rooted or not
			// modifiable, blocks every merge. The message comes from IsLocked only, so it may be
			// empty when only the document lock applies.
			if (this.IsLocked(out string lockingErrorMessage) || IsDocumentLocked())
			{
				throw new UserVisibleException(lockingErrorMessage);
			}
			if (envoyOverridingModelDefinitionType == (BindingKeyword)"NationalInstruments.SourceModel.PaletteDocument" || envoyModelDefinitionType == (BindingKeyword)"NationalInstruments.SourceModel.PaletteDocument")
			{
				throw new UserVisibleException(LocalizedStrings.ComponentDocument_AddExistingPaletteFile);
			}
			if (envoyModelDefinitionType == PackageDependenciesDefinition.ModelDefinitionTypeKeyword)
			{
				string message = string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.ComponentDocument_ItemCannotBePlaced, ComponentType.GetComponentDisplayName());
				throw new UserVisibleException(message);
			}
			if (!this.CanAddAsExistingFile(StringUtilities.GetFileNameExtension(envoyForMergeFilePath)))
			{
				string message = string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.ComponentDocument_ItemCannotBePlaced, ComponentType.GetComponentDisplayName());
				throw new UserVisibleException(message);
			}
			// Only saved, unmodified files may be dragged in. The flag comes from the merge data
			// key SavedAndNotDirty.
			if (!isFileSaved)
			{
				string message = string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.ComponentDocument_DraggingUnsavedFileToComponent, ComponentType.GetComponentDisplayName());
				throw new UserVisibleException(message);
			}
		}

		#region Deprecation Warning
		/// <summary>
		/// Component configuration reference that is currently also used as default component configuration.
		/// </summary>
		[Obsolete("Use ComponentDefinition.ReferencingEnvoy.GetOwningComponentConfigurationReference() instead.")]
		public ComponentConfigurationReference DefaultConfigurationReference { get; set; }
		#endregion

		/// <summary>
		/// Creates batching rules for the controller.
		/// </summary>
		/// <param name="rules"> The rules to add.</param>
		protected override void CreateBatchRules(ICollection<ModelBatchRule> rules)
		{
			rules.Add(new ComponentBatchRule());
			// The default component gets only the component batch rule.
			if (Name != DefaultComponentHelpers.DefaultComponentName)
				rules.Add(new CoreBatchRule());
		}

		/// <summary>
		/// A user-readable "kind" of this particular component.
		/// </summary>
		public override string SpecificKind
		{
			get
			{
				const string applicationLanguageIdentifier = "Application";
				const string libraryLanguageIdentifier = "Library";
				// Any type other than Library, including an unresolved type, is reported as
				// Application.
				string subKind = (ComponentType == ComponentType.Library) ? libraryLanguageIdentifier : applicationLanguageIdentifier;
				return DomainName + ":" + subKind;
			}
		}

		///<inheritdoc/>
		protected override IDocumentation CreateDocumentation()
		{
			var documentation = new Documentation(base.CreateDocumentation());
			if (ComponentType == ComponentType.Library)
			{
				documentation.Name = LocalizedStrings.Library_ContextHelp_Header;
			}
			else
			{
				documentation.Name = LocalizedStrings.Application_ContextHelp_Header;
			}
			return documentation;
		}

		/// <inheritdoc/>
		public override QueryResult<T> QueryService<T>()
		{
			if (typeof(T) == typeof(ISearchable))
			{
				var searchable = base.QueryService<ISearchable>().FirstOrDefault();
				if (searchable == null)
				{
					searchable = new DefaultSearchableService(this);
				}
				searchable.IsRootElementForEditor = true;
				searchable.SearchStyle = SearchStyleTypes.SearchAndDisplayChildren | SearchStyleTypes.CopyPasteChildItemsWithoutRetainingRelativePath | SearchStyleTypes.SearchAndDisplayRecursively;
				searchable.Searchable = false;

				// Search shows the hierarchy root's children. The component itself is marked
				// non-searchable and acts only as the editor root.
				searchable.ChildElements = AssociatedEnvoyHierarchyRoot.Envoys;

				return new QueryResult<T>(searchable as T);
			}
			return base.QueryService<T>();
		}

		/// <summary>
		/// The visible name of the component.
		/// </summary>
		public string ComponentName
		{
			// Example: a name ending in "Lib.gcomp" gives "Lib".
			get { return LongPath.GetFileNameWithoutExtension(Name.Last); }
		}

		/// <summary>
		/// Gets the icon of this component document.
		/// </summary>
		public Icon Icon
		{
			get
			{
				Icon toReturn;
				// The icon is kept at component index 0. The Icon setter inserts it there, and
				// this getter reads that slot only.
				TryGetComponent(0, out toReturn);
				return toReturn;
			}
			private set
			{
				var icon = Icon;
				if (icon != value)
				{
					// The old icon is removed before the new one is inserted at index 0, so the
					// icon stays first and there is at most one.
					if (icon != null)
						RemoveComponent(icon);

					if (value != null)
						InsertComponent(0, value);
				}
			}
		}

		#region Configurations

		/// <summary>
		/// Configuration to act as the default configuration used by the component document for things like standalone debugging
		/// </summary>
		public ComponentConfiguration DefaultConfiguration
		{
			get
			{
				// The cached configuration is looked up by its stored name only once. After that
				// the cached reference is used, even if the name changes later.
				if (_defaultConfiguration == null && !string.IsNullOrEmpty(_defaultConfigurationName))
				{
					_defaultConfiguration = Configurations.FirstOrDefault(config => config.Name == _defaultConfigurationName);
				}
				// When no configuration matches the stored name, the first configuration is used.
				// The result is null only when there are no configurations at all.
				if (_defaultConfiguration == null)
				{
					_defaultConfiguration = Configurations.FirstOrDefault();
				}
				return _defaultConfiguration;
			}
			set
			{
				var priorValue = _defaultConfiguration;
				if (!ReferenceEquals(value, priorValue))
				{
					_defaultConfiguration = value;
					TransactionRecruiter.EnlistPropertyItem(
						this,
						DefaultConfigurationPropertyName,
						priorValue,
						_defaultConfiguration,
						(b, _) => _defaultConfiguration = b,
						TransactionHints.Semantic);
				}
			}
		}
		private ComponentConfiguration _defaultConfiguration;

		/// <summary>
		/// Creates a copy of an existing <paramref name="configuration"/>
		/// </summary>
		public ComponentConfiguration CloneConfiguration(ComponentConfiguration configuration)
		{
			// Cloning across components is refused, because the copy is added to this component
			// and named uniquely against it.
			if (this != configuration.ComponentDefinition)
				throw new InvalidOperationException("you can only clone a configuration from within the same component.");

			var toReturn = (ComponentConfiguration)configuration.CloneElement(Host);
			// The pasted copy keeps the source's name, so it must be made unique before it is
			// added and gets its content reference.
			toReturn.Name = ComponentDefinitionExtensions.UniquifyConfigurationName(this, toReturn.Name);
			AddComponent(toReturn);
			CreateContentReferenceForConfiguration(toReturn);

			return toReturn;
		}

		void CreateContentReferenceForConfiguration(ComponentConfiguration configuration)
		{
			// Adding content reference
			var contentReferenceRoot = ComponentContentReferenceRoot;
			// With no content reference root, which happens for embedded definitions in the old
			// model, the configuration is added without a content reference.
			if (contentReferenceRoot == null)
				return;
			contentReferenceRoot.CreateContentReferenceByName(configuration, configuration.Name, ComponentConfiguration.ContentReferenceModelDefinitionType, new QualifiedName(configuration.Name), NameUniqueness.Distinct, ContentReferenceStyle.NameBased, null);
		}
		#endregion

		/// <summary>
		/// Checks if Document Is being locked
		/// </summary>
		/// <returns> True if Document </returns>
		public bool IsDocumentLocked()
		{
			// A missing or unrooted envoy counts as locked, so merges into detached components are
			// refused.
			return ReferencingEnvoy == null || !ReferencingEnvoy.Rooted || !ReferencingEnvoy.CanModify ? true : false;
		}
	}
}
