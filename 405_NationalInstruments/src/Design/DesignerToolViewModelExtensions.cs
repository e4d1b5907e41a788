// Written new (declared in no part): a tool's CancelPendingOperations, which the palette search calls before it selects
// or drags a hit so the hit does not mix with a press or drag the tool has not finished.
namespace NationalInstruments.Design
{
    /// <summary>What the users of a designer's tool ask of any tool.</summary>
    public static class DesignerToolViewModelExtensions
    {
        /// <summary>Drops the operation the tool has started and not finished (the selection tool's press and drag);
        /// a tool with none is left as it is.</summary>
        /// <param name="tool">The tool.</param>
        public static void CancelPendingOperations(this IDesignerToolViewModel tool)
        {
            (tool as SelectionToolViewModel)?.CancelPendingOperations();
        }
    }
}
