using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.MetaDiagram.Design
{
    /// <summary>
    /// Abstract type to manage building command instances for the configuration pane.
    /// </summary>
    [StableApi]
    public abstract class CommandContentService : ICommandContentService
    {
        /// <summary>
        /// The name of the export metadata that gives the type identity of the content a service's export targets
        /// (written new: 368's RTSI command content service names it).
        /// </summary>
        public const string TargetTypeIdentityMetadataName = "TargetTypeIdentity";

        /// <summary>
        /// Creates commands for the top level content.
        /// </summary>
        /// <param name="context">The context to build commands on.</param>
        /// <param name="content">The content to create element-specific commands for.</param>
        public static void CreateConfigurationPaneCommandContent(ICommandPresentationContext context,
            ISystemModelContent content)
        {
            // Created once and shared across all selected contents so their commands are ordered
            // together.
            OrderedCommandDecorator orderedContext;

            // Commands for the host all need to be created at the top level, by
            // inherting one content service from another, and allowing it to override things
            // from the subtype using tags.
            var targetContentService = content.QueryService<ICommandTargetContentService>();
            // Alternate content comes first and the selected content is appended after it; with no
            // target service, only the content itself is used.
            var selectedContents = EnumerableHelper.Append(targetContentService.FirstOrDefault()
                ?.GetAlternateContent(content) ?? Enumerable.Empty<ISystemModelContent>(), content);

            // Distinct drops duplicates, for example when the internals or host are already among
            // the alternates, so no service adds commands twice.
            selectedContents = EnumerableHelper.Append(selectedContents,
                content.GetInternalsIfDefinedOrDesktopHost()).Distinct();

            // An existing ordered decorator is reused, so nested calls do not wrap the context
            // again.
            orderedContext = context as OrderedCommandDecorator ?? new OrderedCommandDecorator(context);

            foreach (var selectedContent in selectedContents)
            {
                var contentServices = selectedContent.QueryService<CommandContentService>();
                // Services are visited in reverse, so later services in the query order add their
                // commands first.
                foreach (var commandContentService in contentServices.Reverse())
                {
                    commandContentService.CreateConfigurationPaneCommandContentCore(orderedContext, selectedContent);
                }
            }
        }

        /// <summary>
        /// Returns whether command content services are equivalent based on leaf service references being equal.
        /// </summary>
        /// <param name="contents">A collection of content for which to evaluate whether their eaf services are compatible.</param>
        /// <returns>Whether corresponding leaf services on all content in the selection have reference equality.</returns>
        public static bool ServicesAreCompatibleBasedOnLeafServiceReferenceEquality(
            IEnumerable<ISystemModelContent> contents)
        {
            return ServicesAreCompatible(contents, false);
        }

        /// <summary>
        /// Returns whether command content services are equivalent based on leaf service types being equal.
        /// </summary>
        /// <param name="contents">A collection of content for which to evaluate whether their corresponding leaf services are the same type.</param>
        /// <returns>Whether corresponding leaf services on all content in the selection are of the same type.</returns>
        /// <remarks>This method is useful when selections of heterogeneous elements might share the same command
        /// content service logic but have instances defined per element.</remarks>
        public static bool ServicesAreCompatibleBasedOnLeafServiceTypeEquivalence(
            IEnumerable<ISystemModelContent> contents)
        {
            return ServicesAreCompatible(contents, true);
        }

        /// <summary>
        /// Gets the label of the content's hardware alias as the user sees it (the alias is a host name for some
        /// content): the first of the content's command content services that names it, else "device name".
        /// </summary>
        /// <param name="content">The content.</param>
        public static string GetUserFacingHardwareAliasString(ISystemModelContent content)
        {
            foreach (var service in content.QueryService<CommandContentService>())
            {
                var aliasString = service.GetUserFacingHardwareAliasStringCore(content);
                if (aliasString != null)
                {
                    return aliasString;
                }
            }
            return NationalInstruments.Restricted.SystemDesigner.Resources.LocalizedStrings.SystemDiagramCommands_DeviceName;
        }

        /// <summary>
        /// Gets the label of the content's hardware alias as the user sees it, or null to leave it to other services.
        /// </summary>
        /// <param name="content">The content.</param>
        protected virtual string GetUserFacingHardwareAliasStringCore(ISystemModelContent content)
        {
            return null;
        }

        /// <summary>
        /// Adds configuration pane command content based on a particular model content item.
        /// </summary>
        /// <param name="context"><see cref="ICommandPresentationContext"/>.</param>
        /// <param name="content">The selected content.</param>
        protected virtual void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context,
            ISystemModelContent content)
        {
        }

        /// <summary>
        /// Returns whether command content services are compatible based on whether their leaf services are the same.
        /// </summary>
        /// <param name="contents">A collection of content for which to evaluate whether their corresponding leaf services are the same.</param>
        /// <param name="basedOnType">Whether to compare the types of the services instead of the service references.</param>
        /// <returns>Whether corresponding leaf services on all content in the selection are the same.</returns>
        private static bool ServicesAreCompatible(IEnumerable<ISystemModelContent> contents, bool basedOnType)
        {
            // Each content contributes at most one leaf service, which is the first one its query
            // returns.
            var contentServicesPerContent = GetLeafServicesPerContent(contents, basedOnType).ToList();
            // An empty selection is reported as not compatible.
            if (contentServicesPerContent.Count == 0)
                return false;

            var firstSet = contentServicesPerContent[0].ToList();
            // Every content is compared with the first; one that has no service only matches
            // others that also have none.
            foreach (var servicesForContent in contentServicesPerContent.Skip(1))
            {
                if (!firstSet.SequenceEqual(servicesForContent))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Gets the type of the most derived leaf element's command content services for a collection of content.
        /// </summary>
        /// <param name="contents">A collection of content.</param>
        /// <param name="basedOnType">Whether to use actual service references or their types.</param>
        /// <returns>A collection of collections of services/types.</returns>
        private static IEnumerable<IEnumerable<object>> GetLeafServicesPerContent(
            IEnumerable<ISystemModelContent> contents, bool basedOnType)
        {
            return contents.Select(x => GetLeafServices(x, basedOnType));
        }

        /// <summary>
        /// Gets the type of an content's most derived command content services.
        /// </summary>
        /// <param name="content">A piece of content.</param>
        /// <param name="getTypes">Whether to retrieve services or use the type of each service.</param>
        /// <returns>A collection of command content service references/types.</returns>
        private static IEnumerable<object> GetLeafServices(ISystemModelContent content, bool getTypes)
        {
            // Take(1) keeps only the most derived service, so base services further down the list
            // do not affect the comparison.
            var leafService = content.QueryService<CommandContentService>().Take(1);
            if (!getTypes)
            {
                return leafService;
            }

            // Comparing types lets separate instances of the same service class count as
            // compatible.
            var types = leafService.Select(x => x.GetType());
            return types;
        }
    }
}
