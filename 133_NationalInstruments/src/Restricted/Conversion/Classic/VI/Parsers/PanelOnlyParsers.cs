using System.ComponentModel.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.ResourceFile;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Heap.Mutation;

namespace NationalInstruments.Restricted.Conversion.Classic.VI.Parsers
{
    /// <summary>
    /// Written new (CustomControl and GlobalVirtualInstrument ask for it, no file declares it): parses a file that
    /// holds a front panel and no diagram of its own (a custom control, a global VI), with the steps and in the order
    /// of the VI parser: the save record, the types, description, links, dataspace, strings, fonts, icon and panel
    /// heap, the heap's mutations, then the stored password.
    /// </summary>
    internal class PanelOnlyVirtualInstrumentParser : VirtualInstrumentBaseParser
    {
        internal PanelOnlyVirtualInstrumentParser(VirtualInstrumentBase vi, ResourceStore store)
            : base(vi, store)
        {
        }

        public LoadResult Parse(IMessageLog errorLog)
        {
            errorLog.VerifyArgumentIsNotNull(nameof(errorLog));
            var result = ParseSaveRecord(errorLog);
            if (result != LoadResult.Success)
            {
                return result;
            }

            try
            {
                ParseTypes(errorLog);
                ParseDescriptionAndHelpTags(errorLog);
                ParseLibraryName(errorLog);
                ParseLinks(ResourceTypeFourLetterId.FPHeapLink, VI.Host, errorLog);
                ParseDataspace(errorLog);
                ParseStringResources();
                ParseFonts(errorLog);
                ParseIcon();
                var parsingState = new HeapParsingState();
                ParsePanelHeap(parsingState, errorLog);
                parsingState.PatchParsers();
                if (!VI.Settings.SkipLoadMutations)
                {
                    VI.Host.GetSharedExportedValue<HeapObjectMutationController>().RunAllMutations(errorLog);
                }

                VI.InitializeReachableObjects();
                if (ConversionHelper.IsMD5Forbidden())
                {
                    return LoadResult.MD5HashingForbidden;
                }

                VI.StoredPasswordData = Password.ParsePassword(Store, errorLog);
                VI.PasswordIngredients = Password.ExtractPasswordIngredients(Store, VI.ConnectorPaneType, VI.Version, VI.StringEncoding, errorLog);
                return LoadResult.Success;
            }
            catch (System.Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                ConversionEventSource.Log.ExceptionLoadingFile(Path, ex);
                return LoadResult.ParseFailure;
            }
        }
    }

    /// <summary>
    /// Makes the parser of a custom control.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class CustomControlParserFactory
    {
        internal PanelOnlyVirtualInstrumentParser CreateInstance(ResourceStore store, CustomControl customControl)
        {
            return new PanelOnlyVirtualInstrumentParser(customControl, store);
        }
    }

    /// <summary>
    /// Makes the parser of a global VI.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class GlobalVirtualInstrumentParserFactory
    {
        internal PanelOnlyVirtualInstrumentParser CreateInstance(GlobalVirtualInstrument globalVI, ResourceStore store)
        {
            return new PanelOnlyVirtualInstrumentParser(globalVI, store);
        }
    }
}
