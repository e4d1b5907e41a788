/*
 * In-memory file that stands for a system diagram. Loading reads nothing and always succeeds, and
 * unloading does nothing. Dependencies come from a DynamicFileDependenciesSet over this file.
 * Callers append resource conversions through AddResourceConversion and read them back through
 * ResourceConversions. Its conversion entries use a SystemDiagramConverter as the only service and
 * return no component descriptor. The qualified name is read from the path, which must be an
 * InMemoryFilePath.
 */
using NationalInstruments.MocCommon.SourceModel;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Restricted.Conversion.Classic.FileTypes.ProjectFiles;
using NationalInstruments.Restricted.Conversion.Classic.Runner;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Conversion.Classic.FileTypes.ProjectFiles
   {
   public class SystemDiagramFile : ClassicFile
      {   
      /// <summary>
      /// Initialised with the field, so ResourceConversions is never null, only empty.
      /// </summary>
      private readonly List<ResourceConversion> _resourceConversions = new List<ResourceConversion>();

      public SystemDiagramFile(ICompositionHost host, LVPath path) : base(host, path)
         {         
         }

      public override QualifiedName ComputeQualifiedName()
         {
         // The constructor accepts any LVPath, so a path that is not an InMemoryFilePath makes
         // this cast throw InvalidCastException.
         return ((InMemoryFilePath)Path).QualifiedName;
         }

      /// <summary>
      /// Exposes the same list that AddResourceConversion appends to, so later additions show up
      /// through it.
      /// </summary>
      internal IEnumerable<ResourceConversion> ResourceConversions => this._resourceConversions;

      public override ClassicFileType FileType => Host.GetSharedExportedValue<SystemDiagramFileType>();

      public override ConversionEntryConfiguration GetConversionEntryConfiguration(ConversionEntryBuilder conversionEntryBuilder)
         {
         return new SystemDiagramConversionEntryConfiguration();
         }

      private class SystemDiagramConversionEntryConfiguration : ConversionEntryConfiguration
            {
            /// <summary>
            /// Null keeps system diagrams out of componentization regardless of the file's
            /// settings.
            /// </summary>
            public override ComponentElementDescriptor GetComponentDescriptor(ConversionEntryBuilder conversionEntryBuilder)
               {
               // The default behavior is to embed system diagrams in projects, so we don't need this.
               return null;
               }

            public override IEnumerable<object> GetConversionEntryServices(ConversionEntry conversionEntry)
               {
               return new SystemDiagramConverter(conversionEntry.Host, conversionEntry).ToEnumerable();
               }
            }

      protected override Task<LoadResult> LoadInternal(Stream stream)
         {
         // The stream is ignored; resource conversions are supplied through AddResourceConversion
         // instead.
         return Task.FromResult(LoadResult.Success);
         }

      protected override void UnloadInternal()
         { }

      protected override FileDependenciesSet DoPopulateDependencies()
         {
         return new DynamicFileDependenciesSet(this);
         }

      public void AddResourceConversion(ResourceConversion resourceConversion)
         {
         _resourceConversions.Add(resourceConversion);
         }
      }
   }
