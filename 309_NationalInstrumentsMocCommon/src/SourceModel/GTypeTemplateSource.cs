using NationalInstruments.Core.IO;

namespace NationalInstruments.MocCommon.SourceModel
{
   /// <summary>
   /// A template source for generating scripted gtypes.
   /// </summary>
   public sealed class GTypeTemplateSource
   {
      /// <summary>
      /// Gets the directory that this template source is located in.
      /// </summary>
      public string TemplateDirectory { get; }

      /// <summary>
      /// Parameterized constructor.
      /// </summary>
      /// <param name="filePath">File path to the gtype template source just loaded</param>
      public GTypeTemplateSource(string filePath)
      {
         // Only the directory is kept, so later lookups resolve template files relative to it. The
         // file name itself is not stored.
         TemplateDirectory = LongPath.GetDirectoryName(filePath);
      }
   }
}
