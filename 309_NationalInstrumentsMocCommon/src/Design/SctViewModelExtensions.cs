using NationalInstruments.Controls.Tables.ViewModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Miscellaneous extensions methods for <see cref="SctViewModel"/>.
    /// </summary>
    internal static class SctViewModelExtensions
    {
        /// <summary>
        /// Gets the <see cref="TypeDefinitionMemberItemDataSourceBase"/> from a <see cref="SctViewModel"/>.
        /// </summary>
        /// <typeparam name="T">The specific type of <see cref="TypeDefinitionMemberItemDataSourceBase"/> to return.</typeparam>
        /// <param name="sctViewModel">The Sct view model.</param>
        /// <returns>The <see cref="TypeDefinitionMemberItemDataSourceBase"/>.</returns>
        internal static T GetTypeDefinitionItemDataSource<T>(this SctViewModel sctViewModel)
            where T : TypeDefinitionMemberItemDataSourceBase =>
            (T)((TypeDefinitionMemberSourceTableViewModelBase)sctViewModel).TypeDefinitionMemberItemDataSource;
    }
}
