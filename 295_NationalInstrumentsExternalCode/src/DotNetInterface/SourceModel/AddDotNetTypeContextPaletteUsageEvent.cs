using System;
using System.Diagnostics;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.UsageDataLogging;

namespace NationalInstruments.ExternalCode.DotNetInterface.SourceModel
{
    /// <summary>
    /// Class that logs usage events for interactions with the Add .NET Type context palette.
    /// </summary>
    internal class AddDotNetTypeContextPaletteUsageEvent
    {
        /// <summary>
        /// Keyword for CEIP that is sent up to determine usage
        /// </summary>
        public const string CeipKeyword = "NG_ADD_DOTNET_TYPE_CONTEXT_PALETTE_CLICK";

        /// <summary>
        /// Unique identifier passed along with the logged usage data.
        /// </summary>
        public const string CeipUniqueIdentifier = "]NKSKN^[XT[^hWORVXcLbcWK[L^cLM[PMZ";
        
        /// <summary>
        ///  PerfMon counter for the context palette menu
        /// </summary>
        public const string AddDotNetTypeContextPaletteShownCounterName = "NG_ADD_DOTNET_TYPE_CONTEXT_PALETTE_SHOWN";
        
        /// <summary>
        /// Private constructor; the class is used only through its static members.
        /// </summary>
        private AddDotNetTypeContextPaletteUsageEvent()
        {
        }

        /// <summary>
        /// Notify that the add .NET type context palette shown
        /// </summary>
        public static void RecordAddDotNetTypeContextPaletteShown()
        {
            // Counted on every showing, whether or not usage logging is enabled, unlike the click
            // event below.
            CoreEventSource.Log.RecordUsageCount(AddDotNetTypeContextPaletteShownCounterName);
        }

        /// <summary>
        /// Start logging a click upon the Add .NET Type context palette
        /// </summary>
        /// <param name="dotNetTypePaletteCategory">the palette category we're recording data about</param>
        /// <returns>RAII pattern object. Event is recorded when object is disposed.</returns>
        public static IDisposable StartLoggingClickUsageEvent(ExportDotNetTypePaletteCategory dotNetTypePaletteCategory)
        {
            // When logging is off this returns null, so callers must guard their using statement
            // or dispose call against null.
            if (CoreEventSource.Log.IsUsageLoggingEnabled())
            {
                var saveData = new AddDotNetTypeContextPaletteClickCeipData();
                // Only a type that was converted earlier is looked up here; the count below is
                // taken from whatever this returns.
                Type clrType = DotNetTypeParseHelperDeprecated.GetTypeIfPreviouslyConverted(dotNetTypePaletteCategory.DotNetValriTor);
                saveData.PaletteItemsAddedCount = DotNetInterfaceTypePaletteCategory.GetPaletteItemsCount(clrType);
                // The stopwatch starts after the item count is taken, so the logged time covers
                // only the work done inside the caller's using block.
                Stopwatch stopwatch = Stopwatch.StartNew();
                // The event is logged only when the returned object is disposed; if it is never
                // disposed, nothing is sent.
                return new DisposeAction(() => FinishLoggingCeipData(saveData, stopwatch));
            }
            return null;
        }

        private static void FinishLoggingCeipData(AddDotNetTypeContextPaletteClickCeipData saveData, Stopwatch stopwatch)
        {
            // Stopping first fixes the elapsed time before the logging call, so the logging itself
            // is not counted.
            stopwatch.Stop();
            saveData.TimeToPopulatePaletteItemsInMs = stopwatch.ElapsedMilliseconds;
            CoreEventSource.Log.LogUsage(CeipKeyword, saveData, CeipUniqueIdentifier);
        }

        /// <summary>
        /// Class that contains data we can use for CEIP
        /// </summary>
        private class AddDotNetTypeContextPaletteClickCeipData
        {
            /// <summary>
            /// How long it took to populate the palette
            /// </summary>
            public long TimeToPopulatePaletteItemsInMs { get; set; }

            /// <summary>
            /// How many controls were added to the palette
            /// </summary>
            public int PaletteItemsAddedCount { get; set; }
        }
    }
}
