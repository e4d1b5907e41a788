namespace NationalInstruments.Restricted.MultirateDiagram.UserMessages
{
  /// <summary>Holds categories for identifying analysis transforms.</summary>
  public static class DspDiagramMessages
  {
    /// <summary>
    /// Category for the code generator.
    /// </summary>
    public static readonly string DfirGeneratorTransformCategory =
      "DspDiagramMessages.DfirGeneratorTransformCategory";

      /// <summary>Category for the buffer depth analysis.</summary>
      public static readonly string BufferDepthTransformCategory =
          "DspDiagramMessages.BufferDepthTransformCategory";

      /// <summary>Category for the MoC consistency analysis.</summary>
      public static readonly string ConsistencyTransformCategory =
          "DspDiagramMessages.ConsistencyTransformCategory";

      /// <summary>Category for the deadlock checking analysis.</summary>
      public static readonly string DeadlockCheckingTransformCategory =
          "DspDiagramMessages.DeadlockCheckingTransformCategory";

      /// <summary>Category for the unwired actor clumping.</summary>
      public static readonly string UnwiredActorClumpingTransformCategory =
          "DspDiagramMessages.UnwiredActorClumpingTransformCategory";

      /// <summary>Category for the dead code removal transform.</summary>
      public static readonly string DeadCodeRemoverTransformCategory =
          "DspDiagramMessages.DeadCodeRemoverTransformCategory";

      /// <summary>Category for the behavioral simulation.</summary>
      public static readonly string BehavioralSimulationTransformCategory =
          "DspDiagramMessages.BehavioralSimulationTransformCategory";

      /// <summary>Category for the update deferred actor MoC.</summary>
      public static readonly string UpdateDeferredActorMoCTransformCategory =
          "DspDiagramMessages.UpdateDeferredActorMoCTransformCategory";

      /// <summary>Category for the ALVIN latency analysis.</summary>
      public static readonly string AlvinLatencyTransformCategory =
          "DspDiagramMessages.AlvinLatencyTransformCategory";

      /// <summary>Category for the parameter terminal marking.</summary>
      public static readonly string ParameterTerminalTransformCategory =
          "DspDiagramMessages.ParameterTerminalTransformCategory";

      /// <summary>Category for the parameter port analysis.</summary>
      public static readonly string ParameterPortTransformCategory =
          "DspDiagramMessages.ParameterPortTransformCategory";
  }
}
