namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// The writer and reader of panel models' property expressions. A model expression (a reference to another model)
    /// is resolved after parsing, in the post-parse fixup of this name, which other fixups are ordered after.
    /// </summary>
    public class PropertyExpressionSerializer
    {
        /// <summary>The name of the post-parse fixup that resolves model expressions.</summary>
        public const string ResolveModelExpressionFixupName = "ResolveModelExpression";
    }
}
