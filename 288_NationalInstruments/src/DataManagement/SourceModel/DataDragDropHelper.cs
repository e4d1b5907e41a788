namespace NationalInstruments.DataManagement.SourceModel
{
    // Written new (declared in no part): the formats under which a dragged data item travels on the drag's data object.
    // The data pane's drag service (288) puts the item's name, type, value and identifier on it; the data tool (288), the
    // DSP diagram (238) and the analysis panels' signal inputs (278) read them where the item is dropped.

    /// <summary>
    /// The data object formats of a dragged data item.
    /// </summary>
    public static class DataDragDropHelper
    {
        /// <summary>The format of the item's name (a string).</summary>
        public const string NameFormatString = "NationalInstruments.DataManagement.DataName";

        /// <summary>The format of the item's data type (a ValriTor).</summary>
        public const string TypeFormatString = "NationalInstruments.DataManagement.DataType";

        /// <summary>The format of the item's value.</summary>
        public const string ValueFormatString = "NationalInstruments.DataManagement.DataValue";

        /// <summary>The format of the item's identifier (where the data comes from).</summary>
        public const string IdentifierFormatString = "NationalInstruments.DataManagement.DataIdentifier";
    }
}
