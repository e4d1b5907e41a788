using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.ComponentEditor.SourceModel
{
	[DebuggerDisplay("DistributionMemberDependencySource Target={Target,nq}")]
	public class DistributionMemberDependencySource : DependencyContent, IDistributionMemberContent
	{
		private const string ElementName = "DistributionMemberDependencySource";
		private static IReadOnlyList<VelleviaRootLocation> _supportedRootLocations;
		private const string RelativeLocationPropertyName = "RelativeLocation";
		private const string RootLocationPropertyName = "RootLocation";
		private VelleviaRootLocation _rootLocation;
		private string _relativeLocation = string.Empty;
		private const string MemberContentTypePropertyName = "MemberContentType";
		private string _memberContentTypeId = "SupportFile";

		/// <summary>
		/// Gets the xml element name of the <see cref="EditorElement"/>.
		/// </summary>
		public override XName XmlElementName
		{
			get { return XName.Get(ElementName, "http://www.vendor.example/GComponent.xsd"); }
		}

		/// <summary>
		/// Gets a list of the supported root locations for directly distributed dependency sources. 
		/// </summary>
		public static IEnumerable<VelleviaRootLocation> SupportedRootLocations
		{
			get
			{
				// The list is built once on first read and cached for the process; the check is
				// not locked, so concurrent first reads may each build an equal list.
				if (_supportedRootLocations == null)
				{
					// Only root locations that pass HasAllowedReadiness are offered, in enum
					// declaration order.
					_supportedRootLocations = Enum.GetValues(typeof(VelleviaRootLocation))
						.Cast<VelleviaRootLocation>()
						.Where(location => location.HasAllowedReadiness())
						.ToList();
				}

				return _supportedRootLocations;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this distribution member has an error.
		/// </summary>
		public bool HasError
		{
			// A member is in error exactly when no qualified target is selected, so a dangling
			// target shows as an error.
			get { return SelectedQualifiedTarget == null; }
		}

		/// <summary>
		/// Gets or sets the relative location of this content.
		/// </summary>
		public string RelativeLocation
		{
			get { return _relativeLocation; }
			set
			{
				var oldValue = _relativeLocation;
				// Equal values are ignored, so no undo item is recorded for a no-op set.
				if (oldValue != value)
				{
					// The stored value is the filtered one, so reading back may differ from what
					// was assigned; the undo item records the filtered value.
					_relativeLocation = DistributionDefinition.FilterOutInvalidPaths(value);
					// Enlisting with the transaction lets undo restore the old value through the
					// setter delegate, bypassing filtering.
					TransactionRecruiter.EnlistPropertyItem(this, RelativeLocationPropertyName, oldValue, _relativeLocation, (str, _) => _relativeLocation = str, TransactionHints.Semantic);
				}
			}
		}

		/// <summary>
		/// Gets or sets the root location of this content.
		/// </summary>
		public VelleviaRootLocation RootLocation
		{
			get { return _rootLocation; }
			set
			{
				var oldValue = _rootLocation;
				if (oldValue != value)
				{
					// The field is set before enlisting so the transaction sees the new value as
					// current.
					_rootLocation = value;
					TransactionRecruiter.EnlistPropertyItem(this, RootLocationPropertyName, oldValue, value, (str, _) => _rootLocation = str, TransactionHints.Semantic);
				}
			}
		}

		/// <summary>
		/// Gets or sets the member content type id for this content.
		/// </summary>
		public string MemberContentTypeId
		{
			get { return _memberContentTypeId; }
			set
			{
				var oldValue = _memberContentTypeId;
				if (oldValue != value)
				{
					// Automatically adjust the root location when the member content type is set to licenses
					if (value == "License")
					{
						// Setting a license type forces the licenses root, and that change is
						// enlisted as its own undo item before the type change.
						RootLocation = VelleviaRootLocation.IxridexLicensesDirectory;
					}
					// Automatically adjust the root location when the member content type is set from licenses to something else
					else if (RootLocation == VelleviaRootLocation.IxridexLicensesDirectory)
					{
						// Leaving the license type while still in the licenses root moves the
						// member back to the all-users add-ons root, matching the property
						// default.
						RootLocation = VelleviaRootLocation.AddonsAllUsers;
					}

					// The root location is adjusted first, so observers of the type change already
					// see a consistent root.
					_memberContentTypeId = value;
					TransactionRecruiter.EnlistPropertyItem(this, MemberContentTypePropertyName, oldValue, _memberContentTypeId, (str, _) => _memberContentTypeId = str, TransactionHints.Semantic);
				}
			}
		}

		/// <summary>
		/// Creates a new instance of the DistributionMemberDependencySource.
		/// </summary>
		[XmlParserFactoryMethod(ElementName, "http://www.vendor.example/GComponent.xsd")]
		public static DistributionMemberDependencySource CreateDistributionMemberDependencySource(IElementCreateInfo elementCreateInfo)
		{
			var element = new DistributionMemberDependencySource();
			// Init must run before the element is used, since the parser calls this factory for
			// each matching XML element.
			element.Init(elementCreateInfo);
			return element;
		}

		/// <inheritdoc />
		public override Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
		{
			// We should notify the OOB view of changes to this element's HasError property when it is added
			// or deleted.
			if (data.Reason == ExportsChangeReason.ExportAdded ||
				data.Reason == ExportsChangeReason.ExportDeleted)
			{
				// HasError depends on whether the target export exists, so adds and deletes of
				// exports can change it.
				TransactionRecruiter.EnlistPropertyChanged(this, "HasError");
			}

			// We should also notify the performer view if its target has been customized. This allows it to
			// show a warning that the change was lost.
			else if (data.Reason == ExportsChangeReason.TargetCustomized)
			{
				// Raising a change on Target lets the view warn that a customization was lost.
				TransactionRecruiter.EnlistPropertyChanged(this, nameof(Target));
			}

			return AsyncHelpers.CompletedTask;
		}

		/// <inheritdoc />
		protected override bool AllowResolveToEnvoyWithoutDependencyTargetExport
		{
			// Lets the dependency resolve to an envoy even when the target has no
			// dependency-target export.
			get { return true; }
		}
		
		/// <summary>
		/// Gets an enumeration of XML Namespaces that will be stored in the project, and the version at which each was added.
		/// </summary>
		public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
		{
			get
			{
				// V5.1.0d0 is the version that corresponds to the initial publish.
				yield return new ParsableNamespaceVersionCompatibility("http://www.vendor.example/GComponent.xsd", VersionExtensions.Parse("5.1.0d0"));
			}
		}

		/// <summary>
		/// Called when the dependency target changes.
		/// </summary>
		/// <param name="oldBuildTarget">Old build target</param>
		/// <param name="newBuildTarget">New build target</param>
		public void OnBuildTargetChanged(QualifiedName oldBuildTarget, QualifiedName newBuildTarget)
		{
			// Only members of a component follow the build target; other members keep their target
			// unchanged.
			if (this.IsComponentMember())
			{
				// The old build target is not used; the current target is rebased onto the new
				// one.
				Target = DistributionDefinition.RetargetAbsoluteQualifiedName(newBuildTarget, Target);
			}
		}

		/// <summary>
		/// Exposes the RelativeLocation property as a PropertySymbol suitable for use in visual components.
		/// </summary>
		public static readonly PropertySymbol RelativeLocationPropertySymbol = ExposeStaticProperty<DistributionMemberDependencySource>(
			RelativeLocationPropertyName,
			obj => obj.RelativeLocation,
			(obj, value) => obj.RelativeLocation = (string)value,
			PropertySerializers.StringSerializer,
			String.Empty);

		/// <summary>
		/// Exposes the RootLocation property as a PropertySymbol suitable for use in visual components.
		/// </summary>
		public static readonly PropertySymbol RootLocationPropertySymbol = ExposeStaticProperty<DistributionMemberDependencySource>(
			RootLocationPropertyName,
			obj => obj.RootLocation,
			(obj, value) => obj.RootLocation = (VelleviaRootLocation)value,
			PropertySerializers.CreateEnumSerializer<VelleviaRootLocation>(),
			VelleviaRootLocation.AddonsAllUsers);

		/// <summary>
		/// Exposes the MemberContentTypeId property as a PropertySymbol suitable for use in visual components.
		/// </summary>
		public static readonly PropertySymbol MemberContentTypePropertySymbol = ExposeStaticProperty<DistributionMemberDependencySource>(
			MemberContentTypePropertyName,
			obj => obj.MemberContentTypeId,
			(obj, value) => obj.MemberContentTypeId = (string)value,
			PropertySerializers.StringSerializer,
			"SupportFile");
	}
}
