namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
   /// <summary>This interface is implemented by a package build agent implementation that knows how to stage build agents to be built
   /// into packages</summary>
   internal interface IVelleviaPackageStagingDirectory
   {
      /// <summary>Gets the stagining directory where the control directory and the payload directory reside.</summary>
      string BaseDirectory { get; }

      /// <summary>Gets the control directory where the control files for this package build agent will be written at the appropriate time.</summary>
      string ControlDirectory { get; }

      /// <summary>Gets the payload directory where the agent instance should stage files to be included in this package.</summary>
      string PayloadDirectory { get; }
   }
}
