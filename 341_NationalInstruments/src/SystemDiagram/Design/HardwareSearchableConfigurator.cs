using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// A <see cref="ISearchableConfigurator"/> that connects searchable properties to systemModel paths
    /// </summary>
    internal sealed class HardwareSearchableConfigurator : SystemModelSearchableConfigurator
    {
        /// <summary>
        /// Configures the specified searchable.
        /// </summary>
        /// <remarks>
        /// Note that this implementation of SystemModelSearchableConfigurator only works with AliasName.
        /// If we don't want to implement it for a specific content kind, we need to
        /// create a new implementation of ISearchableConfigurator for one that doesn't
        /// need to support AliasName.
        /// </remarks>
        /// <param name="searchable">The searchable to hook up.</param>
        /// <param name="content">The content.</param>
        protected override void ConfigureCore(ISearchable searchable, ISystemModelContent content)
        {
            searchable.ReplaceFunction = (replaceInfo) =>
                {
                    // Content that is not rooted is left unchanged, so the replace does nothing
                    // for it.
                    if (content.IsRooted())
                    {
                        // Only the alias name takes part in the replace, whatever field matched
                        // the search.
                        var replacedValue = SearchableHelper.ReplaceTextInField(content.AliasName, replaceInfo.OldText, replaceInfo.NewText);
                        var aliasNameRefactor = new AliasNameRefactorSetter(content);
                        // Renames through the refactoring setter so references to the alias follow
                        // the new name.
                        aliasNameRefactor.RefactorAndRenameOnUI(replacedValue);
                    }
                };
        }
    }
}
