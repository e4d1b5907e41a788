using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using System.Threading.Tasks;

namespace NationalInstruments.MetaDiagram.Design
{
    /// <summary>
    /// This <see cref="LabelService"/> overridden the default GetDefaultLabelValueCore behavior
    /// and supplies a Live Aliases label instead.
    /// </summary>
    public class AliasLabelService : LabelService
    {
        /// <inheritdoc/>
        protected override string GetDefaultLabelValueCore(ISystemModelContent content)
        {
            // The default label is always the live alias label, whatever the content.
            return LiveAliasName;
        }

        internal static Task SetLabelStringAsync(ISystemModelContent content, string labelName, string newLabelValue, DocumentEditSite site)
        {
            // Unrooted content has no document to edit, so the call completes without changing
            // anything.
            if (!content.IsRooted())
            {
                return Task.CompletedTask;
            }
            var labelService = content.QueryService<LabelService>().FirstOrDefault();
            if (labelService != null)
            {
                // A registered label service takes over the whole update, including names other
                // than the alias.
                return labelService.SetLabelStringCoreAsync(content, labelName, newLabelValue, site);
            }

            // With no label service, the new value is treated as an alias rename.
            return SetAliasNameAsync(content, newLabelValue, site);
        }

        /// <inheritdoc/>
        protected internal override Task SetLabelStringCoreAsync(ISystemModelContent content, string labelName, string newLabelValue, DocumentEditSite site)
        {
            // Only the live alias label is handled; any other label name is ignored.
            if (labelName.Equals(LiveAliasName))
            {
                return SetAliasNameAsync(content, newLabelValue, site);
            }

            return Task.CompletedTask;
        }
        private static async Task SetAliasNameAsync(ISystemModelContent content, string newLabelValue, DocumentEditSite site)
        {
            // Note: This is an intentional violation of the pattern to call CurrentMergeScript.
            // Some domains set RefactorPropertyDescriptor.IncludesAllRelationships to false, 
            // which makes them create a new refactor merge script and instead of using the current.
            // Since alias renames need to rename dependents in cases such as a SL rename,
            // we don't want to let domains define their own setter, and instead only use
            // the one we know works.
            var refactorSetter = new AliasNameRefactorSetter(
                content, site);
            // Requires the UI thread before the refactor runs.
            await content.Curator.Host.ContinueOnUI(nameof(SetAliasNameAsync));
            await refactorSetter.RefactorAndRenameAsync(newLabelValue);
        }
    }
}
