namespace NationalInstruments.Reporting.OpenXML
{
    /// <summary>
    /// Error codes returned from Excel Report.
    /// </summary>
    public enum ExcelReportErrorCode
    {
        /// <summary>
        /// Enum value which indicates no error.
        /// </summary>
        None = 0,
        /// <summary>
        /// Enum value  which indicates unknown error from Report Generation engine.
        /// </summary>
        InternalError,
        /// <summary>
        /// Enum value which indicates report creation, open or save to location which is not exist.
        /// </summary>
        InValidPath,
        /// <summary>
        /// Value indicating the sheet name  empty . 
        /// </summary>
        EmptySheetName,
        /// <summary>
        /// Enum value which indicates the current process does not have the permissions 
        /// required to access the file Or the file is opened by the user, Or file is in read-only mode.
        /// </summary>
        PermissionError,
        /// <summary>
        /// Value indicating the path is empty.
        /// </summary>
        EmptyPath,
        /// <summary>
        /// Enum value which indicates invalid workbook/report reference value used. 
        /// </summary>
        InvalidReportReference,
        /// <summary>
        /// Enum value which indicates the sheetName  is invalid because it contains invalid character[\\  /  *  [  ]  :  ?]
        /// </summary>
        InvalidCharInSheetName,
        /// <summary>
        /// Enum value which indicates the sheetName  is invalid because length of sheetName is invalid.
        /// </summary>
        InvalidLenghtOfSheetName,
        /// <summary>
        /// Enum value which indicates the sheetName  is invalid because it contains invalid keyword ("History")
        /// </summary>
        InvalidKeyWordInSheetName,
        /// <summary>
        /// Enum value which indicates the columnName  is invalid because it contains invalid character[\\  /  *  ?  :  [  ]]
        /// </summary>
        InvalidCharColumnName,
        /// <summary>
        /// Enum value which indicates the columnName is invalid because length of column name is invalid.
        /// </summary>
        InvalidLengthOfColumnName,
        /// <summary>
        /// Enum value which indicates the columnName is invalid because it contains invalid cell reference collection.
        /// </summary>
        InvalidReferenceInColumnName,
        /// <summary>
        /// Enum value which indicates the sheetName is invalid because it contains invalid keyword or sheet wih name not exist in the workbook.
        /// </summary>
        InvalidKeywordOrNotExistingColumnName,
        /// <summary>
        /// Enum value which indicates the column  number is out of bound
        /// </summary>
        ColumnsOutOfBounds,
        /// <summary>
        /// Enum value which indicates the row number is out of bound
        /// </summary>
        RowsOutOfBounds,
        /// <summary>
        /// Enum value indicating the unsupported file format . Currently support xlsx and xlsm only
        /// </summary>
        InvalidFileFormat,
    }
}
