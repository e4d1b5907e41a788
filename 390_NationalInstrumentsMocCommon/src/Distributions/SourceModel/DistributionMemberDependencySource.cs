/*
 * Models a distribution member that depends on a target and carries an install location (root plus
 * relative path), a member content type id, and error and warning status messages. Setters first
 * compare against the current value and then enlist with TransactionRecruiter. Location and
 * content type edits are enlisted with old and new values and a restore setter, while status
 * messages only raise change notifications. Instances come from the two Create overloads or the
 * XML parser factory, and all of them go through Initialize. QueryService answers the install
 * location provider request only when the content type metadata reports an installable location.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PackageManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
    /// <summary>
    /// DistributionMemberDependencySource is a kind of <see cref="DistributionMemberContent"/> that represents a dependency in a
    /// <see cref="DistributionMemberOutput"/> to a specific target file.
    /// </summary>
    [DebuggerDisplay("DistributionMemberDependencySource Target={Target,nq}")]
    public class DistributionMemberDependencySource : DependencyContent, IDistributionMemberContent
    {
        #region Fields

        /// <summary>
        /// Used together with DistributionNamespace in both XmlElementName and the parser factory
        /// attribute, so saved elements parse back into this type only while the two stay matched.
        /// </summary>
        private const string ElementName = "DistributionMemberDependencySource";

        /// <summary>
        /// Also used as the namespace in ParsableNamespaceVersionCompatibility.
        /// </summary>
        private const string DistributionNamespace = "http://www.ni.com/GComponent.xsd";

        /// <summary>
        /// Static cache shared by all instances; it is filled on the first read of
        /// SupportedRootLocations and reused afterwards.
        /// </summary>
        private static IReadOnlyList<VelleviaRootLocation> _supportedRootLocations;

        /// <summary>
        /// A null or empty message means no error, as HasError tests with IsNullOrEmpty; the same
        /// holds for the warning field below.
        /// </summary>
        private string _errorStatusMessage;
        private string _warningStatusMessage;

        #endregion

        /// <summary>
        /// Gets the the supported <see cref="VelleviaRootLocation"/>.
        /// </summary>
        public static IEnumerable<VelleviaRootLocation> SupportedRootLocations
        {
            get
            {
                if (_supportedRootLocations == null)
                {
                    // Enumerates every value of the enum once and keeps those for which
                    // HasAllowedReadiness returns true, keeping the enum's declared order.
                    _supportedRootLocations = Enum.GetValues(typeof(VelleviaRootLocation))
                                                  .Cast<VelleviaRootLocation>()
                                                  .Where(location => location.HasAllowedReadiness())
                                                  .ToList();
                }
                return _supportedRootLocations;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the source has an error.
        /// </summary>
        public bool HasError => !string.IsNullOrEmpty(ErrorStatusMessage);

        /// <summary>
        /// Gets the error status message.
        /// </summary>
        public string ErrorStatusMessage
        {
            get
            {
                return _errorStatusMessage;
            }
            set
            {
                // Assigning the current value returns early, so no change notification is raised.
                if (_errorStatusMessage == value)
                {
                    return;
                }

                _errorStatusMessage = value;
                TransactionRecruiter.EnlistPropertyChanged(this, nameof(ErrorStatusMessage));
                // HasError is derived from the message, so its change is enlisted as well. Setting
                // the message from null to empty raises both notifications even though HasError
                // stays false.
                TransactionRecruiter.EnlistPropertyChanged(this, nameof(HasError));
            }
        }

        /// <summary>
        /// Gets a value indicating whether the source has a warning.
        /// </summary>
        public bool HasWarning => !string.IsNullOrEmpty(WarningStatusMessage);

        /// <summary>
        /// Gets the warning status message.
        /// </summary>
        public string WarningStatusMessage
        {
            get
            {
                return _warningStatusMessage;
            }
            set
            {
                // Same pattern as ErrorStatusMessage: only a change notification is enlisted, with
                // no old value or restore callback, unlike the location setters.
                if (_warningStatusMessage != value)
                {
                    _warningStatusMessage = value;
                    TransactionRecruiter.EnlistPropertyChanged(this, nameof(WarningStatusMessage));
                    TransactionRecruiter.EnlistPropertyChanged(this, nameof(HasWarning));
                }
            }
        }

        /// <summary>
        /// Starts as an empty string, matching the default given to the RelativeLocation property
        /// symbol.
        /// </summary>
        private string _relativeLocation = string.Empty;
        /// <summary>
        /// Gets and sets the relative location of the segment.
        /// </summary>
        public string RelativeLocation
        {
            get { return _relativeLocation; }
            set
            {
                string currentLocation = _relativeLocation;
                // The comparison uses the raw incoming value, while the field stores its filtered
                // form.
                if (currentLocation != value)
                {
                    _relativeLocation = DistributionDefinition.FilterOutInvalidPaths(value);
                    // The transaction receives the old value, the filtered new value and a setter
                    // that writes straight to the field. Restoring through it skips both the
                    // filter and the equality check.
                    TransactionRecruiter.EnlistPropertyItem(this,
                                                            RelativeLocationPropertyName,
                                                            currentLocation,
                                                            _relativeLocation,
                                                            (str, _) => _relativeLocation = str,
                                                            TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Gets and sets the root location of the segment.
        /// </summary>
        public VelleviaRootLocation RootLocation
        {

            get { return _rootLocation; }
            set
            {
                var currentRootLocation = _rootLocation;
                if (currentRootLocation != value)
                {
                    // The field is written before enlisting, and the restore lambda assigns the
                    // field directly, so restoring does not enlist again.
                    _rootLocation = value;
                    TransactionRecruiter.EnlistPropertyItem(this,
                                                            RootLocationPropertyName,
                                                            currentRootLocation,
                                                            value,
                                                            (str, _) => _rootLocation = str,
                                                            TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Gets and sets the Id of the <see cref="DistributionMemberContentType"/> for this content
        /// </summary>
        public string MemberContentTypeId
        {
            // Null until set; null is also the property symbol default through
            // DefaultMemberContentTypeId.
            get { return _memberContentTypeId; }
            set
            {
                string currentMemberContentTypeId = _memberContentTypeId;
                if (currentMemberContentTypeId != value)
                {
                    _memberContentTypeId = value;
                    TransactionRecruiter.EnlistPropertyItem(this,
                                                            MemberContentTypePropertyName,
                                                            currentMemberContentTypeId,
                                                            _memberContentTypeId,
                                                            (str, _) => _memberContentTypeId = str,
                                                            TransactionHints.Semantic);              
                }
            }
        }

        internal static DistributionMemberDependencySource Create(string contentTypeId, QualifiedName targetName, IElementCreateInfo info)
        {
            // The object initializer runs the MemberContentTypeId and Target setters before
            // Initialize is called.
            var distributionMemberDependencySource = new DistributionMemberDependencySource
            {MemberContentTypeId = contentTypeId, Target = targetName};
            distributionMemberDependencySource.Initialize(info);
            return distributionMemberDependencySource;
        }

        internal static DistributionMemberDependencySource Create(QualifiedName targetName, IElementCreateInfo info)
        {
            // This overload leaves MemberContentTypeId null unless Initialize applies
            // initialization info.
            var distributionMemberDependencySource = new DistributionMemberDependencySource {Target = targetName};
            distributionMemberDependencySource.Initialize(info);
            return distributionMemberDependencySource;
        }

        /// <summary>
        /// Constructs a DistributionMemberDependencySource element
        /// </summary>
        protected DistributionMemberDependencySource()
        {
        }

        /// <summary>
        /// Creates a DistributionMemberDependencySource element from an XmlParseCreateInfo.
        /// </summary>
        /// <param name="elementCreateInfo">Element creation information.</param>
        /// <returns>The created <see cref="DistributionMemberDependencySource"/>.</returns>
        [XmlParserFactoryMethod(ElementName, DistributionNamespace)]
        public static DistributionMemberDependencySource CreateDistributionMemberDependencySource(IElementCreateInfo elementCreateInfo)
        {
            // No target or content type is set here; for parsed elements those values come from
            // the XML.
            var distributionMemberDependencySource = new DistributionMemberDependencySource();
            distributionMemberDependencySource.Initialize(elementCreateInfo);
            return distributionMemberDependencySource;
        }

        /// <inheritdoc/>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);

            // Content type initialization is skipped while parsing, so a persisted
            // MemberContentType is not replaced. Otherwise the first
            // DistributionMemberContentTypeInitializationInfo, if any, is applied.
            if (!info.ForParse)
            {
                var initializationInfo = info.QueryService<DistributionMemberContentTypeInitializationInfo>().FirstOrDefault();
                if (initializationInfo != null)
                {
                    this.SetMemberContentType(initializationInfo);
                }
            }
        }

        /// <inheritdoc/>
        public override QueryResult<T> QueryService<T>()
        {
            // The `== true` comparison also treats missing metadata as not installable, so that
            // case falls through to the base lookup.
            if (typeof(T) == typeof(IDefaultInstallLocationProviderService) &&
                    IDistributionMemberContentExtensions.GetDistributionMemberContentTypeMetadata(this)?.HasInstallableLocation == true)
            {
                // Each request builds a new provider from the current RootLocation and
                // RelativeLocation, so it reflects the values as they were at query time.
                return new QueryResult<T>(new DefaultDistributionMemberContentInstallLocationProviderService(RootLocation, RelativeLocation) as T);
            }
            
            return base.QueryService<T>();
        }

        /// <inheritdoc/>
        public override Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
        {
            // Added produces no notification, Updated enlists SelectedQualifiedTarget, Removed
            // enlists Target, and any other reason is ignored.
            if (data.Reason == ExportsChangeReason.Updated || data.Reason == ExportsChangeReason.Added)
            {
                if (data.Reason == ExportsChangeReason.Updated)
                {
                    TransactionRecruiter.EnlistPropertyChanged(this, nameof(SelectedQualifiedTarget));
                }
            }
            else if (data.Reason == ExportsChangeReason.Removed)
            {
                TransactionRecruiter.EnlistPropertyChanged(this, nameof(Target));
            }

            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc/>
        protected override bool AllowResolveToEnvoyWithoutDependencyTargetExport => true;

        /// <inheritdoc/>
        protected override IDependencyTargetExport GetSpecificDependencyTargetExport(Envoy target)
        {
            // Returning no specific export, together with the override above that allows resolving
            // without one, lets the dependency resolve to an envoy that has no dependency target
            // export.
            return null;
        }

        /// <inheritdoc/>
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                // Yields a single entry that ties DistributionNamespace to the given version
                // string.
                yield return new ParsableNamespaceVersionCompatibility(DistributionNamespace,
                    VersionExtensions.Parse("5.1.0d0"));
            }
        }

        /// <summary> Called when the Build Target value of a parent location element changes. </summary> 
        /// <param name="oldBuildTarget"> <see cref="NationalInstruments.Core.QualifiedName"/> of the original build target.</param>
        /// <param name="newBuildTarget"> <see cref="NationalInstruments.Core.QualifiedName"/> of the new build target.</param> 
        public void OnBuildTargetChanged(QualifiedName oldBuildTarget, QualifiedName newBuildTarget)
        {
            // If there is no content type, or it offers no IBuildTargetChangedHandler, the
            // null-conditional calls make this method do nothing.
            var memberContentType = this.GetDistributionMemberContentType();
            var handler = memberContentType?.QueryService<IBuildTargetChangedHandler>().FirstOrDefault();
            handler?.BuildTargetChanged(this, oldBuildTarget, newBuildTarget);
        }

        #region Exposed Properties
        /// <summary> DynamicProperties.PropertySymbol accessor for Property,  RelativeLocation </summary>
        private static readonly PropertySymbol _relativeLocationPropertySymbol = ExposeStaticProperty<DistributionMemberDependencySource>
        (
            nameof(RelativeLocation),
            (obj) => obj.RelativeLocation,
            (obj, value) => obj.RelativeLocation = (string)value,
            PropertySerializers.StringSerializer,
            string.Empty);

        /// <summary> DynamicProperties.PropertySymbol accessor for Property, RootLocation </summary> 
        private static readonly PropertySymbol _rootLocationPropertySymbol = ExposeStaticProperty<DistributionMemberDependencySource>
        (
            nameof(RootLocation),
            (obj) => obj.RootLocation,
            (obj, value) => obj.RootLocation = (VelleviaRootLocation)value,
            PropertySerializers.CreateEnumSerializer<VelleviaRootLocation>(),
            VelleviaRootLocation.AddonsAllUsers);

        /// <summary> DynamicProperties.PropertySymbol accessor for Property, MemberContentTypeId </summary> 
        private static readonly PropertySymbol _memberContentTypePropertySymbol = ExposeStaticProperty<DistributionMemberDependencySource>
        (
            MemberContentTypePropertyName,
            (obj) => obj.MemberContentTypeId,
            (obj, value) => obj.MemberContentTypeId = (string)value,
            PropertySerializers.StringSerializer,
            DefaultMemberContentTypeId);
        #endregion

        #region Properties
        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, DistributionNamespace);
        #endregion

        /// <summary>
        /// Backing field for MemberContentTypeId; it starts null.
        /// </summary>
        private string _memberContentTypeId;
        private const string DefaultMemberContentTypeId = null;
        /// <summary>
        /// The name used for both the property symbol and the transaction entry is
        /// "MemberContentType", which differs from the C# property name MemberContentTypeId.
        /// </summary>
        internal const string MemberContentTypePropertyName = "MemberContentType";
        /// <summary>
        /// Transaction entry name for RelativeLocation; it equals nameof(RelativeLocation), which
        /// the property symbol uses.
        /// </summary>
        private const string RelativeLocationPropertyName = "RelativeLocation";
        private const string RootLocationPropertyName = "RootLocation";

        /// <summary>
        /// Backing field for RootLocation; it starts at the enum's default value, not the
        /// AddonsAllUsers default declared on the property symbol.
        /// </summary>
        private VelleviaRootLocation _rootLocation;
    }
}
