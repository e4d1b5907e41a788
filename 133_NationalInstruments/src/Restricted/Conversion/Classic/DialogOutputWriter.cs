/*
 * Collects one record per converted file in an in-memory list that callers read through Items.
 * Each record holds the original path, the start and end times and the message log. Output only
 * appends, and the begin and end run hooks do nothing, so the list grows for as long as the writer
 * lives.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.Conversion.Classic
{
    /// <summary>
    /// Outputter responsible for displaying results to the user
    /// </summary>
    [Export(typeof(BaseOutputWriter))]
    [PartNotDiscoverable]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    class DialogOutputWriter : BaseOutputWriter
    {
        private readonly List<ConvertedItem> _items = new List<ConvertedItem>();

        public IReportStatus ReportStatus
        {
            get;
            set;
        }

        /// <summary>
        /// Returns the backing list itself, not a copy, so changes made through it change the
        /// collected items.
        /// </summary>
        public IList<ConvertedItem> Items
        {
            get
            {
                return _items;
            }
        }

        public override void BeginTestRun()
        {
        }

        public override void EndTestRun()
        {
        }

        public override void Output(ConversionPackage package, LVPath path, LVPath nextGenFilePath, QualifiedName nextGenFileQualifiedName, DateTime startTime, DateTime endTime, IMessageLog messageLog)
        {
            // The package, the converted-file path and the qualified name are not kept; only the
            // original path goes into the record.
            _items.Add(new ConvertedItem { StartTime = startTime, EndTime = endTime, Path = path, Log = messageLog });
        }
    }
}
