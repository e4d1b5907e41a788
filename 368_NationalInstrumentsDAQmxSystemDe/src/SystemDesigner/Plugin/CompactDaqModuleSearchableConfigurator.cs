/*
 * Makes module content searchable by both its stored label name and its alias name. When no label
 * name is stored, this method leaves the searchable's properties untouched.
 */
using System.Collections.Generic;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDesigner.Plugin
{
    internal class CompactDaqModuleSearchableConfigurator : SystemModelSearchableConfigurator
    {
        protected override void ConfigureCore(ISearchable searchable, ISystemModelContent content)
        {
            if (content.TryGetValue(Symbols.LabelName, out string labelName))
            {
                searchable.SearchableProperties =
                    new List<SearchableProperty>{ new SearchableProperty(labelName), new SearchableProperty(content.AliasName) };
            }
        }
    }
}
