namespace NationalInstruments.Core
{
    /// <summary>
    /// The names of the tags (<see cref="NationalInstruments.SourceModel.BasicTag"/>) a transaction carries to say what
    /// the project tree should do with the item it made or renamed once the transaction is committed.
    /// </summary>
    /// <remarks>Written new (declared in no part): 259, 390, 309, 351, 381 and 133 tag their transactions with these names.</remarks>
    public static class TransactionTagNames
    {
        /// <summary>The item the transaction made is to be renamed in the project tree.</summary>
        public const string RenameProjectItemTag = "RenameProjectItem";

        /// <summary>The item the transaction made is to be renamed in its document's tab.</summary>
        public const string RenameProjectItemInDocumentTabTag = "RenameProjectItemInDocumentTab";

        /// <summary>The item the transaction made is to be selected in the project tree.</summary>
        public const string SelectProjectItemTag = "SelectProjectItem";

        /// <summary>The item the transaction made is to be selected in the project tree and nothing else done with it.</summary>
        public const string SelectProjectItemOnlyTag = "SelectProjectItemOnly";
    }
}
