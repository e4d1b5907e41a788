using NationalInstruments.Builder;
using NationalInstruments.Collections;
using NationalInstruments.Controls;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.MocCommon;
using NationalInstruments.ComponentEditor.PackageBuilder;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.PackageManagement;
using NationalInstruments.SourceModel.Common;
using NationalInstruments.SourceModel.Envoys;
using Ni.Collections.Generic;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Threading.Tasks;
using NationalInstruments.FeatureToggles;

namespace NationalInstruments.ComponentEditor.SourceModel
{
	/// <summary>
	/// Definition model for distribution build specifications
	/// </summary>
	public class DistributionDefinition : Definition, NationalInstruments.SourceModel.IMergeTarget
	{
		/// <summary>
		/// The string that identifies <see cref="DistributionDefinition"/> type in XML.
		/// </summary>
		public const string ModelDefinitionTypeString = "DistributionDefinition";

		/// <summary>
		/// The keyword that identifies the <see cref="DistributionDefinition"/> type.
		/// </summary>
		public static readonly BindingKeyword ModelDefinitionTypeKeyword = new BindingKeyword(ModelDefinitionTypeString);

		/// <summary>
		/// The file extension for <see cref="DistributionDefinition"/> specifications.
		/// </summary>
		public const string FileExtension = ".lvdist";

		/// <summary>
		/// The Schema URI used in XML.
		/// </summary>
		public const string SchemaUri = "http://www.ni.com/GComponent.xsd";

		internal const string NiCertificatesPackageName = "ni-certificates";
		private static Package _niCertificatesPackage;

		internal static Package NiCertificatesPackage
		{
			get
			{
				if (_niCertificatesPackage == null)
				{
					// The version of the package will never matter since this package doesn't have any versions
					_niCertificatesPackage = Package.CreateBuilder(NiCertificatesPackageName).Build();
				}

				return _niCertificatesPackage;
			}
		}

		/// <summary>
		/// Bind XML element to this class
		/// </summary>
		const string ElementName = "DistributionDefinition";

		/// <summary>
		/// Creates a <see cref="DistributionDefinition"/> instance.
		/// </summary>
		/// <param name="elementCreateInfo">The element creation info.</param>
		/// <returns>An instance of <see cref="DistributionDefinition"/>.</returns>
		[XmlParserFactoryMethod(ElementName, SchemaUri)]
		[ExportDefinitionFactory(ElementName)]
		public static DistributionDefinition CreatePackageInterfaceDefinition(IElementCreateInfo elementCreateInfo)
		{
			DistributionDefinition definition = new DistributionDefinition();
			definition.Init(elementCreateInfo);
			return definition;
		}

		/// <summary>
		/// Gets the keyword that identifies the type of this definition.
		/// </summary>
		public override BindingKeyword ModelDefinitionType
		{
			get { return ModelDefinitionTypeKeyword; }
		}

		/// <summary>
		/// Defines the XML element name.
		/// </summary>
		public override XName XmlElementName
		{
			get { return XName.Get(ElementName, SchemaUri); }
		}

		/// <summary>
		/// Gets the name of the targeted distribution without the file extension. This will not contain any path information about the distribution.
		/// </summary>
		public string DistributionName
		{
			get
			{
				// Every occurrence of the extension is removed, not only a trailing one, so
				// "a.lvdist.lvdist" gives "a".
				return Name.Last.Replace(FileExtension, string.Empty);
			}
		}

		/// <summary>
		/// Gets/Sets the output directory for the distribution.
		/// </summary>
		/// <value>
		/// The output directory for the distribution.
		/// </value>
		public string OutputDirectory
		{
			// An empty stored value means "use the default", so the getter never returns the empty
			// string while the project has a builds directory.
			get { return string.IsNullOrEmpty(OutputDirectoryCore) ? GetDefaultOutputDirectory() : OutputDirectoryCore; }
			set { OutputDirectoryCore = value; }
		}

		/// <summary>
		/// OutputDirectory property name
		/// </summary>
		public const string OutputDirectoryPropertyName = "OutputDirectory";

		private string _outputDirectory = string.Empty;

		private string OutputDirectoryCore
		{
			get { return _outputDirectory; }
			set
			{
				// Null is rejected here; empty is allowed and means the default output directory.
				if (value == null)
					throw new ArgumentNullException("value");
				string oldValue = _outputDirectory;
				// Filtering happens before the default comparison, so a value that differs from
				// the default only by invalid characters or surrounding whitespace is also stored
				// as empty.
				string newValue = FilterOutInvalidPaths(value);
				// A path equal to the default is stored as empty, so it keeps following the
				// project builds directory and the distribution name if either changes later. The
				// comparison goes through LongPath.Compare, not plain string equality.
				newValue = LongPath.Compare(newValue, GetDefaultOutputDirectory()) == 0 ? string.Empty : newValue;
				if (oldValue != newValue)
				{
					_outputDirectory = newValue;
					// The undo action writes the field directly. This skips the filtering and the
					// default check, which is fine because both old and new values were already
					// normalised when they were stored.
					TransactionRecruiter.EnlistPropertyItem(this, OutputDirectoryPropertyName, oldValue, _outputDirectory, (str, _) => _outputDirectory = str);
				}
			}
		}

		/// <summary>
		/// Bind OutputDirectory to a PropertySymbol
		/// </summary>
		public static readonly PropertySymbol OutputDirectoryPropertySymbol =
			ExposeStaticProperty<DistributionDefinition>(OutputDirectoryPropertyName,
			obj => obj.OutputDirectoryCore,
			(obj, value) =>
			{
				obj.OutputDirectoryCore = (string)value;
			},
			PropertySerializers.StringSerializer,
			string.Empty);

		internal string GetDefaultOutputDirectory()
		{
			// When the definition is not rooted, or the project has no builds directory, the
			// default is empty. Only then can the public getter return an empty string.
			string projectBuildsDirectory = Rooted ? ReferencingEnvoy.Project.GetProjectBuildsDirectory() : string.Empty;
			return string.IsNullOrEmpty(projectBuildsDirectory) ? string.Empty : LongPath.Combine(projectBuildsDirectory, DistributionName);
		}

		/// <summary>
		/// The path must not be null; the first call on it would throw.
		/// </summary>
		internal static string FilterOutInvalidPaths(string path)
		{
			char[] invalidPathChars = LongPath.GetInvalidPathChars();
			if (path.IndexOfAny(invalidPathChars) >= 0)
			{
				// remove invalid path characters
				path = new string(path.Where(c => !invalidPathChars.Contains(c)).ToArray());
			}
			// Leading colons are removed one at a time before trimming. For example, "::out"
			// becomes "out". A colon after leading whitespace is kept, because the trim happens
			// afterwards.
			while (path.Any() && path.First() == ':')
				path = path.Substring(1);
			// path cannot have any whitespace in the beginning or end
			path = path.Trim();
			return path;
		}

		private static readonly Version _defaultVersion = new Version(1, 0, 0, 0);
		private Version _version = new Version(1, 0, 0, 0);

		/// <summary>
		/// Gets/Sets the version for this distribution
		/// </summary>
		/// <value>
		/// The version for this distribution.
		/// </value>
		public Version Version
		{
			get { return _version; }
			set
			{
				var oldValue = _version;
				// Versions that are Equal cause no transaction, so setting the current value again
				// never triggers the auto increment path.
				if (!value.Equals(oldValue))
				{
					_version = value;
					// The assigned value is kept unless auto increment is on and the helper
					// reports -1 for the build number. In that case the version is rebuilt from
					// the helper's major and minor numbers, with zero substituted for any -1 part.
					if (AutoIncrementOnBuild)
					{
						//Build is incremented by default
						var buildNumber = PackageBuildHelpers.GetLabViewBuildVersion(this);
						if (buildNumber == -1)
						{
							buildNumber = 0;
							var revisionNumber = PackageBuildHelpers.GetLabViewRevisionVersion(this);
							if (revisionNumber == -1)
								revisionNumber = 0;
							var newVersion = new Version(PackageBuildHelpers.GetLabViewMajorVersion(this),
								PackageBuildHelpers.GetLabViewMinorVersion(this),
								revisionNumber, 
								buildNumber);
							_version = newVersion;
						}
					}
					// One undo item covers both the assignment and the rebuild, going from the
					// value before the set to the final _version.
					TransactionRecruiter.EnlistPropertyItem(this, VersionPropertyName, oldValue, _version, (b, _) => _version = b);
				}
			}
		}

		/// <summary>
		/// Version property name
		/// </summary>
		public const string VersionPropertyName = "Version";

		/// <summary>
		/// Bind Version to a PropertySymbol
		/// </summary>
		public static readonly PropertySymbol VersionPropertySymbol =
			ExposeStaticProperty<DistributionDefinition>(VersionPropertyName,
			(obj) => obj.Version,
			(obj, value) =>
			{
				obj.Version = (Version)value;
			},
			PropertySerializers.VersionSerializer,
			_defaultVersion);

		private bool _autoIncrementOnBuild = true;

        /// <summary>
		/// Gets/Sets whether to auto increment Build for this distribution
		/// </summary>
		/// <value>
		/// The AutoIncrementOnBuild for this distribution.
		/// </value>
		public bool AutoIncrementOnBuild
		{
			get { return _autoIncrementOnBuild; }
			set
			{
				var oldValue = _autoIncrementOnBuild;
				if (!value.Equals(oldValue))
				{
					_autoIncrementOnBuild = value;
			        TransactionRecruiter.EnlistPropertyItem(this, AutoIncrementOnBuildPropertyName, oldValue, _autoIncrementOnBuild, (b, _) => _autoIncrementOnBuild = b);
				}
			}
		}

		/// <summary>
		/// AutoIncrementOnBuildPropertyName property name
		/// </summary>
		public const string AutoIncrementOnBuildPropertyName = "AutoIncrementOnBuild";

		/// <summary>
		/// Bind AutoIncrementOnBuild to a PropertySymbol
		/// </summary>
		public static readonly PropertySymbol AutoIncrementOnBuildPropertySymbol =
			ExposeStaticProperty<DistributionDefinition>(AutoIncrementOnBuildPropertyName,
			(obj) => obj.AutoIncrementOnBuild,
			(obj, value) =>
			{
				obj.AutoIncrementOnBuild = (bool)value;
			},
			PropertySerializers.BooleanSerializer,
			true);

		DistributionContentType _contentType;

		/// <summary>
		/// Contains the current content type for this distribution
		/// </summary>
		public DistributionContentType ContentType
		{
			get { return _contentType; }
			set
			{
				var oldValue = _contentType;
				if (!value.Equals(oldValue))
				{
					_contentType = value;
					TransactionRecruiter.EnlistPropertyItem(this, ContentTypePropertyName, oldValue, _contentType,
						(b, _) => _contentType = b);
				}
			}
		}

		/// <summary>
		/// TargetPropertyName property name
		/// </summary>
		public const string ContentTypePropertyName = "ContentType";

		/// <summary>
		/// Bind ContentType to a PropertySymbol
		/// </summary>
		public static readonly PropertySymbol TargetPropertySymbol =
			ExposeStaticProperty<DistributionDefinition>(ContentTypePropertyName,
			(obj) => obj.ContentType,
			(obj, value) =>
			{
				obj.ContentType = (DistributionContentType)value;
			},
			PropertySerializers.CreateEnumSerializer<DistributionContentType>(),
			DistributionContentType.Source);

		private string _company = string.Empty;

		/// <summary>
		/// Gets/Sets the company for this distribution
		/// </summary>
		/// <value>
		/// The company for this distribution.
		/// </value>
		public string Company
		{
			get { return _company; }
			set
			{
				var oldValue = _company;
				// The value is trimmed before comparison. Assigning "Acme " over "Acme" records
				// nothing, a whitespace-only value becomes empty, and null throws.
				var sVal = value.Trim();

				if (!sVal.Equals(oldValue))
				{
					_company = sVal;
					TransactionRecruiter.EnlistPropertyItem(this, CompanyPropertyName, oldValue, _company, (b, _) => _company = b);
				}
			}
		}

		/// <summary>
		/// Company property name
		/// </summary>
		public const string CompanyPropertyName = "Company";

		/// <summary>
		/// Bind Company to a PropertySymbol
		/// </summary>
		public static readonly PropertySymbol CompanyPropertySymbol =
			ExposeStaticProperty<DistributionDefinition>(CompanyPropertyName,
			(obj) => obj.Company,
			(obj, value) =>
			{
				obj.Company = (string)value;
			},
			PropertySerializers.StringSerializer,
			string.Empty);

		private string _product = string.Empty;

		/// <summary>
		/// Product this distribution contains
		/// </summary>
		public string Product
		{
			get { return _product; }
			set
			{
				var oldValue = _product;
				// Trimmed before comparison, the same as Company. Null throws and whitespace-only
				// becomes empty.
				var sVal = value.Trim();

				if (!sVal.Equals(oldValue))
				{
					_product = sVal;
					TransactionRecruiter.EnlistPropertyItem(this, ProductPropertyName, oldValue, _product, (b, _) => _product = b);
				}
			}
		}

		/// <summary>
		/// Product property name
		/// </summary>
		public const string ProductPropertyName = "Product";

		/// <summary>
		/// Bind Product to a PropertySymbol
		/// </summary>
		public static readonly PropertySymbol ProductPropertySymbol =
			ExposeStaticProperty<DistributionDefinition>(ProductPropertyName,
			(obj) => obj.Product,
			(obj, value) =>
			{
				obj.Product = (string)value;
			},
			PropertySerializers.StringSerializer,
			string.Empty);

		/// <summary>
		/// Gets the output of this distribution.
		/// </summary>
		public DistributionOutput DistributionOutput
		{
			// This throws if no DistributionOutput component exists. Init adds one only for newly
			// created definitions, so parsed ones rely on the XML containing it.
			get { return Components.OfType<DistributionOutput>().First(); }
		}

		private string _description = string.Empty;

		/// <summary>
		/// Gets/Sets a short description of the distribution.
		/// </summary>
		/// <value>
		/// The short description.
		/// </value>
		public string Description
		{
			get { return _description; }
			set
			{
				var oldValue = _description;
				// Unlike Company and Product, the description is stored untrimmed, and null throws
				// on the Equals call.
				if (!value.Equals(oldValue))
				{
					_description = value;
					TransactionRecruiter.EnlistPropertyItem(this, DescriptionPropertyName, oldValue, _description, (b, _) => _description = b);
				}
			}
		}

		/// <summary>
		/// Description property name
		/// </summary>
		public const string DescriptionPropertyName = "ShortDescription";

		/// <summary>
		/// Bind Description to a PropertySymbol
		/// </summary>
		public static readonly PropertySymbol DescriptionPropertySymbol =
			ExposeStaticProperty<DistributionDefinition>(DescriptionPropertyName,
			(obj) => obj.Description,
			(obj, value) =>
			{
				obj.Description = (string)value;
			},
			PropertySerializers.StringSerializer,
			string.Empty);

		DistributionBuildProductTarget _targetedProduct = DistributionBuildProductTarget.Shared;

		internal const string TargetedProductPropertyName = "TargetedProduct";

		internal DistributionBuildProductTarget TargetedProduct
		{
			get
			{
				return _targetedProduct;
			}
			set
			{
				var oldValue = _targetedProduct;
				if (!value.Equals(oldValue))
				{
					_targetedProduct = value;
					TransactionRecruiter.EnlistPropertyItem(this, TargetedProductPropertyName, oldValue, _targetedProduct, (b, _) => _targetedProduct = b);
				}
			}
		}

		internal static readonly PropertySymbol TargetedProductPropertySymbol =
			ExposeStaticProperty<DistributionDefinition>(
				TargetedProductPropertyName,
				obj => obj.TargetedProduct,
				(obj, value) => obj.TargetedProduct = (DistributionBuildProductTarget)value,
				PropertySerializers.CreateEnumSerializer<DistributionBuildProductTarget>(),
				DistributionBuildProductTarget.Shared);

		internal DistributionBuildProductTarget CurrentTargetedProductOrShared
		{
			get
			{
				// Shared is returned as stored. Any other stored value is ignored in favour of the
				// product matching the current code readiness level.
				return TargetedProduct != DistributionBuildProductTarget.Shared ? GetCurrentTargetedProduct() : TargetedProduct;
			}
		}

		internal static DistributionBuildProductTarget GetCurrentTargetedProduct()
		{
			// Release maps to LabVIEW and Beta to LabVIEWTechPreview; every other readiness level
			// falls through to LabVIEWPdp.
			if (NationalInstruments.Core.CodeReadinessSupport.ReadinessLevel == NationalInstruments.Core.CodeReadiness.Release)
				return DistributionBuildProductTarget.LabVIEW;
			else if (NationalInstruments.Core.CodeReadinessSupport.ReadinessLevel == NationalInstruments.Core.CodeReadiness.Beta)
				return DistributionBuildProductTarget.LabVIEWTechPreview;
			else
				return DistributionBuildProductTarget.LabVIEWPdp;
		}

		private DistributionBuildTarget _buildTarget;

		/// <summary>
		/// Gets the NIAddon file name. This is determined by the company, product, distribution name, content type, and version.
		/// </summary>
		/// <value>
		/// The NIAddon file name.
		/// </value>
		public String AddonFileName
		{
			get
			{
				return String.Join("-", new object[] {Company, Product, DistributionName, PackageBuildHelpers.GetDistributionContentTypeString(ContentType), Version})
					.ToLowerInvariant() + ".niaddon";
			}
		}

		/// <summary>
		/// Gets the dependencies of this distribution.
		/// </summary>
		/// <value>
		/// The dependencies.
		/// </value>
		public IEnumerable<DistributionDependencyContent> Dependencies
		{
			get { return Components.OfType<DistributionDependencyContent>(); }
		}

		/// <summary>
		/// Gets the dependencies of this distribution that don't get automatically created.
		/// </summary>
		/// <value>
		/// The dependencies.
		/// </value>
		public IEnumerable<DistributionDependencyContent> ExplicitDependencies
		{
			get { return Dependencies.Where(x => !IsImplicitDependency(x)); }
		}

		/// <summary>
		/// Determines whether the dependency is one that gets automatically created.
		/// </summary>
		/// <param name="dependency">The dependency to check</param>
		/// <returns>True if the dependency is implicit</returns>
		public static bool IsImplicitDependency(DistributionDependencyContent dependency)
		{
			// A dependency is implicit by name alone, whatever its version or requirement
			// settings.
			return dependency.Name == NiCertificatesPackageName;
		}

		/// <summary>
		/// Gets the member items of this definition which are not dependencies.
		/// </summary>
		/// <value>
		/// The member items.
		/// </value>
		public IEnumerable<IDistributionMemberContent> MemberItems
		{
			get { return Components.OfType<IDistributionMemberContent>(); }
		}

		/// <summary>
		/// Initialize model instance
		/// </summary>
		/// <param name="info">Information about how to create the element</param>
		protected override void Init(IElementCreateInfo info)
		{
			// Defaults are applied only to newly created definitions. Parsed ones take their
			// content type, output and build target from XML, so _buildTarget stays null here and
			// FindBuildTarget fills it lazily.
			if (!info.ForParse)
			{
				// New definitions start as Binary, even though the serialized default for
				// ContentType is Source.
				_contentType = DistributionContentType.Binary;
				if (!Components.OfType<DistributionOutput>().Any())
				{
					var childCreateInfo = new ElementCreateInfo(info.Host, this);
					// The output type info service is passed on to the child only when the host
					// offers one; otherwise the output is created without it.
					var outputTypeInfoService = info.QueryService<IDistributionOutputTypeInfo>().FirstOrDefault();
					if (outputTypeInfoService != null)
					{
						childCreateInfo.AttachService(outputTypeInfoService);
					}
					var defaultOutput = DistributionOutput.CreateDistributionOutput(childCreateInfo);
					AddComponent(defaultOutput);
				}
				if (!Components.OfType<DistributionBuildTarget>().Any())
				{
					var newBuildTarget = DistributionBuildTarget.CreateDistributionBuildTarget(ElementCreateInfo.ForNew);
					AddComponent(newBuildTarget);
					_buildTarget = newBuildTarget;
				}
				// This re-reads the first build target, so _buildTarget is set whether the target
				// was just added or already existed.
				_buildTarget = Components.OfType<DistributionBuildTarget>().First();
			}
			base.Init(info);
		}

		/// <summary>
		/// Create batch rules to be run after a transaction in the current context.
		/// </summary>
		/// <param name="rules">The rules to be run.</param>
		protected override void CreateBatchRules(ICollection<ModelBatchRule> rules)
		{
			base.CreateBatchRules(rules);
			rules.Add(new MembersAddedBatchRule(this));
		}

		/// <summary>
		/// This DistributionDefinition's build target.
		/// </summary>
		public QualifiedName BuildTarget
		{
			get { return FindBuildTarget().Target; }
			set
			{
				SetBuildTarget(value);
			}
		}

		internal Envoy BuildTargetEnvoy
		{
			// AutoResolveModes.None means this only returns an already known envoy, or null when
			// nothing resolves.
			get { return ReferencingEnvoy.Project.Resolve(BuildTarget, new ResolveOptions(AutoResolveModes.None)).FirstOrDefault(); }
		}

		private void SetBuildTarget(QualifiedName newBuildTarget)
		{
			var oldBuildTarget = SetBuildTargetCore(newBuildTarget);

			// Setting the target explicitly notifies every member item, component or not, after
			// the stored target has changed.
			ChangeDistributionBuildTargetForMembers(oldBuildTarget, newBuildTarget);
		}

		private QualifiedName SetBuildTargetCore(QualifiedName newBuildTarget)
		{
			var buildTarget = FindBuildTarget();
			var oldBuildTarget = buildTarget.Target;
			buildTarget.Target = newBuildTarget;
			return oldBuildTarget;
		}

		private void RenameBuildTarget(QualifiedName newBuildTarget)
		{
			var oldBuildTarget = SetBuildTargetCore(newBuildTarget);

			// On a rename, only component members without a selected dependency target are
			// notified; resolved members and non-component members are left untouched.
			ChangeDistributionBuildTargetForUnresolvedComponentMembersOnly(oldBuildTarget, newBuildTarget);
		}

		private DistributionBuildTarget FindBuildTarget()
		{
			// First throws when no build target component exists.
			if (_buildTarget == null)
				_buildTarget = Components.OfType<DistributionBuildTarget>().First();

			return _buildTarget;
		}

		private void ChangeDistributionBuildTargetForMembers(QualifiedName oldBuildTarget, QualifiedName newBuildTarget)
		{
			foreach (var item in MemberItems)
				item.OnBuildTargetChanged(oldBuildTarget, newBuildTarget);
		}

		private void ChangeDistributionBuildTargetForUnresolvedComponentMembersOnly(QualifiedName oldBuildTarget, QualifiedName newBuildTarget)
		{
			foreach (var item in ComponentMemberItems.Where(member => member.GetSelectedDependencyTarget() == null))
				item.OnBuildTargetChanged(oldBuildTarget, newBuildTarget);
		}

		internal static QualifiedName RetargetAbsoluteQualifiedName(QualifiedName newTarget, QualifiedName name)
		{
			// The first two identifiers are replaced by the new target's identifiers. For example,
			// [A, B, C, D] retargeted to [X, Y] gives [X, Y, C, D].
			var identifiers = name.RemoveIdentifiers(0, 2).Identifiers.ToList();
			identifiers.InsertRange(0, newTarget.Identifiers);
			return new QualifiedName(identifiers);
		}


		/// <summary>
		/// Member items of the definition which are component dependencies.
		/// </summary>
		public IEnumerable<IDistributionMemberContent> ComponentMemberItems
		{
			get { return MemberItems.Where(DistributionMemberContentExtensions.IsComponentMember); }
		}

		/// <summary>
		/// Member items of the definition which are not component member dependencies.
		/// </summary>
		public IEnumerable<IDistributionMemberContent> OtherFileMemberItems
		{
			get { return MemberItems.OfType<DistributionMemberDependencySource>().Where(m => !m.IsComponentMember()); }
		}

		/// <summary>
		/// Specifies if the contents of the intermediary build output directory should be retained.
		/// </summary>
		public Boolean RetainIntermediaryOutputDirectory { get; set; }

		/// <summary>
		/// Determine if the specified build target was resolved
		/// </summary>
		public bool BuildTargetResolved
		{
			get { return FindBuildTarget().SelectedQualifiedTarget != null; }
		}

		/// <summary>
		/// Add item to the distribution that isn't from an extended member.
		/// </summary>
		/// <param name="qualifiedName">Name of the item</param>
		/// <param name="contentTypeId">content type id of the item</param>
		/// <returns>the added item</returns>
		public DistributionMemberDependencySource AddItemToDistribution(QualifiedName qualifiedName, string contentTypeId)
		{
			qualifiedName = UpdateBuildTargetOrRetargetQualifiedNameIfNecessary(qualifiedName, contentTypeId);
			var existingMember = FindMatchingMember(qualifiedName);
			if (existingMember != null)
			{
				// Validate that the member we found through matching first segment doesn't have different content type
				// This can happen since the first segment denotes the build target configuration, not the content type.
				if (existingMember.MemberContentTypeId != contentTypeId)
					throw new InvalidOperationException(
						FormattableString.Invariant($"Attempting to add distribution member with name {qualifiedName} when one already exists with this name but of a different contentType. Existing member content type: {existingMember.GetMemberContentType()}, new content type {contentTypeId}."));
				return existingMember;
			}
			var member = DistributionMemberDependencySource.Create(contentTypeId, qualifiedName,
				new ElementCreateInfo(Host, this));
			AddItemToDistribution(member);
			return member;
		}

		internal DistributionMemberDependencySource FindMatchingMember(QualifiedName qualifiedName)
		{
			return Components.OfType<DistributionMemberDependencySource>().FirstOrDefault(
				memberDep => memberDep.Target.RemoveIdentifiers(0, 2) == qualifiedName.RemoveIdentifiers(0, 2));
		}

		/// <summary>
		/// Add new member item to the distribution.
		/// </summary>
		/// <param name="member">The member item</param>
		public void AddItemToDistribution(IDistributionMemberContent member)
		{
			AddComponent(member);
		}

		/// <summary>
		/// Remove a member item from the distribution.
		/// </summary>
		/// <param name="member">The member item</param>
		public void RemoveItemFromDistribution(DistributionMemberDependencySource member)
		{
			RemoveComponent(member);
		}

        /// <summary>
        /// Remove a dependency from the distribution.
        /// </summary>
        /// <param name="dependency">The dependency item</param>
        public void RemoveDependency(DistributionDependencyContent dependency)
        {
            RemoveComponent(dependency);
        }

		/// <summary>
		/// A component distribution member is being added so inspect its qualified name to ensure the build target matches.
		/// If there is no content yet, set the build target to the first member, otherwise, retarget the qualified name
		/// to the current build target.
		/// </summary>
		/// <param name="qualifiedName">Name of the item to be added, may be retargeted if this is a component member</param>
		/// <param name="contentTypeId">The content type of the dependency</param>
		/// <returns>Possibly retargeted name</returns>
		private QualifiedName UpdateBuildTargetOrRetargetQualifiedNameIfNecessary(QualifiedName qualifiedName, string contentTypeId)
		{
			// Only the "Component" content type takes part in build target handling; other names
			// pass through unchanged.
			if (contentTypeId != "Component")
				return qualifiedName;

			var oldBuildTarget = BuildTarget;
			if (oldBuildTarget.IsEmpty)
			{
				// The first component added sets the build target from its first two identifiers.
				// The name must therefore have at least two identifiers, or GetRange throws.
				BuildTarget = new QualifiedName(qualifiedName.Identifiers.ToList().GetRange(0, 2));
			}
			else if (oldBuildTarget.EndingSegment.First != qualifiedName.EndingSegment.First)
			{
				qualifiedName = RetargetAbsoluteQualifiedName(BuildTarget, qualifiedName);
			}
			return qualifiedName;
		}

		/// <summary>
		/// Will add a new dependency on the passed package or update an existing dependency with the package information
		/// if it already exists.
		/// Use the overload that returns an out parameter if you need to check the oldPackage (ex if it has changed for undo/redo)
		/// </summary>
		/// <returns>The newly created dependency or null if one wasn't created (it already existed)</returns>
		public DistributionDependencyContent AddOrUpdateDependencyOnPackage(Package package)
		{
			Package oldPackage;
			return AddOrUpdateDependencyOnPackage(package, out oldPackage);
		}

		/// <summary>
		/// Will add a new dependency on the passed package or update an existing dependency with the package information
		/// if it already exists
		/// </summary>
		/// <param name="package">New value to be assigned/updated</param>
		/// <param name="oldPackage">Old value of the dependency that was updated or null if a new dependency was created</param>
		/// <returns>The newly created dependency or null if one wasn't created (it already existed)</returns>
		public DistributionDependencyContent AddOrUpdateDependencyOnPackage(Package package, out Package oldPackage)
		{
			oldPackage = null;

			var existingDependency = FindDependencyOnPackage(package);

			// Dependencies are matched by package name only. An exact match on name, display name,
			// version and maintainer returns null and changes nothing.
			if (existingDependency != null && IsDependencyOnExactPackage(existingDependency, package))
			{
				return null;
			}

			if (existingDependency != null)
			{
				// oldPackage is filled only on this path, so a null oldPackage means either no
				// change or a new dependency.
				oldPackage = existingDependency.GetPackage();
				SetDependencyOnPackage(package, existingDependency);
				return existingDependency;
			}

			return AddDependencyOnPackage(package);
		}

		private DistributionDependencyContent AddDependencyOnPackage(Package package)
		{
			var dependency = DistributionDependencyContent.CreateDistributionDependencySource(ElementCreateInfo.ForNew);
			SetDependencyOnPackage(package, dependency);
			// The version requirement is set only for new dependencies. Updating an existing one
			// keeps its requirement, even if the package version becomes null.
			dependency.VersionRequirement = package.PackageVersion == null ? 
				DistributionDependencyVersionRequirement.AnyVersion : 
				DistributionDependencyVersionRequirement.ExactCompatibleVersion;
			AddComponent(dependency);
			return dependency;
		}

		private static void SetDependencyOnPackage(Package package, DistributionDependencyContent dependency)
		{
			dependency.Name = package.PackageName;
			dependency.DisplayName = package.DisplayName;
			// A null package version is stored as a null version string, and
			// IsDependencyOnExactPackage compares it the same way.
			dependency.Version = package.PackageVersion?.ToString();
			dependency.MaintainerName = package.MaintainerName;
		}

		private static bool IsDependencyOnExactPackage(DistributionDependencyContent dependency, Package package)
		{
			return dependency.Name == package.PackageName &&
				   dependency.DisplayName == package.DisplayName &&
				   dependency.Version == package.PackageVersion?.ToString() &&
				   dependency.MaintainerName == package.MaintainerName;
		}

        /// <summary>
        /// Removes a dependency on the passed <paramref name="package"/>, if one exists.
        /// </summary>
        /// <param name="package">The dependency to remove.</param>
        public void RemoveDependencyOnPackage(Package package)
        {
            var existingDependency = FindDependencyOnPackage(package);

            if (existingDependency == null)
            {
                return;
            }

            RemoveDependency(existingDependency);
        }

		/// <summary>
		/// Adds a dependency on ni-certificates, if the dependency doesn't already exits.
		/// </summary>
		public void AddNiCertificatesDependency()
		{
			var newDependencyContent = AddOrUpdateDependencyOnPackage(NiCertificatesPackage);
			// Null means a dependency that matches exactly was already present. An existing
			// dependency that was updated is returned instead, so it also receives the settings
			// below.
			if (newDependencyContent == null)
				return;
			newDependencyContent.RequirementType = DistributionDependencyRequirementType.Required;
			newDependencyContent.VersionRequirement = DistributionDependencyVersionRequirement.AnyVersion;
		}

		/// <summary>
		/// Will find the dependency on the passed package or return null if it can't be found
		/// </summary>
		/// <param name="package">Package to find a dependency for</param>
		public DistributionDependencyContent FindDependencyOnPackage(Package package)
		{
			return Dependencies.FirstOrDefault(dependency => dependency.Name == package.PackageName);
		}

        /// <summary>
        /// Removes a dependency on ni-certificates, if one exists.
        /// </summary>
        public void RemoveNiCertificatesDependency()
        {
            var existingDependency = FindDependencyOnPackage(NiCertificatesPackage);
            if (existingDependency == null)
            {
                return;
            }

            RemoveDependency(existingDependency);
        }

		private void UpdateContentTypeForComponentMember(Envoy componentEnvoy)
		{
			var configuration = componentEnvoy?.GetActiveComponentConfiguration();
			// A missing envoy or configuration, or a subtype that is not buildable, all give
			// Source.
			ContentType = configuration?.ComponentSubtype is IBuildableComponentSubtype
							  ? DistributionContentType.Binary
							  : DistributionContentType.Source;
		}

		private void UpdateProductForComponentMember(Envoy componentEnvoy)
		{
			// The product is filled only when the feature toggle is on and no product is set yet,
			// so a user-entered value is never overwritten.
			if (NationalInstruments.FeatureToggles.ComponentEditorFeatureToggles.IsDistributionDocumentAutopopulateFeatureEnabled
				&& string.IsNullOrEmpty(this.Product)
				&& componentEnvoy != null)
			{
				// The product becomes the component file name without extension.
				Product = LongPath.GetFileNameWithoutExtension(componentEnvoy.Name.Last);
			}
		}

		private void UpdateOutputTypeForComponentMember(Envoy componentEnvoy)
		{
			var registered = this.DistributionOutput.OutputType.QueryService<IFirstComponentAddedInitializer>().FirstOrDefault();
			registered?.FirstComponentAddedAndResolved(this, componentEnvoy);
		}

		private void UpdateForNewlyAddedComponentMember(Envoy componentEnvoy, IReadOnlyList<DistributionMemberDependencySource> otherMembers)
		{
			// The member is found through the name match that ignores build target identifiers. If
			// no member matches, nothing is updated.
			DistributionMemberDependencySource firstMember = FindMatchingMember(componentEnvoy.MakeAbsoluteQualifiedName());
			if (firstMember != null)
			{
				// Locations are initialised only when this member is the first member item. Later
				// component members do not move existing locations.
				if (IsFirstMember(firstMember))
				{
					SetRootLocation(firstMember, componentEnvoy);
					SetLocationToMatchFirstMemberLocation(firstMember, otherMembers);
				}

				// Content type, product and output type are updated only when early access is
				// active on the host, and only after the location step.
				if (this.Host.IsDistributionEarlyAccessActivated())
				{
					UpdateContentTypeForComponentMember(componentEnvoy);
					UpdateProductForComponentMember(componentEnvoy);
					UpdateOutputTypeForComponentMember(componentEnvoy);
				}
			}
		}

		private bool IsFirstMember(DistributionMemberDependencySource member)
		{
			return MemberItems.FirstOrDefault() == member;
		}

		private static void SetRootLocation(DistributionMemberDependencySource member, Envoy componentEnvoy)
		{
			ComponentType componentType;
			// If the component type cannot be determined, the member keeps its current root
			// location.
			if (componentEnvoy.TryGetComponentTypeUnsafe(out componentType))
			{
				// Application components go to the application root; every other component type
				// goes to LabVIEW user data.
				var rootLocation = componentType == ComponentType.Application ? VelleviaRootLocation.Application : VelleviaRootLocation.LabViewUserData;
				member.RootLocation = rootLocation;
			}
		}

		private static void SetLocationToMatchFirstMemberLocation(IDistributionMemberContent firstMember, IReadOnlyList<DistributionMemberDependencySource> newMembers)
		{
			foreach (var item in newMembers)
			{
				item.RootLocation = firstMember.RootLocation;
				item.RelativeLocation = firstMember.RelativeLocation;
			}
		}

		/// <inheritdoc/>
		public MergeResult Merge(MergeScriptResolver resolver, IEnumerable<Element> toMerge)
		{
			MergeResult mergeResult = new MergeResult { ElementsAdded = new List<Element>() };
			// Only dependency source members are merged; every other element type in toMerge is
			// ignored and left out of the result.
			foreach (var dep in toMerge.OfType<DistributionMemberDependencySource>())
			{
				// A member that is already present, ignoring the build target identifiers, is
				// skipped, so merging the same member twice adds it once.
				if (!Components.OfType<DistributionMemberDependencySource>().Any(
					comp => comp.Target.RemoveIdentifiers(0, 2).Equals(dep.Target.RemoveIdentifiers(0, 2))))
				{
					// The target is retargeted before the member is added, so a merged component
					// can also set the build target when none exists yet.
					dep.Target = UpdateBuildTargetOrRetargetQualifiedNameIfNecessary(dep.Target, dep.MemberContentTypeId);
					AddItemToDistribution(dep);
					mergeResult.ElementsAdded.Add(dep);
				}
			}
			return mergeResult;
		}

		private class DistributionBuildTarget : DependencyContent
		{
			/// <summary>
			/// Bind DistributionBuildTarget to XML element
			/// </summary>
			private const string ElementName = "DistributionBuildTarget";

			/// <summary>
			/// Defines the XML element name.
			/// </summary>
			public override XName XmlElementName
			{
				get { return XName.Get(ElementName, SchemaUri); }
			}

			protected override bool AllowResolveToEnvoyWithoutDependencyTargetExport
			{
				get
				{
					return true;
				}
			}

			[XmlParserFactoryMethod(ElementName, SchemaUri)]
			public static DistributionBuildTarget CreateDistributionBuildTarget(IElementCreateInfo elementCreateInfo)
			{
				var definition = new DistributionBuildTarget();
				definition.Init(elementCreateInfo);
				return definition;
			}

			public override Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
			{
				// Only renames of a rooted build target are handled; resolve and other export
				// changes are ignored here.
				if (Rooted && data.IsForRename)
				{
					this.TransactUpdateFromDependency(envoy, data, "Update Build Target", true, () =>
					{
						Action performUpdate = () =>
						{
							var root = (DistributionDefinition)Owner;
							root.RenameBuildTarget(envoy.MakeAbsoluteQualifiedName());
						};
						// The update runs now and is also attached to the transaction as a named
						// post-transaction side effect.
						performUpdate();
						TransactionManager.AttachNamedPostTransactionSideEffect(this, nameof(OnExportsChangedAsync), performUpdate);
					});
				}
				return Task.CompletedTask;
			}
		}

		/// <summary>
		/// Will populate the built-in distribution properties of the DistributionOutput and DistributionBuildTarget if
		/// we are the first time a component member has been added to the DistributionDefinition
		/// </summary>
		private class FirstAddedComponentDistributionMemberExportChangedObserver : IDependencyTargetExportChanged
		{
			private readonly Dependency _observee;
			private readonly IReadOnlyList<DistributionMemberDependencySource> _otherMembers;
			private bool _processedFirstResolve;

			public FirstAddedComponentDistributionMemberExportChangedObserver(Dependency observee, IReadOnlyList<DistributionMemberDependencySource> otherMembers)
			{
				_observee = observee;
				_otherMembers = otherMembers;
			}

			public Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
			{
				// The flag makes the work run once, on the first resolve notification only. Later
				// notifications return immediately, although the observer stays registered.
				if (_processedFirstResolve)
					return NationalInstruments.Core.AsyncHelpers.CompletedTask;

				if (_observee != null && _observee.Element.Rooted)
				{
					// this is the first change after the type of the build target and member being resolved 
					if (data.IsForResolve)
					{
						_processedFirstResolve = true;

						var root = (DistributionDefinition)_observee.Element.Definition;
						root.UpdateForNewlyAddedComponentMember(envoy, _otherMembers);
					}
				}
				return NationalInstruments.Core.AsyncHelpers.CompletedTask;
			}
		}

		/// <summary>
		/// Invokes all distribution membership rules after all dependencies have been resolved.
		/// </summary>
		private class MembersAddedBatchRule : BatchRule
		{
			private readonly DistributionDefinition _definition;

			public MembersAddedBatchRule(DistributionDefinition definition)
			{
				_definition = definition;
			}

			protected override void ExecuteCore(TransactionItemCollection transactions, IRuleExecuteContext context)
			{
				base.ExecuteCore(transactions, context);

				// Only valid insertions of dependency source members in this batch are counted.
				// License and Eula members are excluded, so they never take on another member's
				// location and never trigger initialisation.
				var addedMembers = (from t in transactions.Select(t => t.AsOwnerChange<DistributionMemberDependencySource, DistributionDefinition>()).Where(t => t.IsValidInsertion)
									select t.Component).Where(m => !IsLicenseOrEulaMember(m)).ToList();

				if (!addedMembers.Any())
					return;

				// Except uses reference equality, so any earlier member, component or not,
				// supplies the location for all newly added members.
				var existingNonComponentMember = _definition.MemberItems.Except(addedMembers).FirstOrDefault();
				// When the definition already has members, the newly added members take the location of the first
				// existing member.
				if (existingNonComponentMember != null)
					SetLocationToMatchFirstMemberLocation(existingNonComponentMember, addedMembers);

				//We need at least one newly added component member and no other existing component members to trigger initialization of all member item locations
				if (_definition.ComponentMemberItems.Except(addedMembers).Any())
					return;

				// If we've made it this far, there must not have been any other component members and will want to assign
				// then new component member as the only exisitng component member, so that it will determine resolution
				// and best selection for the other new members (which is why we declare `others` as everything but the component member).
				DistributionMemberDependencySource componentMember = addedMembers.FirstOrDefault(m => m.IsComponentMember());
				// A batch containing no component member keeps only the location copying done
				// above.
				if (componentMember == null)
					return;

				var others = addedMembers.Except(new [] {componentMember}).ToList();
				// If the component member already resolved, the update runs now. Otherwise it is
				// deferred to an observer on the member's first dependency, which fires on the
				// first resolve.
				Envoy resolvedEnvoy = componentMember.SelectedQualifiedTarget;
				if (resolvedEnvoy != null)
				{
					// in this case we know the resolved source and therefore the resulting export type we choose to handle the
					// case where we have a singular item that determines resolution but has not yet been resolved and then we
					// add more distribution members
					_definition.UpdateForNewlyAddedComponentMember(resolvedEnvoy, others);
				}
				else
				{
					// First throws if the member exposes no dependency.
					var firstComponentMemberDependency = (Dependency)componentMember.Dependencies.First(componentMember);
					// otherwise we don't know the resolved source and therefore the resulting export type. We will handle the
					// first case where we only add component members either singularly or in bulk and we don't know what source
					// determines the resolution. We provide a temporary export change observer so we can handle our work after
					// the dependency resolution has occurred on the first member
					firstComponentMemberDependency.RegisterExportChangedObserver(
						new FirstAddedComponentDistributionMemberExportChangedObserver(
							firstComponentMemberDependency, others));
				}
			}

            private static bool IsLicenseOrEulaMember(DistributionMemberDependencySource m)
            {
                return m.MemberContentTypeId == "License" || m.MemberContentTypeId == "Eula";
            }
        }
	}
}
