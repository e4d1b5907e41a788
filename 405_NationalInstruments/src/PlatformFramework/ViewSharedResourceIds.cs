namespace NationalInstruments.PlatformFramework
{
    /// <summary>
    /// Texts the view models share. Written new (declared in no part): the title of the transaction a view model's
    /// property setter opens (351's comparison node editor sets its nodes' comparison mode in one).
    /// </summary>
    public static class ViewSharedResourceIds
    {
        /// <summary>The title of the transaction that sets a property from a view model.</summary>
        public const string CommandName_DefaultSetPropertyTransactionName = "Set Property";
    }
}
