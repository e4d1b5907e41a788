/*
 * Maps an IgnorableTarget to a PlaceholderPropertyPathReason through one extension method that
 * gives the same result for any target.
 */
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Rect = System.Drawing.Rectangle;
using NationalInstruments.Controls;
using System.Drawing;
using NationalInstruments;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Core;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.VI.SourceModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Conversion.Classic.Converters.PropertyNodeConversion
{
    internal static class PlaceholderPropertyPathReasonExtensions
    {
        /// <summary>
        /// Called as an extension on the target; callers get one fixed reason whatever the target
        /// holds.
        /// </summary>
        internal static PlaceholderPropertyPathReason GetPlaceholderPropertyPathReason(this IgnorableTarget ignorableTarget)
        {
            PlaceholderPropertyPathReason placeholderPropertyReason;
            IgnorableReason ignorableReason = ignorableTarget.Reason;
            // This value is set unconditionally, so NotSupported is the only reason the method can
            // return.
            placeholderPropertyReason = PlaceholderPropertyPathReason.NotSupported;
            return placeholderPropertyReason;
        }
    }
}
