/*
 * Exposes Excel report operations through opaque IntPtr handles, so callers never hold the report
 * object itself. NewReport builds an ExcelReportInternal and, only if document creation succeeds,
 * wraps it in a GCHandle whose IntPtr is returned. Every other method turns that pointer back into
 * the report through ReportFromPtr and then forwards the call. CloseReport frees the handle and
 * disposes the report, so it must be the last call made with a given pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.Reporting.OpenXML
{
    public static class ExcelReport
    {
        internal class ReportFromPtr
        {
            public bool NoError => ErrorCode == ExcelReportErrorCode.None;

            public ExcelReportErrorCode ErrorCode { get; }

            public GCHandle Handle { get; }

            public ExcelReportInternal Report { get; }

            public ReportFromPtr(IntPtr reportPtr)
            {
                try
                {
                    Handle = GCHandle.FromIntPtr(reportPtr);
                    // The as-cast yields null when the handle's target is some other type, and the
                    // null check below then reports it.
                    Report = Handle.Target as ExcelReportInternal;
                }
                catch (InvalidOperationException)
                {
                    // GCHandle.FromIntPtr throws this for IntPtr.Zero, which NewReport leaves in
                    // place when creation fails.
                    ErrorCode = ExcelReportErrorCode.InvalidReportReference;
                }

                if (Report == null)
                {
                    ErrorCode = ExcelReportErrorCode.InvalidReportReference;
                }
            }

            /// <summary>
            /// Runs the delegate only when the pointer resolved to a report, so the delegate can
            /// use Report without checking it; whatever code the delegate returns is passed through
            /// unchanged.
            /// </summary>
            public static ExcelReportErrorCode RunIfValidReportAndReturnError(IntPtr reportPtr, Func<ReportFromPtr, ExcelReportErrorCode> reportFunction)
            {

                var reportFromPointer = new ReportFromPtr(reportPtr);
                if (!reportFromPointer.NoError)
                {
                    return reportFromPointer.ErrorCode;
                }

                return reportFunction(reportFromPointer);
            }
        }

        public static ExcelReportErrorCode NewReport(string filePath, string initialWorksheetName, bool fromTemplate, out IntPtr reportPtr)
        {
            var report = new ExcelReportInternal(filePath);
            var result = report.CreateExcelDocument(initialWorksheetName, fromTemplate);
            // On failure the caller gets IntPtr.Zero, and passing that to the other methods
            // returns InvalidReportReference.
            reportPtr = IntPtr.Zero;

            if (result == ExcelReportErrorCode.None)
            {
                // The GCHandle keeps the report reachable while the caller holds only the IntPtr,
                // and it stays allocated until CloseReport frees it.
                reportPtr = (IntPtr)GCHandle.Alloc(report);
            }
            return result;
        }

        public static ExcelReportErrorCode CreateExcelSheet(IntPtr reportPtr, string worksheetName)
        {
            return ReportFromPtr.RunIfValidReportAndReturnError(reportPtr, ptr => ptr.Report.CreateWorksheet(worksheetName));
        }

        public static ExcelReportErrorCode WriteExcelArray(IntPtr reportPtr, string worksheetName, string[] data, string[] columnnames, int rows, int cols, ExcelCellDataType datatype)
        {
            return ReportFromPtr.RunIfValidReportAndReturnError(reportPtr, ptr => ptr.Report.WriteExcelStringArray(worksheetName, data, columnnames, rows, cols, datatype));
        }
        
        public static ExcelReportErrorCode InsertExcelChart(IntPtr reportPtr, string worksheetName, string[] xDataNames, string[] yDataNames, int startColumn, int endColumn, int startRow, int endRow)
        {
            return ReportFromPtr.RunIfValidReportAndReturnError(reportPtr, ptr => ptr.Report.InsertChartToSheet(worksheetName, xDataNames, yDataNames, startColumn, endColumn, startRow, endRow));
        }

        public static ExcelReportErrorCode CloseReport(IntPtr reportPtr)
        {
            return ReportFromPtr.RunIfValidReportAndReturnError(reportPtr, data =>
                                                                {
                                                                    // Once freed, this pointer no longer refers to the
                                                                    // report and must not be passed to any method again.
                                                                    data.Handle.Free();
                                                                    data.Report.Dispose();
                                                                    return ExcelReportErrorCode.None;
                                                                });
        }
    }
}
