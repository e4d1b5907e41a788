namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
   /// <summary>Describes how an output type should select a compatible member content type for a file when the user has more than one option with an even weight sort.</summary>
   internal enum SelectCompatibleMemberContentTypePolicy
   {
      /// <summary>Select the first option</summary>
      First,
      /// <summary>Select the first option that has a Non-SupportFile content type</summary>
      FirstNonSupportFile,
      /// <summary>Select the last option</summary>
      Last,
      /// <summary>Select the last option that has a Non-SupportFile content type</summary>
      LastNonSupportFile,
   }
}
