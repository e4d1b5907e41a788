namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The tag a transaction carries when the project tree is to clear its selection once the transaction is committed
    /// (written new, declared in no part: 351's class member creator tags its transaction so before the tag that selects
    /// the members it made).
    /// </summary>
    public sealed class UnselectAllProjectItemsTag : BasicTag
    {
        /// <summary>Initializes a new instance of the <see cref="UnselectAllProjectItemsTag"/> class.</summary>
        public UnselectAllProjectItemsTag()
            : base("UnselectAllProjectItems")
        {
        }
    }
}
