using NationalInstruments.Conversion.Classic;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.Conversion.BasicObjectScripter
{
   /// <summary>
   /// Settings for running the Basic Object Scripter on a given set of basic objects.
   /// </summary>
   class BasicObjectScripterSettings
   {
      /// <summary>
      /// Path to file getting a parsed and scripted.
      /// </summary>
      public LVPath FilePath { get; set; }

      /// <summary>
      /// The unique Ids of the basic objects that we will be scripting and outputting to file.
      /// </summary>
      public IEnumerable<int> InputUniqueIds { get; set; }

      /// <summary>
      /// How far away from the input we will traverse to.
      /// </summary>
      public int RadiusToSearch { get; set; }

      /// <summary>
      /// Results directory for where we want to put our results.
      /// </summary>
      public string OutputDirectory { get; set; }


   }
}
