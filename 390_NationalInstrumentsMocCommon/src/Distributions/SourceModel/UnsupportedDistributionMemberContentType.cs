using NationalInstruments.MocCommon.Distributions.DistributionBuild;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
    /// <summary>
    /// [CLA-MOC-INTERNAL] Represents all other support file distribution member contents.
    /// </summary>
    internal class UnsupportedDistributionMemberContentType : DistributionMemberContentType
    {
        #region Constructor
        /// <summary>
        /// The constructor is private so that only the lazy singleton exists; every registration
        /// goes into one shared table.
        /// </summary>
        private UnsupportedDistributionMemberContentType()
        {
        }
        #endregion Constructor

        /// <summary>
        /// Namespace qualified name for Unsupported DistributionMemberContentTypes.
        /// </summary>
        public static readonly XName Identifier = XName.Get("UnsupportedDistributionMemberContentType", "http://www.ni.com/GComponent.xsd");

        /// <summary>
        /// Gets the singleton instance of the <see cref="UnsupportedDistributionMemberContentType"/>
        /// </summary>
        internal static UnsupportedDistributionMemberContentType Instance => _lazyInstance.Value;

        /// <summary>
        /// Gets the Id of the distribution member content type.
        /// </summary>
        public override XName MemberContentTypeId => Identifier;

        #region Unsupported Member Content Type Storage

        /// <summary>
        /// Weak keys let members be collected while still registered, so the table does not keep
        /// removed members alive.
        /// </summary>
        private readonly WeakKeyDictionary<IDistributionMemberContent, MissingMemberContentTypeInfo> _missingMemberContentTypes = new WeakKeyDictionary<IDistributionMemberContent, MissingMemberContentTypeInfo>();

        private readonly PrivateMemberLock _lock = new PrivateMemberLock("UnsupportedDistributionMemberContentType");

        /// <summary>
        /// Gets a mapping of the members and the unsupported content type ids they reference.
        /// </summary>
        private WeakKeyDictionary<IDistributionMemberContent, MissingMemberContentTypeInfo> MissingMemberContentTypes
        {
            get
            {
                return _missingMemberContentTypes;
            }
        }

        private PrivateMemberLock Lock
        {
            get
            {
                return _lock;
            }
        }

        /// <summary>
        /// Registers the given member to an unsupported distribution member content type.
        /// </summary>
        /// <remarks>We need to register this member so that when its distribution member content type is available we can re-initialize that member content type.</remarks>
        /// <param name="member">The distribution member content that references this unsupported content type.</param>
        public void RegisterUnsupportedMemberContentType(IDistributionMemberContent member)
        {
            Verifier.VerifyArgumentIsNotNull(member, nameof(member));
            // The singleton is used even though this is an instance method; the lock guards the
            // table because lookups may arrive from several threads.
            using (Instance.Lock.Acquire())
            {
                var memberContentTypeId = member.MemberContentTypeId;
                // Only the first registration per member is stored; later calls keep the original
                // id even if the member's id changes. Members with an empty id are not stored.
                if (!string.IsNullOrEmpty(memberContentTypeId) && !Instance.MissingMemberContentTypes.TryGetValue(member, out _))
                {
                    // The raw id doubles as the display name, since the type that would supply a
                    // friendly name cannot be found.
                    Instance.MissingMemberContentTypes[member] = new MissingMemberContentTypeInfo(memberContentTypeId, memberContentTypeId);
                }
            }
        }

        /// <summary>
        /// Determines if a member has an unavailable member content type and returns the missing id.
        /// </summary>
        /// <param name="member">The member to check.</param>
        /// <returns>The missing member content type id.</returns>
        public static XName GetMissingMemberContentTypeId(IDistributionMemberContent member)
        {
            Verifier.VerifyArgumentIsNotNull(member, nameof(member));
            using (Instance.Lock.Acquire())
            {
#pragma warning disable CA1806 // Do not ignore method results
                Instance.MissingMemberContentTypes.TryGetValue(member, out var storedMemberContentTypeInfo);
#pragma warning restore CA1806 // Do not ignore method results
                // Returns null for members that were never registered.
                return storedMemberContentTypeInfo?.MemberContentTypeId;
            }
        }

        /// <summary>
        /// Determines if a member has an unavailable member content type and returns the display name.
        /// </summary>
        /// <param name="member">The member to check.</param>
        /// <returns>The missing member content type display name.</returns>
        public static string GetMissingMemberContentTypeDisplayName(IDistributionMemberContent member)
        {
            Verifier.VerifyArgumentIsNotNull(member, nameof(member));
            using (Instance.Lock.Acquire())
            {
                if (!Instance.MissingMemberContentTypes.TryGetValue(member, out var storedMemberContentTypeInfo))
                {
                    storedMemberContentTypeInfo = null;
                }
                return storedMemberContentTypeInfo?.DisplayName;
            }
        }
        #endregion Unsupported Member Content Type Storage

        /// <inheritdoc/>
        public override Task<bool> IsDefaultForDistributionMemberContentAsync(IDistributionMemberContentTypeInitializationInfo initializationInfo)
        {
            // This type never claims to be the default, so it is never chosen automatically.
            return AsyncHelpers.FalseCompletedTask;
        }

        /// <inheritdoc/>
        public override void InitializeDistributionMemberContent(IDistributionMemberContent distributionMemberContent, IDistributionMemberContentTypeInitializationInfo initializationInfo)
        {
        }

        /// <inheritdoc/>
        public override IEnumerable<IDistributionBuildStep> GenerateBuildSteps(DistributionBuilder distributionBuilder, IEnumerable<IDistributionMemberContent> members)
        {
            var defaultMemberSteps = base.GenerateBuildSteps(distributionBuilder, members);
            // Each member using an unknown type gets one error step, so the build fails with one
            // error per such member.
            var members2 = members.Select(member =>
            {
                return new AddUnsupportedErrorDistributionBuildStep(member);
            });
            return defaultMemberSteps.Concat(members2);
        }

        private class AddUnsupportedErrorDistributionBuildStep : DistributionBuildStep
        {
            private readonly IDistributionMemberContent _member;
            public AddUnsupportedErrorDistributionBuildStep(IDistributionMemberContent member) : base(DistributionBuildPhases.MemberCheck)
            {
                _member = member;
            }

            protected override Task ExecuteCoreAsync(DistributionBuildState state)
            {
                var errorProvider = state.GetBuildErrorsProvider();
                string error;
                // Members without a target name get the message variant that omits the name.
                if (_member.GetDependencyTargetName() != QualifiedName.Empty)
                {
                    error = string.Format(CultureInfo.CurrentCulture, Components.Resources.LocalizedStrings.DistributionDocument_UnsupportedMemberContentType, _member.GetDependencyTargetName().Last, _member.MemberContentTypeId);
                }
                else
                {
                    error = string.Format(CultureInfo.CurrentCulture, Components.Resources.LocalizedStrings.DistributionDocument_UnsupportedMemberContentType_NoName, _member.MemberContentTypeId);
                }

                errorProvider.AddError(error);
                return Task.CompletedTask;
            }
        }

        /// <summary>
        /// Singleton instance.
        /// </summary>
        private static readonly Lazy<UnsupportedDistributionMemberContentType> _lazyInstance = new Lazy<UnsupportedDistributionMemberContentType>(() => new UnsupportedDistributionMemberContentType());

        /// <summary>
        /// Information about missing member content types.
        /// </summary>
        private class MissingMemberContentTypeInfo
        {
            public MissingMemberContentTypeInfo(XName memberContentTypeId, string displayName)
            {
                MemberContentTypeId = memberContentTypeId;
                // With a null display name the id text is used instead.
                DisplayName = displayName ?? MemberContentTypeId.ToString();
            }

            /// <summary>
            /// Gets the member content type Id.
            /// </summary>
            public XName MemberContentTypeId { get; }

            /// <summary>
            /// Gets the display name.
            /// </summary>
            public string DisplayName { get; }
        }
    }
}
