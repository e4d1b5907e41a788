using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
   /// <summary>Metadata view interface for a distribuiton output type info information.</summary>
   [MetadataViewImplementation(typeof(DistributionOutputTypeInfo))]
   public interface IDistributionOutputTypeInfo
   {
      /// <summary>Gets the name of the distribution output type.</summary>
      string Name { get; }

      /// <summary>
      /// Gets the identifier. It uniquely represents the output type.
      /// </summary>
      string OutputTypeIdentifier { get; }

      /// <summary>Gets the command line builder name used in the command line build dll.</summary>
      /// <remarks>This string is the short form used by the command line builder</remarks>
      string CommandLineBuilderName { get; }

      /// <summary>
      /// Get the semantic keywords that apply for output types.  If null or empty, apply to ALL
      /// output types. Defaults to null.
      /// </summary>
      [DefaultValue((string)null)]
      IEnumerable<BindingKeyword> BindingKeywords { get; }

      /// <summary>Gets the relative importance of the distribution output type.</summary>
      [DefaultValue(0.5)]
      double RelativeImportance { get; }
   }
}
