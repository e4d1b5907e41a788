using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// This process service can be overridden to control how we create context help ids for content
    /// </summary>
    [StableApi]
    public class ContextHelpProcessService : IContextHelpProcessService
    {
        /// <summary>
        /// Both delegates stay null with the parameterless constructor, and the delegate step is
        /// then skipped.
        /// </summary>
        private readonly Func<string, ISystemModelContent, string> _getDomain = null;
        private readonly Func<ISystemModelContent, string> _getId = null;

        /// <summary>
        /// Initializes a new instance of the ContextHelpProcessService class.
        /// </summary>
        public ContextHelpProcessService()
        {
        }

        /// <summary>
        /// Initializes a new instance of the ContextHelpProcessService class.
        /// </summary>
        /// <param name="domain">The domain that this process service corresponds to.</param>
        /// <param name="id">The ID that this process service corresponds to.</param>
        public ContextHelpProcessService(string domain, string id)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(id, "id");
            Verifier.VerifyArgumentIsNotNullOrEmpty(domain, "domain");

            // Fixed values; the content and the incoming domain are ignored.
            _getDomain = (_, __) => domain;
            _getId = _ => id;
        }

        /// <summary>
        /// Initializes a new instance of the ContextHelpProcessService class.
        /// </summary>
        /// <param name="getDomain">The function that calculates the domain.</param>
        /// <param name="id">The ID that this process service corresponds to.</param>
        public ContextHelpProcessService(Func<string, ISystemModelContent, string> getDomain, string id)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(id, "id");
            Verifier.VerifyArgumentIsNotNull(getDomain, "getDomain");

            _getDomain = getDomain;
            _getId = _ => id;
        }

        /// <summary>
        /// Initializes a new instance of the ContextHelpProcessService class.
        /// </summary>
        /// <param name="getDomain">The function that calculates the domain.</param>
        /// <param name="getId">The function that calculates the ID that this process service corresponds to.</param>
        public ContextHelpProcessService(Func<string, ISystemModelContent, string> getDomain, Func<ISystemModelContent, string> getId)
        {
            Verifier.VerifyArgumentIsNotNull(getId, "getId");
            Verifier.VerifyArgumentIsNotNull(getDomain, "getDomain");

            _getDomain = getDomain;
            _getId = getId;
        }

        /// <summary>
        /// Gets some information that is useful for context help
        /// </summary>
        /// <param name="domain">The domain for the service that provides info to the processor service</param>
        /// <param name="mocName">The moc name of the provider for this service</param>
        /// <param name="content">Content being queried for service</param>
        /// <returns>Context help ID info</returns>
        [SuppressMessage("Microsoft.Usage", "CA1801:RemoveUnusedParameters", MessageId = "content", Justification = "This parameter is used by derived classes.")]
        public virtual IContextHelpInfoService GetContextHelpIdInfo(string domain, string mocName, ISystemModelContent content)
        {
            // Sources are tried in order and the first non-null wins: symbol property, parent
            // service, delegates, metadata, then the content name, which never returns null.
            return
                GetServiceFromSymbol(domain, mocName, content) ??
                GetServiceFromParentProcessService(domain, mocName, content) ??
                GetServiceFromDelegates(domain, mocName, content) ??
                GetServiceFromMetadata(domain, mocName, content) ??
                GetServiceFromDisplayName(domain, mocName, content);
        }

        private IContextHelpInfoService GetServiceFromSymbol(string domain, string mocName, ISystemModelContent content)
        {
            ContextHelpProperty property;
            bool hasProperty = content.TryGetValue(SystemModel.Symbols.ContextHelpInfo, out property);

            if (hasProperty)
            {
                // Empty values in the property leave the caller's domain and moc name in place.
                if (!string.IsNullOrEmpty(property.Domain))
                {
                    domain = property.Domain;
                }

                if (!string.IsNullOrEmpty(property.Moc))
                {
                    mocName = property.Moc;
                }

                return ContextHelpHelper.CreateContextHelpIdInfo(domain, property.Id, mocName, GetDisplayName(content), property.Differentiator);
            }

            return null;
        }

        private IContextHelpInfoService GetServiceFromParentProcessService(string defaultDomain, string mocName, ISystemModelContent content)
        {
            var parentService = content.Parent?.QueryService<IContextHelpParentProcessService>().FirstOrDefault();
            
            if (parentService != null && parentService.TryGetContextHelpId(content, out var domain, out var id))
            {
                if (string.IsNullOrEmpty(domain))
                {
                    // The parent gave an ID but no domain, so the domain delegate is used, then
                    // the default; the delegate receives the empty domain.
                    domain = _getDomain?.Invoke(domain, content) ?? defaultDomain;
                }

                return ContextHelpHelper.CreateContextHelpIdInfo(domain, id, mocName, GetDisplayName(content), string.Empty);
            }

            return null;
        }

        private IContextHelpInfoService GetServiceFromDelegates(string domain, string mocName, ISystemModelContent content)
        {
            // A null ID from the delegate moves on to the metadata step; an empty string does not.
            string id = _getId?.Invoke(content);
            if (id != null)
            {
                domain = _getDomain?.Invoke(domain, content) ?? domain;

                return ContextHelpHelper.CreateContextHelpIdInfo(domain, id, mocName, GetDisplayName(content), string.Empty);
            }

            return null;
        }

        private IContextHelpInfoService GetServiceFromMetadata(string domain, string mocName, ISystemModelContent content)
        {
            ContextHelpMetadata metadata = ContextHelpMetadata.GetFrom(((ISystemModelContent)content).GetMetadata());
            if (!string.IsNullOrEmpty(metadata?.Id))
            {
                string id = metadata.Id;
                domain = !string.IsNullOrEmpty(metadata.Domain) ? metadata.Domain : domain;
                mocName = !string.IsNullOrEmpty(metadata.Moc) ? metadata.Moc : mocName;
                // The differentiator is kept only when the metadata also gives its own domain.
                var differentiator = !string.IsNullOrEmpty(metadata.Domain) ? metadata.Differentiator : string.Empty;

                return ContextHelpHelper.CreateContextHelpIdInfo(domain, id, mocName, GetDisplayName(content), differentiator);
            }

            return null;
        }

        private IContextHelpInfoService GetServiceFromDisplayName(string domain, string mocName, ISystemModelContent content)
        {
            return ContextHelpHelper.CreateContextHelpIdInfo(domain, content.Name, mocName, GetDisplayName(content), string.Empty);
        }

        /// <summary>
        /// Gets the display name for the content. If DisplayName is null, it uses the AliasName..
        /// </summary>
        protected string GetDisplayName(ISystemModelContent content)
        {
            // Order: palette display name, then alias name, then content name.
            string displayName = PaletteDisplayInfoMetadata.GetFrom(content.GetMetadata())?.DisplayName;
            if (string.IsNullOrEmpty(displayName))
            {
                displayName = content.AliasName;
            }

            if (!string.IsNullOrEmpty(displayName))
            {
                return displayName;
            }

            return content.Name;
        }
    }

    /// <summary>
    /// This class is a helper for Context Help.
    /// </summary>
    [StableApi]
    public static class ContextHelpService
    {
        /// <summary>
        /// Gets some information that is useful for context help
        /// </summary>
        /// <param name="content">Content being queried for service</param>
        /// <param name="domain">The domain for the service that provides info to the processor service</param>
        /// <param name="mocName">The moc name of the provider for this service</param>
        /// <returns>Context help ID info</returns>
        public static IContextHelpInfoService GetContextHelpIdInfo(ISystemModelContent content, string domain, string mocName)
        {
            // Content with no owning target falls back to the general target kind, which matches
            // services registered with the single-type-argument overload.
            var targetKind = content.FindOwningTargetProcess()?.Kind ?? content.Curator.GetKind<SystemModel.TargetKind>();
            
            // Null when no service is registered for this content kind and target kind.
            return content.Kind.QueryDoubleDispatchService<IContextHelpProcessService>(targetKind).FirstOrDefault()?.GetContextHelpIdInfo(domain, mocName, content);
        }

        /// <summary>
        /// Registers a ContextHelpProcessService for a specific ContentKind.
        /// </summary>
        /// <typeparam name="TContentKind">The specific ContentKind to register the service with.</typeparam>
        /// <param name="helper">The helper to use for registering.</param>
        /// <param name="service">The service to register.</param>
        public static void RegisterContextHelpService<TContentKind>(this IKindServiceBuilderHelper helper, IContextHelpProcessService service)
            where TContentKind : Kind
        {
            // Registered against the general target kind, so it applies whenever lookup falls back
            // to that kind.
            helper.RegisterContextHelpService<TContentKind, SystemModel.TargetKind>(service);
        }

        /// <summary>
        /// Registers a ContextHelpProcessService for a specific target <see cref="SystemModel.TargetKind"/> and a specific <typeparamref name="TContentKind"/>.
        /// </summary>
        /// <typeparam name="TContentKind">The specific ContentKind to register the service with.</typeparam>
        /// <typeparam name="TTargetKind">The specific target kind to register the service with.</typeparam>
        /// <param name="helper">The helper to use for registering.</param>
        /// <param name="service">The service to register.</param>
        public static void RegisterContextHelpService<TContentKind, TTargetKind>(this IKindServiceBuilderHelper helper, IContextHelpProcessService service)
            where TContentKind : Kind
            where TTargetKind : SystemModel.TargetKind
        {
            helper.RegisterServiceForDoubleDispatch<IContextHelpProcessService>(
                KindUtilities.GetName<TContentKind>(),
                KindUtilities.GetName<TTargetKind>(),
                service);
        }
    }
}
