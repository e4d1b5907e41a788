namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// The property names the array constant's view model reads from its models' change notifications (the names
    /// ArrayBehavior and Literal enlist) and raises for its own bound properties.
    /// Written new: declared in no part; ArrayConstantViewModel is its caller.
    /// </summary>
    internal static class SharedPropertyStrings
    {
        public const string DataType = "DataType";
        public const string BackgroundImageData = "BackgroundImageData";
        public const string HorizontalScrollBarVisibility = "HorizontalScrollBarVisibility";
        public const string VerticalScrollBarVisibility = "VerticalScrollBarVisibility";
        public const string VisibleRows = "VisibleRows";
        public const string VisibleColumns = "VisibleColumns";
        public const string IndexEditorWidth = "IndexEditorWidth";
        public const string Orientation = "Orientation";
        public const string IndexVisibility = "IndexVisibility";
        public const string DefaultElementValue = "DefaultElementValue";
        public const string TypeDefinitionTargets = NationalInstruments.SourceModel.VisualModel.TypeDefinitionTargets;
        public const string TypeAppearanceProperty = "TypeAppearanceProperty";
        public const string ArrayElementViewModel = "ArrayElementViewModel";
    }
}
