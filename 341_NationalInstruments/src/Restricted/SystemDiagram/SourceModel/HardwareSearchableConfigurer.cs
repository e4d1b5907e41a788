/*
 * Makes hardware content searchable so that a replace edits its alias name. The old text is
 * replaced within the current alias, and the result is written back through the system facade.
 */
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using NationalInstruments.Utilities;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    internal class HardwareSearchableConfigurer : SystemModelSearchableConfigurer
    {
        protected override void ConfigureCore(ISearchable searchable, ISystemModelContent content)
        {
            // The function reads AliasName when the replace runs, not when it is configured, so it
            // always edits the current alias.
            searchable.ReplaceFunction = replaceInfo =>
            {
                var rename = SearchableHelper.ReplaceTextInField(content.AliasName,
                    replaceInfo.OldText, replaceInfo.NewText);
                ((ISystemFacade)content.FindSystemModelFacade()).SetValue(content, Symbols.AliasName, rename);
            };
        }
    }
}
