namespace NationalInstruments.SourceModel
{
    // Written new: the name of the property that holds the type definitions a panel element is bound to (318's
    // TypeDefinitionSupport attaches it to visual models; 309's type definition rules pick its changes out of a
    // transaction by this name).
    public abstract partial class VisualModel
    {
        /// <summary>The name of the type definition targets property of a visual model (the name its changes carry).</summary>
        public const string TypeDefinitionTargets = "TypeDefinitionTargets";
    }
}
