/*
 * Gives hardware content a replace action for search: while the content is rooted, the matching
 * text in its alias name is replaced and the new alias is applied through a refactoring rename on
 * the UI.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    internal class HardwareSearchableConfigurer : SystemModelSearchableConfigurer
    {
        protected override void ConfigureCore(ISearchable searchable, ISystemModelContent content)
        {
            searchable.ReplaceFunction = replaceInfo =>
            {
                // Unrooted content is left unchanged by a replace.
                if (content.IsRooted())
                {
                    var updatedText = SearchableHelper.ReplaceTextInField(content.AliasName, replaceInfo.OldText, replaceInfo.NewText);
                    new AliasNameRefactorSetter(content)
                        .RefactorAndRenameOnUI(updatedText);
                }
            };
        }
    }
}
