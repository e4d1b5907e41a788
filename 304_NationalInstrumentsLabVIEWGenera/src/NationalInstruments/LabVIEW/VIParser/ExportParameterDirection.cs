/*
 * Lists the export directions for VI parameters, with separate values for error-cluster input and
 * output.
 */
namespace NationalInstruments.LabVIEW.VIParser
{
    public enum ExportParameterDirection
    {
        DirectionIn,
        DirectionOut,
        DirectionInOut,
        DirectionID,
        DirectionOutD,
        DirectionIOD,
        ErrorClusterIn,
        ErrorClusterOut
    }
}
