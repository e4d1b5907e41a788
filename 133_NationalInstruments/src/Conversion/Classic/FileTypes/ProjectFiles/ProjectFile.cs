/*
 * Represents a project file as an aggregate file. Its file type is looked up as the host's shared
 * ClassicProjectType export. Its qualified name is always empty. Each conversion entry gets a new
 * ProjectConversionEntryConfiguration bound to the host. That configuration names the target
 * extension from the host's project settings, declines componentization, and supplies a
 * ProjectConverter as the entry's only service.
 */
using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Conversion.Classic.FileTypes.ProjectFiles
   {
   public class ProjectFile : AggregateFile
      {
      public ProjectFile(ICompositionHost host, LVPath path) : base(host, path)
         {
         }

      public override ClassicFileType FileType => this.Host.GetSharedExportedValue<ClassicProjectType>();

      public override QualifiedName ComputeQualifiedName()
         {
         // The project itself has no qualified name, so nothing under it is prefixed by one.
         return NationalInstruments.Core.QualifiedName.Empty;
         }

      public override ConversionEntryConfiguration GetConversionEntryConfiguration(ConversionEntryBuilder conversionEntryBuilder)
         {
         return new ProjectConversionEntryConfiguration(Host);
         }

      private class ProjectConversionEntryConfiguration : ConversionEntryConfiguration
         {
         private readonly ICompositionHost _host;

         public ProjectConversionEntryConfiguration(ICompositionHost host)
            {
            _host = host;
            }

         /// <summary>
         /// Computed from the host on each read rather than fixed.
         /// </summary>
         public override string NextGenExtension => Project.GetProjectFileExtension(_host);

         public override ComponentElementDescriptor GetComponentDescriptor(ConversionEntryBuilder conversionEntryBuilder)
            {
            // Null means a project entry is never componentized under a parent.
            return null;
            }

         public override IEnumerable<object> GetConversionEntryServices(ConversionEntry conversionEntry)
            {
            // Uses the host captured from the file, not conversionEntry.Host.
            return new ProjectConverter(_host, conversionEntry).ToEnumerable();
            }
         }
      }
   }
