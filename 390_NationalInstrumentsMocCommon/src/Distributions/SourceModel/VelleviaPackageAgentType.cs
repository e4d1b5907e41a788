namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
   /// <summary>Defines the type of a Vellevia package agent</summary>
   public enum VelleviaPackageAgentType
   {
      /// <summary>Defines a FileAgent - an agent which rules the entire install</summary>
      FileAgent,

      /// <summary>Defines a RelativeFileAgent - an agent which installs under a root rule</summary>
      RelativeFileAgent,
   }
}
