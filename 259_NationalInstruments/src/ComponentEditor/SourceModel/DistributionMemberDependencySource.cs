/*
 * Represents one dependency target in a distribution, with a relative location, a root location
 * and a member content type. Each setter ignores a value equal to the current one, stores the new
 * value and enlists a transaction item whose callback reassigns the field. Setting the content
 * type can also change the root location through that setter. Instances are built by the parser
 * factory method or by Create, and both call Init after construction. Export changes on the target
 * only raise property-changed notifications, and the three static property symbols expose the
 * properties for persistence with their default values.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Represents a dependency target to be included in a distribution.
    /// </summary>
    [DebuggerDisplay("DistributionMemberDependencySource Target={Target,nq}")]
    public class DistributionMemberDependencySource : DependencyContent, IDistributionMemberContent
    {
        private const string ElementName = "DistributionMemberDependencySource";
        /// <summary>
        /// Static cache shared by every instance, filled on the first read of
        /// SupportedRootLocations and reused after that.
        /// </summary>
        private static IReadOnlyList<VelleviaRootLocation> _supportedRootLocations;
        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, ComponentEditorXmlNamespace.XmlNamespaceName);

        const string RelativeLocationPropertyName = "RelativeLocation";
        /// <summary>
        /// Starts empty, the same as the default given to RelativeLocationPropertySymbol.
        /// </summary>
        string _relativeLocation = string.Empty;
        const string RootLocationPropertyName = "RootLocation";
        VelleviaRootLocation _rootLocation;
        const string MemberContentTypePropertyName = "MemberContentType";
        /// <summary>
        /// Starts as the support-file content type, the same as the default given to
        /// MemberContentTypePropertySymbol.
        /// </summary>
        string _memberContentTypeId = DistributionMemberSupportFileSource.ContentTypeId;

        /// <summary>
        /// Get supported VelleVia root locations.
        /// </summary>
        public static IEnumerable<VelleviaRootLocation> SupportedRootLocations
        {
            get
            {
                // The list holds every VelleviaRootLocation value for which HasAllowedReadiness is
                // true. It is built once, and later reads return the same list.
                if (_supportedRootLocations == null)
                {
                    _supportedRootLocations = EnumerationHelpers.GetAllEnumValues<VelleviaRootLocation>().Where(
                        location => location.HasAllowedReadiness()).ToList();
                }

                return _supportedRootLocations;
            }
        }

        /// <inheritdoc/>
        public bool HasError => SelectedQualifiedTarget == null;

        /// <summary>
        /// Gets or sets the distribution’s relative location.
        /// </summary>
        public string RelativeLocation
        {
            get
            {
                return _relativeLocation;
            }

            set
            {
                var oldValue = _relativeLocation;
                // The check compares against the raw value, before filtering. An assignment that
                // filtering reduces to the current text still enlists an item whose old and new
                // values are equal.
                if (oldValue != value)
                {
                    // The filtered text, not the raw argument, is stored and enlisted as the new
                    // value.
                    _relativeLocation = DistributionDefinition.FilterOutInvalidPaths(value);
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        RelativeLocationPropertyName,
                        oldValue,
                        _relativeLocation,
                        (str, _) => _relativeLocation = str,
                        TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Gets or sets the distribution’s root VelleVia location.
        /// </summary>
        public VelleviaRootLocation RootLocation
        {
            get
            {
                return _rootLocation;
            }

            set
            {
                var oldValue = _rootLocation;
                // Assigning the current root location does nothing and enlists no transaction
                // item.
                if (oldValue != value)
                {
                    _rootLocation = value;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        RootLocationPropertyName,
                        oldValue,
                        value,
                        (str, _) => _rootLocation = str,
                        TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Gets or sets the member content type.
        /// </summary>
        public string MemberContentTypeId
        {
            get
            {
                return _memberContentTypeId;
            }

            set
            {
                var oldValue = _memberContentTypeId;
                if (oldValue != value)
                {
                    // The content type "License" forces the root location to
                    // IxridexLicensesDirectory. Any other type moves the root location off that
                    // directory to AddonsAllUsers, but only if it is there now. For example, going
                    // from "License" to the support-file type while at IxridexLicensesDirectory
                    // yields AddonsAllUsers; any other root location is kept.
                    if (value == "License")
                    {
                        RootLocation = VelleviaRootLocation.IxridexLicensesDirectory;
                    }
                    else
                    {
                        if (RootLocation == VelleviaRootLocation.IxridexLicensesDirectory)
                        {
                            RootLocation = VelleviaRootLocation.AddonsAllUsers;
                        }
                    }

                    // The field is set after any RootLocation change, so that change enlists its
                    // own transaction item before the content-type item is enlisted.
                    _memberContentTypeId = value;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        MemberContentTypePropertyName,
                        oldValue,
                        _memberContentTypeId,
                        (str, _) => _memberContentTypeId = str,
                        TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Constructor for ParserFactoryMethod
        /// </summary>
        protected DistributionMemberDependencySource()
        {
        }

        /// <summary>
        /// ParserFactoryMethod
        /// </summary>
        /// <param name="elementCreateInfo">Create info</param>
        /// <returns>New element</returns>
        [XmlParserFactoryMethod(ElementName, ComponentEditorXmlNamespace.XmlNamespaceName)]
        public static DistributionMemberDependencySource CreateDistributionMemberDependencySource(IElementCreateInfo elementCreateInfo)
        {
            // Init runs on the default-constructed element, and persisted values are applied
            // through the parsing machinery rather than here.
            var source = new DistributionMemberDependencySource();
            source.Init(elementCreateInfo);
            return source;
        }

        /// <summary>
        /// The initializer runs the property setters before Init. The content-type rule therefore
        /// already applies, so passing "License" leaves RootLocation at IxridexLicensesDirectory.
        /// </summary>
        internal static DistributionMemberDependencySource Create(string contentTypeId, QualifiedName targetName, IElementCreateInfo info)
        {
            var element = new DistributionMemberDependencySource()
            {
                MemberContentTypeId = contentTypeId,
                Target = targetName,
            };

            element.Init(info);
            return element;
        }

        /// <inheritdoc/>
        public override System.Threading.Tasks.Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
        {
            // ExportSetChanged notifies both SelectedQualifiedTarget and HasError, and
            // ExportRemoved notifies only HasError. HasError is derived from
            // SelectedQualifiedTarget, so it is refreshed in both cases.
            if (ExportsChangeReason.ExportSetChanged == data.Reason
             || ExportsChangeReason.ExportRemoved == data.Reason)
            {
                if (ExportsChangeReason.ExportSetChanged == data.Reason)
                {
                    TransactionRecruiter.EnlistPropertyChanged(this, nameof(SelectedQualifiedTarget));
                }

                TransactionRecruiter.EnlistPropertyChanged(this, nameof(HasError));
            }
            else if (ExportsChangeReason.ExportAdded == data.Reason)
            {
                // When an export is added, only Target is reported as changed. Any other reason
                // raises nothing.
                TransactionRecruiter.EnlistPropertyChanged(this, nameof(Target));
            }

            // The notifications are only enlisted, so the returned task is already complete.
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc/>
        protected override bool AllowResolveToEnvoyWithoutDependencyTargetExport => true;

        /// <inheritdoc/>
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                // Exactly one compatibility entry is produced: the component editor namespace
                // paired with its parsed DistributionMemberDependencySource version.
                yield return new ParsableNamespaceVersionCompatibility(
                    ComponentEditorXmlNamespace.XmlNamespaceName,
                    VersionExtensions.Parse(ComponentEditorXmlNamespace.DistributionMemberDependencySourceVersion));
            }
        }

        /// <summary>
        /// Indicates that the link’s Build Target changed.
        /// </summary>
        /// <param name="oldBuildTarget">The old build target</param>
        /// <param name="newBuildTarget">The new build target</param>
        public void OnBuildTargetChanged(QualifiedName oldBuildTarget, QualifiedName newBuildTarget)
        {
            // Only component members are retargeted. Otherwise Target is left as it is, whatever
            // the new build target.
            if (this.IsComponentMember())
            {
                Target = DistributionDefinition.RetargetAbsoluteQualifiedName(newBuildTarget, Target);
            }
        }

        #region Property Symbols

        /// <summary>
        /// Access the RelativeLocation property.
        /// </summary>
        public static readonly PropertySymbol RelativeLocationPropertySymbol = ExposeStaticProperty<DistributionMemberDependencySource>(RelativeLocationPropertyName, obj => obj.RelativeLocation, (obj, value) => obj.RelativeLocation = (string)value, PropertySerializers.StringSerializer, string.Empty);

        /// <summary>
        /// Access the RootLocation property.
        /// </summary>
        public static readonly PropertySymbol RootLocationPropertySymbol = ExposeStaticProperty<DistributionMemberDependencySource>(RootLocationPropertyName, obj => obj.RootLocation, (obj, value) => obj.RootLocation = (VelleviaRootLocation)value, PropertySerializers.CreateEnumSerializer<VelleviaRootLocation>(), VelleviaRootLocation.AddonsAllUsers);

        /// <summary>
        /// Access the MemberContentTypeId property.
        /// </summary>
        public static readonly PropertySymbol MemberContentTypePropertySymbol = ExposeStaticProperty<DistributionMemberDependencySource>(MemberContentTypePropertyName, obj => obj.MemberContentTypeId, (obj, value) => obj.MemberContentTypeId = (string)value, PropertySerializers.StringSerializer, DistributionMemberSupportFileSource.ContentTypeId);

        #endregion
    }
}
