/*
 * Parses a polymorphic VI from its resource store after the save record has loaded successfully.
 * It rejects files whose VI type is not Poly or that contain a Conglomerate resource, then parses
 * the shared VI resources in a fixed order, including the diagram heap. It then collects the
 * linked InstrumentUse nodes from the block diagram and pairs each one by position with a menu
 * name and a selector name to build the instance records. Password data is read last unless MD5
 * hashing is forbidden. Exceptions accepted by the ShouldExceptionBeCaught filter become
 * ParseFailure.
 */
using System.Collections.Generic;
using System.IO;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.ResourceFile;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Heap.Mutation;

namespace NationalInstruments.Restricted.Conversion.Classic.VI.Parsers
{
   /// <summary>
   /// Class that does conversion work on a PolyVirtualInstrument that has not yet been loaded into memory.
   /// </summary>
   internal class PolyVirtualInstrumentParser : VirtualInstrumentBaseParser
   {
      /// <summary>
      /// The same object is passed to the base constructor; this field keeps it typed as
      /// PolyVirtualInstrument for the poly-specific members.
      /// </summary>
      private readonly PolyVirtualInstrument _polyVI;

      /// <summary>
      /// Initializes a new instance of the <see cref="PolyVirtualInstrumentParser"/> class.
      /// </summary>
      /// <param name="polyVI">To polyVI wrapping this parser.</param>
      /// <param name="resourceStore">Resource store for polyVI.</param>
      internal PolyVirtualInstrumentParser(PolyVirtualInstrument polyVI, ResourceStore resourceStore)
         : base(polyVI, resourceStore)
      {
         _polyVI = polyVI;
      }

      /// <summary>
      /// Gets the Composition Host.
      /// </summary>
      public ICompositionHost Host => _polyVI.Host;

      /// <summary>
      /// Parses the VI.
      /// </summary>
      /// <param name="errorLog">Error log to use if we can't parse the VI fully.</param>
      /// <returns>A LoadResult.</returns>
      public LoadResult Parse(IMessageLog errorLog)
      {
         Verifier.VerifyArgumentIsNotNull(errorLog, "errorLog");
         // The rest of the parse runs only on Success; any other save-record result is returned
         // unchanged at the end.
         var result = ParseSaveRecord(errorLog);
         if (result == LoadResult.Success)
         {
            if (_polyVI.VIType != VIType.Poly)
            {
               return LoadResult.SubFileTypeNotSupported;
            }

            // A Conglomerate resource makes the load fail with FormatNotSupported before any other
            // resource is parsed.
            if (Store.Types.ContainsKey(ResourceTypeFourLetterId.Conglomerate))
            {
               return LoadResult.FormatNotSupported;
            }

            try
            {
               ParseTypes(errorLog);

               ParseDescriptionAndHelpTags(errorLog);

               ParseLibraryName(errorLog);

               ParseLinks(ResourceTypeFourLetterId.VILink, Host, errorLog);
               ParseLinks(ResourceTypeFourLetterId.BDHeapLink, Host, errorLog);

               ParseDataspace(errorLog);

               ParseStringResources();

               ParseIcon();

               var heapParsingState = new HeapParsingState();
               ParseDiagramHeap(heapParsingState, errorLog);
               // PatchParsers runs on the state that ParseDiagramHeap just filled, so it sees
               // every object parsed from the heap.
               heapParsingState.PatchParsers();

               // When the settings ask to skip load mutations, the heap is used exactly as parsed.
               if (!_polyVI.Settings.SkipLoadMutations)
               {
                  var parseController = Host.GetSharedExportedValue<HeapObjectMutationController>();
                  parseController.RunAllMutations(errorLog);
               }
              
               _polyVI.InitializeReachableObjects();

               // These two lists are filled together, so index i in both refers to the same
               // InstrumentUse. The traversal order decides which menu and selector name each
               // instance receives.
               var instrumentUsePaths = new List<LVPath>();
               var instrumentUseQualifiedNames = new List<QualifiedName>();
               BasicObjectHeapTraverser.Traverse(_polyVI.BlockDiagram, obj =>
               {
                  var node = obj as InstrumentUse;
                  // Nodes without a Linkref are skipped, so they get no instance record and use up
                  // no name index.
                  if (node?.Linkref != null)
                  {
                     instrumentUsePaths.Add(node.Linkref.Path);
                     instrumentUseQualifiedNames.Add(node.Linkref.QualifiedName);
                  }
               });

               List<string> menuNames;
               List<string> selectorNames;
               ParsePolyVIResources(errorLog, out menuNames, out selectorNames);

               var instances = new List<PolyVirtualInstrumentInstanceRecord>();

               // Names are matched by position. With three instrument uses and menuNames ["A",
               // "B"], the instances are named A, B and B.
               for (int i = 0; i < instrumentUsePaths.Count; ++i)
               {
                  string name = GetInstanceName(menuNames, i);
                  string selectorName = GetInstanceName(selectorNames, i);
                  instances.Add(new PolyVirtualInstrumentInstanceRecord(instrumentUsePaths[i], instrumentUseQualifiedNames[i], name, selectorName));
               }

               _polyVI.Instances = instances;

               // Instances are already stored on the VI at this point, so only the password data
               // is skipped when MD5 is forbidden.
               if (ConversionHelper.IsMD5Forbidden())
               {
                  result = LoadResult.MD5HashingForbidden;
               }
               else
               {
                  _polyVI.StoredPasswordData = Password.ParsePassword(Store, errorLog);
                  _polyVI.PasswordIngredients = Password.ExtractPasswordIngredients(Store, _polyVI.ConnectorPaneType, _polyVI.Version, _polyVI.StringEncoding, errorLog);
                  result = LoadResult.Success;
               }
            }
            catch (System.Exception ex) when (ex.ShouldExceptionBeCaught())
            {
               // Any Instances or other state set before the exception stays on the VI; only the
               // result reports the failure.
               ConversionEventSource.Log.ExceptionLoadingFile(Path, ex);
               return LoadResult.ParseFailure;
            }
         }

         return result;
      }

      /// <summary>
      /// If the index is past the end of the list, the last name is reused; an empty list gives an
      /// empty string for every index.
      /// </summary>
      private static string GetInstanceName(IReadOnlyList<string> names, int index)
      {
         if (index < names.Count)
         {
            return names[index];
         }

         return names.Count == 0 ? string.Empty : names[names.Count - 1];
      }

      /// <summary>
      /// Retrieves the names Poly VI instances.
      /// </summary>
      private void ParsePolyVIResources(IMessageLog errorLog, out List<string> menuNames, out List<string> selectorNames)
      {
         // Get the names for each instance in the dropdown menu
         menuNames = new List<string>();
         // If resource instance 0 is absent, menuNames stays empty and every instance gets an
         // empty name.
         if (Store.TryToGetInstance(ResourceTypeFourLetterId.CPStrHand, 0, out var instance))
         {
            try
            {
               using (var dataStream = new MemoryStream(instance.Data))
               using (var reader = Store.MakeUncompressedBinaryReader(dataStream, _polyVI.StringEncoding))
               {
                  // The layout is a 4-byte count followed by that many Pascal strings; a count of
                  // zero or less reads nothing.
                  var instanceNameCount = reader.Read4BytesAsInt32();
                  for (int i = 0; i < instanceNameCount; i++)
                  {
                     menuNames.Add(reader.ReadPascalString());
                  }
               }
            }
            catch (System.Exception ex) when (ex.ShouldExceptionBeCaught())
            {
               // Names read before the failure stay in menuNames. The error goes to the shared
               // conversion log, not to errorLog.
               ConversionLogHelpers.WriteConversionParsingError(Host.GetSharedExportedValue<ConversionLogManager>().Log, "Could not parse poly VI menu name resource.", _polyVI.Path);
            }
         }

         // Get the selector names for each instance
         selectorNames = new List<string>();
         // Selector names use the same count-plus-Pascal-strings layout from resource instance 0,
         // and they are matched to instances by position in the same way.
         if (Store.TryToGetInstance(ResourceTypeFourLetterId.PolyShort, 0, out var selectorInstance))
         {
            try
            {
               using (var dataStream = new MemoryStream(selectorInstance.Data))
               using (var reader = Store.MakeUncompressedBinaryReader(dataStream, _polyVI.StringEncoding))
               {
                  var instanceNameCount = reader.Read4BytesAsInt32();
                  for (int i = 0; i < instanceNameCount; i++)
                  {
                     selectorNames.Add(reader.ReadPascalString());
                  }
               }
            }
            catch (System.Exception ex) when (ex.ShouldExceptionBeCaught())
            {
               ConversionLogHelpers.WriteConversionParsingError(Host.GetSharedExportedValue<ConversionLogManager>().Log, "Could not parse poly VI selector name resource.", _polyVI.Path);
            }
         }
      }
   }
}
