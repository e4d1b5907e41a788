using System.Collections.Generic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Restricted.Conversion.Classic;

namespace NationalInstruments.Conversion.Classic.FileTypes.Common
   {
   /// <summary>
   /// Per-entry strategy supplying converter services, target extension and componentization for a
   /// conversion entry.
   /// </summary>
   public abstract class ConversionEntryConfiguration
      {
      /// <summary>
      /// These services are added to the Converter entry.
      /// </summary>
      /// <returns>A enumerable of services that are needed for the Converter to do its job.</returns>
      public abstract IEnumerable<object> GetConversionEntryServices(ConversionEntry conversionEntry);

      /// <summary>
      /// Provides the extension to use for the path to the target file that will be created during conversion.
      /// null means just use the source extension.
      /// </summary>
      public virtual string NextGenExtension => null;

      /// <summary>
      /// This describes how to componentize this entry under a given parent entry.
      /// </summary>
      public virtual ComponentElementDescriptor GetComponentDescriptor(ConversionEntryBuilder conversionEntryBuilder)
         {
         // Componentizing is opt-in through the file settings; otherwise the entry has no
         // descriptor.
         if (!conversionEntryBuilder.File.Settings.ShouldComponentize())
            return null;
         return ComponentElementDescriptor.FromUnparentedFile(new ConvertiblePath(conversionEntryBuilder.File.Path, conversionEntryBuilder.ConversionBehavior));
         }

      /// <summary>
      /// Overrides if we want to put a given set of components under a folder in the NI project and strip off a redundant part of the namespace path.
      /// This indirectly controls the mapping between the source relative path and target namespace, and should only be used by VIs that should "play the role" of a folder.
      /// THIS IS ONLY FOR VIS IN THE DEFAULTS PROJECTS FOLDER.  If you add more of these, the rules for handling the mapping to namespace here may need updating.
      /// </summary>
      public virtual bool DefinesItemFolder => false;
      }
   }
