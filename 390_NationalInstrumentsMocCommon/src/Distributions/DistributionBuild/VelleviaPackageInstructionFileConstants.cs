namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
   /// <summary>Constants used when writing the package instructions file</summary>
   public static class VelleviaPackageInstructionFileConstants
   {
      /// <summary>Name of the instructions file.</summary>
      public const string FileName = "instructions";

      /// <summary>Root element tag.</summary>
      public const string RootTag = "instructions";

      /// <summary>Target attributes element tag.</summary>
      public const string TargetAttributesTag = "targetAttributes";

      /// <summary>Shortcuts element tag.</summary>
      public const string ShortcutsTag = "shortcuts";

      /// <summary>Custom executes element tag.</summary>
      public const string CustomExecutesTag = "customExecutes";

      /// <summary>Custom execute element tag.</summary>
      public const string CustomExecuteTag = "customExecute";

      /// <summary>Root attribute name.</summary>
      public const string RootAttributeName = "root";

      /// <summary>Executable path attribute name.</summary>
      public const string ExecutablePathAttributeName = "exeName";

      /// <summary>Arguments attribute name.</summary>
      public const string ArgumentsAttributeName = "arguments";

      /// <summary>Step attribute name.</summary>
      public const string StepAttributeName = "step";

      /// <summary>Schedule attribute name.</summary>
      public const string ScheduleAttributeName = "schedule";

      /// <summary>Wait attribute name.</summary>
      public const string WaitAttributeName = "wait";

      /// <summary>Ignore errors attribute name.</summary>
      public const string IgnoreErrorsAttributeName = "ignoreErrors";

      /// <summary>Hide console window attribute name.</summary>
      public const string HideConsoleWindowAttributeName = "hideConsoleWindow";
   }
}
