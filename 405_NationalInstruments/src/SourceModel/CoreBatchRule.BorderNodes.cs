// Written new: the tag the context palette windows put on the transaction of a drop.
namespace NationalInstruments.SourceModel
{
    public partial class CoreBatchRule
    {
        /// <summary>The name of the tag that keeps the border nodes of a transaction's elements from being deleted
        /// automatically while the elements are placed.</summary>
        public const string DoNotAutoDeleteBorderNodesTag = "NI.PF.DoNotAutoDeleteBorderNodes";
    }
}
