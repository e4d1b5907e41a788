namespace NationalInstruments.Reporting.OpenXML
{
    /// <summary>
    /// <para>ExcelString represents the OOXML/MS Excel String data-type for an excel cell.</para>
    /// <para>ExcelString : The value element currently has some text that's stored in the shared string table, so it will not be read from the sheet itself.</para>
    /// 
    /// <para>ExcelNumber represents the OOXML/MS Excel Number data-type for an excel cell.</para>
    /// <para>ExcelNumer : (Default) The value element currently contains a number. The value has no type-designator.</para>
    /// 
    /// <para>ExcelDate represents the OOXML/MS Excel Date data-type for an excel cell.</para>
    /// <para>ExcelDate : The value element contains a date (encoded as ISO8601 text).</para>
    /// </summary>
    public enum ExcelCellDataType // The System.TypeCode list does not align with OOXML.
    {
        /// <summary>
        /// Data-type indicator: the value element currently has some text
        /// that's stored in the shared string table, so it will not be read from the sheet itself.
        /// </summary>
        ExcelString,
        /// <summary>
        /// (Default) Data-type indicator: The value element currently contains a number. 
        /// The value has no type-designator.
        /// </summary>
        ExcelNumber,
        /// <summary>
        /// Data-type indicator: The value element contains a date (encoded as ISO8601 text).
        /// </summary>
        ExcelDate
    }
}
