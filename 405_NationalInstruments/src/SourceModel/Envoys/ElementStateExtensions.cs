namespace NationalInstruments.SourceModel.Envoys
{
    // Written new (declared in no part): the state test 288's data pane makes on the envoys of its items.

    /// <summary>
    /// Tests of the state of model content.
    /// </summary>
    public static class ElementStateExtensions
    {
        /// <summary>Gets whether an envoy has been taken out of its owner (its item was deleted).</summary>
        public static bool IsDetached(this Envoy envoy)
        {
            return envoy.IsDeleted;
        }
    }
}
