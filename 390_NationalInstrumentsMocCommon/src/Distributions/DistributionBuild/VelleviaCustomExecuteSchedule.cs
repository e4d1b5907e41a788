namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
   /// <summary>Defines when a custom execute of a package runs</summary>
   public enum VelleviaCustomExecuteSchedule
   {
      /// <summary>Runs after the step</summary>
      Post,

      /// <summary>Runs before the step</summary>
      Pre,

      /// <summary>Runs after all packages completed the step</summary>
      PostAll,
   }
}
