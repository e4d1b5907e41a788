/*
 * Gives hardware aliases to content whose owner changed in a transaction. Each rooted item is
 * handled only if its alias is empty or still equals its default. Such an item first tries to take
 * the alias of the module at the same place under the discovered chassis that matches its owning
 * chassis. If that fails, it falls back to the default alias from its HardwareAliasService. It is
 * exported as a non-shared filtered rule, so each import gets its own instance.
 */
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.Restricted.SystemManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    [Export(typeof(FilteredRule)), PartCreationPolicy(CreationPolicy.NonShared)]
    internal class NewContentHardwareAliasRule : FilteredRule
    {
        public override void Execute(IProvideFilteredTransactionCaches provider)
        {
            // Only targets that pass ShouldUpdateHardwareAlias are visited, so an alias that
            // differs from the default is never overwritten.
            foreach (var content in provider.QueryFilter<SuperimpositionOwnerChangeFilteredTransactionCache>().Changes
                .Select(c => c.Target)
                .Where(ShouldUpdateHardwareAlias))
            {
                var moduleAlias = GetPotentialMatchingModuleAlias(content);
                if (string.IsNullOrEmpty(moduleAlias))
                {
                    moduleAlias = GetDefaultHardwareAliasForContent(content);
                }

                // If both lookups give null or empty, the existing alias is left as it is rather
                // than cleared.
                if (!string.IsNullOrEmpty(moduleAlias))
                {
                    content.SetValue(DiscoverySymbols.HardwareAlias, moduleAlias);
                }
            }
        }

        private string GetPotentialMatchingModuleAlias(ISystemModelContent content)
        {
            // Returns null when the content is not a module, has no owning chassis, or that
            // chassis has no discovered match; the caller then uses the default alias.
            if (!content.IsKind<ModuleKind>())
            {
                return null;
            }

            var ownerChassis = content.FindOwningProcess(ChassisKind.Name);
            if (ownerChassis == null)
            {
                return null;
            }

            var matchedChassis = ownerChassis.GetMatchingDiscoveryContent<IProcess>(out var discoveredChassisMatchType);
            if (matchedChassis == null)
            {
                return null;
            }

            var discoveredQueryResult = new HardwareMatchQueryResult<ISystemModelContent>(matchedChassis,
                discoveredChassisMatchType);

            // The callback supplies the discovered chassis match only for the owning chassis and
            // an empty set for every other content, so the search is anchored on that one pairing.
            var matchingModule = content.GetContentsInSameLocationOfMatchingSubtrees(c =>
            {
                if (!ReferenceEquals(c, ownerChassis))
                {
                    // this content is not the chassis so don't make the query
                    return Enumerable.Empty<HardwareMatchQueryResult<ISystemModelContent>>();
                }

                return EnumerableHelper.ToEnumerable(discoveredQueryResult);
            }).Select(x => x.Content).FirstOrDefault();

            string moduleAlias = null;
            if (matchingModule != null)
            {
                matchingModule.TryGetValue(DiscoverySymbols.HardwareAlias, out moduleAlias);
            }

            return moduleAlias;
        }

        private bool ShouldUpdateHardwareAlias(ISystemModelContent content)
        {
            if (!content.IsRooted())
            {
                return false;
            }

            content.TryGetValue(DiscoverySymbols.HardwareAlias, out string hardwareAlias);

            // An alias equal to the default counts as unset, so content still carrying its initial
            // alias can take the discovered module's alias.
            return string.IsNullOrEmpty(hardwareAlias) || hardwareAlias == GetDefaultHardwareAliasForContent(content);
        }

        /// <summary>
        /// Gets the hardware alias that this content will have when it is first placed in a diagram.
        /// </summary>
        private string GetDefaultHardwareAliasForContent(ISystemModelContent content)
        {
            // Gives null when the content offers no HardwareAliasService.
            return content.QueryService<HardwareAliasService>().FirstOrDefault()?.GetDefaultHardwareAlias(content);
        }
    }
}
