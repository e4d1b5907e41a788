using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.PanelCommon.Design;
using System.ComponentModel.Composition;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.FileTypes.RuntimeMenu
{
    /// <summary>
    /// Class capable of Loading/Unloading a classic RTM file.
    /// </summary>
    public class ClassicRuntimeMenu : ClassicFile
    {
        /// <summary>
        /// Tells the conversion runner which next-generation file extension to produce and which
        /// converter handles a run-time menu entry.
        /// </summary>
        private class RuntimeMenuConversionEntryConfiguration : ConversionEntryConfiguration
        {
            public override string NextGenExtension
            {
                get { return MenuDocumentType.FileExtension; }
            }

            public override IEnumerable<object> GetConversionEntryServices(ConversionEntry conversionEntry)
            {
                // Supplies exactly one service: a menu converter built from the entry's own host,
                // with the entry's error log.
                return new RuntimeMenuFileConverter(conversionEntry.Host, conversionEntry).ToEnumerable();
            }
        }

        /// <summary>
        /// Gets or sets flags for the menu.
        /// </summary>
        public int Flags { get; internal set; }

        /// <summary>
        /// Gets or sets the country code for the font of the menu.
        /// </summary>
        public int FontCountryCode { get; internal set; }

        /// <summary>
        /// Gets or sets the platform for the font of the menu.
        /// </summary>
        public int FontPlatform { get; internal set; }

        /// <summary>
        /// Gets or sets the Latin font value for the menu.
        /// </summary>
        public int LatinFont { get; internal set; }

        /// <summary>
        /// Gets or sets the root menu item for the entire menu.
        /// </summary>
        public RuntimeMenuItem RootItem { get; internal set; }

        /// <summary>
        /// Initializes a new instance of the ClassicRuntimeMenu class taking in a
        /// composition host and a path.
        /// </summary>
        /// <param name="host">
        /// A composition host backing the composable components the Classic Runtime Menu 
        /// object will need.
        /// </param>
        /// <param name="path">
        /// A LVPath structure pointing to a location which contains or will contain this Classic Runtime Menu object's
        /// data.
        /// </param>
        public ClassicRuntimeMenu(ICompositionHost host, LVPath path)
            : base(host, path)
        {
        }

        /// <summary>
        /// Gets the Classic file type for this file.
        /// </summary>
        public override ClassicFileType FileType
        {
            // ClassicRuntimeMenuType is a shared MEF part, so every call returns the same
            // instance.
            get { return Host.GetSharedExportedValue<ClassicRuntimeMenuType>(); }
        }

        /// <summary>
        /// Loads the runtime menu from the given stream asynchronously.
        /// </summary>
        /// <param name="stream">Data representing a runtime menu.</param>
        /// <returns>A task that determines if the load succeeded.</returns>
        protected override Task<NationalInstruments.Conversion.Classic.LoadResult> LoadInternal(Stream stream)
        {
            LoadResult result;
            // The signature check reads from the stream before parsing does. ParseRunTimeMenu then
            // expects the stream to sit just past the signature, so these two calls must stay in
            // this order on the same stream.
            RuntimeMenuParser runTimeParser = Host.GetSharedExportedValue<RuntimeMenuParser>();
            if (!runTimeParser.IsValidRuntimeMenu(stream))
            {
                // A missing or unreadable signature is a parse failure. A wrong version is
                // reported separately by the parser as UnsupportedVersion.
                result = LoadResult.ParseFailure;
            }
            else
            {
                result = runTimeParser.ParseRunTimeMenu(stream, this);
            }

            // All parsing is synchronous; the result is only wrapped in a completed task to fit
            // the async base contract.
            return Task.FromResult<LoadResult>(result);
        }

        /// <summary>
        /// A Noop.  This method must be implemented because we derive from a
        /// ClassicFile object that requires this method to be implemented.
        /// </summary>
        protected override void UnloadInternal()
        {
        }

        /// <summary>
        /// Gets the conversion entry configuration.
        /// </summary>
        /// <param name="conversionEntryBuilder">
        /// The conversion entry builder to use.
        /// </param>
        /// <returns>
        /// The conversion entry configuration.
        /// </returns>
        public override ConversionEntryConfiguration GetConversionEntryConfiguration(
                ConversionEntryBuilder conversionEntryBuilder)
        {
            // Returns a new configuration on each call; it holds no state.
            return new RuntimeMenuConversionEntryConfiguration();
        }
    }
}
