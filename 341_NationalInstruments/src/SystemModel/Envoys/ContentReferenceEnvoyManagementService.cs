using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SystemModel.Envoys
{
    /// <summary>
    /// This is the base class for any envoy management services that support contents that have corresponding content references.
    /// </summary>
    public class ContentReferenceEnvoyManagementService : BaseEnvoyManagementService
    {
        #region Constructors

        /// <summary>
        /// Constructs a content reference envoy management service.
        /// </summary>
        /// <param name="envoyScopeRequirement">How unique the name needs to be.</param>
        /// <param name="isNameScoping">Whether the name scopes other definitions.</param>
        public ContentReferenceEnvoyManagementService(NameUniqueness envoyScopeRequirement, bool isNameScoping)
        {
            NameUniqueness = envoyScopeRequirement;
            IsNameScoping = isNameScoping;
        }

        #endregion Constructors
        #region Properties

        /// <summary>
        /// Get the name uniqueness.
        /// </summary>
        public override NameUniqueness NameUniqueness { get; }

        /// <summary>
        /// Gets whether the name scopes other definitions or not.
        /// </summary>
        private bool IsNameScoping { get; }
        #endregion
        #region IEnvoyManagementService Implementation

        /// <summary>
        /// Creates the envoy for this content and associates the envoy.
        /// </summary>
        /// <param name="content">Content the envoy will be created for.</param>
        /// <param name="envoyFacadeHelper">EnvoyManager that will own the new envoy.</param>
        /// <param name="info">Info used to add the file too.</param>
        public override void OnCreated(ISystemModelContent content, IEnvoyFacadeHelper envoyFacadeHelper, FileStreamInfo info)
        {
            // The nearest envoy on the content itself or on one of its ancestors becomes the
            // parent of the new reference.
            var parentEnvoy = content.SelfAndAncestorContent
                                            .Select(envoyFacadeHelper.GetAssociatedEnvoy)
                                            .FirstOrDefault(e => e != null);
            // The root envoy is used as the parent only when its definition is not an
            // EnvoyManager. Otherwise the reference is created directly on that definition.
            if (parentEnvoy == null && !(envoyFacadeHelper.RootEnvoy.ReferenceDefinition is EnvoyManager))
            {
                parentEnvoy = envoyFacadeHelper.RootEnvoy;
            }
            var bindingKeywords = EnvoyBindingKeywordService.CalculateBindingKeywords(content, content.FindOwningTargetProcess()).ToList();
            Envoy envoy;
            var systemModelPath = content.GetSystemModelPath();
            if (parentEnvoy != null)
            {
                envoy = parentEnvoy.CreateContentReferenceByName((Content)content,
                    systemModelPath,
                    (BindingKeyword)string.Empty,
                    new QualifiedName(content.AliasName),
                    NameUniqueness,
                    IsNameScoping ? ContentReferenceStyle.NameBased : ContentReferenceStyle.PositionBased,
                    bindingKeywords);
            }
            else
            {
                envoy = envoyFacadeHelper.RootEnvoy.ReferenceDefinition.CreateContentReference((Content)content,
                    systemModelPath,
                    (BindingKeyword)string.Empty,
                    new QualifiedName(content.AliasName),
                    NameUniqueness,
                    IsNameScoping ? ContentReferenceStyle.NameBased : ContentReferenceStyle.PositionBased,
                    bindingKeywords);
            }
            // The envoy is marked non-persistent right after creation.
            envoy.SetPersistent(false);

            envoyFacadeHelper.AddEnvoyProcessMapping(envoy, content);
        }

        /// <summary>
        /// Move the envoy this content belongs between the source envoyManager and target envoyManager. Marks the source envoy as being deleted. Alone this handles single developer scenarios.
        /// </summary>
        /// <param name="api">MergeScript the action is added to that will notify collab other developers about this change.</param>
        /// <param name="contentMerged">Content that is being added.</param>
        /// <param name="envoyFacadeHelper">EnvoyManager that is being acted on. It is assumed this content's envoy is a child of it.</param>
        public override void AddEnvoyToMergeScript(ISystemModelContent contentMerged, MergeScriptApi api, IEnvoyFacadeHelper envoyFacadeHelper)
        {
            var associatedEnvoy = envoyFacadeHelper.GetAssociatedEnvoy(contentMerged);
            if (associatedEnvoy != null)
            {
                // If this is an Envoy for an instance of NBCM, then we're done.  The creation of this Envoy was the only
                // action, and the deletion of the old one was taken care of in the delete merge
                var referenceCountService = associatedEnvoy.QueryService<IContentReferenceService>();
                // Envoys that expose a content reference service skip the base merge handling
                // entirely.
                if (referenceCountService.Any())
                {
                    return;
                }
            }

            base.AddEnvoyToMergeScript(contentMerged, api, envoyFacadeHelper);
        }
        #endregion
    }
}
