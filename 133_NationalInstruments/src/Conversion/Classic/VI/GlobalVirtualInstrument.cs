using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Restricted.Conversion.Classic.VI;
using NationalInstruments.Restricted.Conversion.Classic.VI.Parsers;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.ResourceFile;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Conversion.Classic.VI
{
    /// <summary>
    /// Implements the independent G representation of a Global Virtual Instrument.
    /// </summary>
    public class GlobalVirtualInstrument : VirtualInstrumentBase
    {
        /// <summary>
        /// Initializes an instance of the <see cref="GlobalVirtualInstrument"/> class.
        /// </summary>
        public GlobalVirtualInstrument(ICompositionHost host, LVPath path) : base(host, path)
        {
        }

        /// <summary>
        /// Gets the GlobalVirtualInstrumentType instance from the shared export.
        /// </summary>
        /// <returns>
        /// The GlobalVirtualInstrumentType.
        /// </returns>
        public override ClassicFileType FileType => Host.GetSharedExportedValue<ClassicGlobalFileType>();

        /// <summary>
        /// Gets the owner library linkref if the GVI is not top-level.
        /// </summary>
        /// <value>
        /// The owner library linkref.
        /// </value>
        internal override VIToLibLinkRef OwnerLibraryLinkref =>
            LinkRefs?[LinkObjType.VILinkObj].OfType<VIToLibLinkRef>().FirstOrDefault();

        /// <summary>
        /// Determines if the provided <paramref name="heapObject"/> will get converted.
        /// </summary>
        /// <param name="heapObject">Heap object to test.</param>
        /// <returns>
        /// <see langword="true"/> If the <paramref name="heapObject"/> will convert; otherwise,
        /// <see langword="false"/>.
        /// </returns>
        public override bool WillConvertBasicObject(BasicObject heapObject)
        {
            // A global VI holds only front panel data, so no heap object is filtered out as it may
            // be for other VI kinds.
            return true; // everything on the GVI heap should be converted
        }

        /// <summary>
        /// This method returns a <see cref="ConversionEntryConfiguration"/> object for the <see cref="GlobalVirtualInstrument"/> instance, with respect
        /// to the given <see cref="ConversionEntryBuilder"/> instance. This configuration identifies how the converter will process the GVI.
        /// </summary>
        /// <param name="conversionEntryBuilder">
        /// The instance of the <see cref="ConversionEntryBuilder"/> to identify the conversion configuration of the global VI.
        /// </param>
        /// <returns>
        /// The <see cref="ConversionEntryConfiguration"/> indicating how the global VI will be converted.
        /// </returns>
        public override ConversionEntryConfiguration GetConversionEntryConfiguration(
            ConversionEntryBuilder conversionEntryBuilder)
        {
            // Only files whose VIType is Global get the real configuration; any other VIType
            // loaded through this class aborts with a file-type-not-supported message.
            if (this.VIType == VIType.Global)
            {
                return new GlobalVirtualInstrumentConversionEntryConfiguration();
            }

            return new AbortingConversionEntryConfiguration(
                ConversionMessageFactory.FileTypeNotSupported(this.VIType.ToString()));
        }

        #region Loader

        internal override LoadResult LoadFromStore(ResourceStore resourceStore)
        {
            // Parsing must succeed before access is validated; a failed parse result is returned
            // unchanged and access is never checked.
            var result =
                Host.GetSharedExportedValue<GlobalVirtualInstrumentParserFactory>()
                    .CreateInstance(this, resourceStore)
                    .Parse(ErrorLog);

            if (result == LoadResult.Success)
            {
                result = ValidateAccess();
            }

            return result;
        }

        /// <summary>
        /// Left empty so that link references on a global VI are never pruned, even when nothing
        /// appears to use them.
        /// </summary>
        protected override void RemoveUnusedObjectsFromLinkRefs()
        {
        }

        /// <summary>
        /// Gathers a list of all objects of specific types grouped as a <see cref="FileDependenciesSet"/>
        /// that this <see cref="ClassicFile"/> instance depends on.
        /// </summary>
        /// <returns>
        /// The file dependency set indicating the various dependencies.
        /// </returns>
        protected override FileDependenciesSet DoPopulateDependencies()
        {
            // Only the first exported global converter factory is used; with none exported,
            // dependency gathering falls back to the base class.
            var converterFactory = Host.GetSharedExportedValues<IGlobalConverterFactory>().FirstOrDefault();
            return converterFactory != null ? converterFactory.CreateDependencies(Host, this) : base.DoPopulateDependencies();
        }

        /// <summary>
        /// Gets the dependencies the controller on the front panel relies on.
        /// </summary>
        /// <param name="controller">Controller to query for dependencies.</param>
        /// <returns>
        /// All of the file dependencies for the <paramref name="controller"/>.
        /// </returns>
        public IEnumerable<FileDependency> GetFrontPanelControllerDependencies(FrontPanelController controller)
        {
            // A set is used so a dependency reached from several nodes under the controller is
            // reported once.
            var dependencies = new HashSet<FileDependency>();
            BasicObjectHeapTraverser.Traverse(
                controller,
                obj => dependencies.AddRange(CreateDependenciesFromNode(obj)));
            return dependencies;
        }

        #endregion

        #region GlobalVirtualInstrumentConversionEntryConfiguration class

        /// <summary>
        /// Builds the converter for a global VI and places the result as a library member when the
        /// file belongs to one.
        /// </summary>
        private class GlobalVirtualInstrumentConversionEntryConfiguration : ConversionEntryConfiguration
        {
            /// <summary>
            /// Global VIs convert to shared resource collections, hence the .grsc extension rather
            /// than the VI extension.
            /// </summary>
            public override string NextGenExtension => ".grsc";

            public override IEnumerable<object> GetConversionEntryServices(
                ConversionEntry conversionEntry)
            {
                var host = conversionEntry.Host;
                var classicGvi = (GlobalVirtualInstrument)conversionEntry.ClassicFile;

                // As in dependency gathering, only the first factory counts; when none is exported
                // the entry gets an aborting converter instead of failing silently.
                var converterFactory = host.GetSharedExportedValues<IGlobalConverterFactory>().FirstOrDefault();

                if (converterFactory != null)
                {
                    return converterFactory.CreateConverterInstance(host, conversionEntry, classicGvi)
                        .ToEnumerable<ClassicFileConverter>();
                }
                else
                {
                    return
                        new AbortingConverter(
                                host,
                                conversionEntry,
                                ConversionMessageFactory.FileTypeNotSupported(classicGvi.VIType.ToString()))
                            .ToEnumerable();
                }
            }

            public override ComponentElementDescriptor GetComponentDescriptor(
                ConversionEntryBuilder conversionEntryBuilder)
            {
                // A global VI inside a library must be described as a member of its root library
                // so it lands in that library in the output.
                if (conversionEntryBuilder.File.RootLibrary is LibraryFile libraryFile)
                {
                    return libraryFile.CreateMemberDescriptor(conversionEntryBuilder.File);
                }
                else
                {
                    return base.GetComponentDescriptor(conversionEntryBuilder);
                }
            }
        }
        #endregion
    }
}
