/*
 * Holds immutable settings for implementing a diagram: implementation style, harness optimization
 * level, the FIFO and harness latency flags, the DoNotClumpActorsWithIIMoreThanOne flag and the
 * implementation mode. Shorter constructors chain into the six-argument one, filling the clump
 * flag with false and the mode with FpgaSynthesis when they are not given. The static presets and
 * factory methods all build values through these constructors. Equality and hashing cover all six
 * properties.
 */
using System;

namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis
{
   /// <summary>
   /// Options that control how a diagram is implemented.
   /// </summary>
   public struct ImplementationOptions : IEquatable<ImplementationOptions>
   {
      /// <summary>
      /// All four presets use NoPipelineStages and leave DoNotClumpActorsWithIIMoreThanOne false;
      /// the NoLatencies ones turn both latency flags off, the other two turn both on.
      /// </summary>
      public static readonly ImplementationOptions SelfTimedUnpipelinedNoLatencies = new ImplementationOptions(ImplementationStyle.SelfTimed, HarnessOptimizationLevel.NoPipelineStages, false, false, false);
      public static readonly ImplementationOptions FixedCreditUnpipelinedNoLatencies = new ImplementationOptions(ImplementationStyle.FixedCredit, HarnessOptimizationLevel.NoPipelineStages, false, false, false);
      public static readonly ImplementationOptions FixedCreditUnpipelined = new ImplementationOptions(ImplementationStyle.FixedCredit, HarnessOptimizationLevel.NoPipelineStages, true, true, false);
      public static readonly ImplementationOptions SelfTimedUnpipelined = new ImplementationOptions(ImplementationStyle.SelfTimed, HarnessOptimizationLevel.NoPipelineStages, true, true, false);

      /// <summary>
      /// Chains with DoNotClumpActorsWithIIMoreThanOne false and mode FpgaSynthesis.
      /// </summary>
      public ImplementationOptions(ImplementationStyle style, HarnessOptimizationLevel optimizationLevel, bool considerFIFOLatency, bool considerHarnessLatency)
         : this(style, optimizationLevel, considerFIFOLatency, considerHarnessLatency, false, ImplementationMode.FpgaSynthesis)
      {
      }

      /// <summary>
      /// Same as the four-argument form but lets the clump flag be set; the mode is still
      /// FpgaSynthesis.
      /// </summary>
      public ImplementationOptions(ImplementationStyle style, HarnessOptimizationLevel optimizationLevel, bool considerFIFOLatency, bool considerHarnessLatency, bool doNotClumpActorsWithIIMoreThanOne)
         : this(style, optimizationLevel, considerFIFOLatency, considerHarnessLatency, doNotClumpActorsWithIIMoreThanOne, ImplementationMode.FpgaSynthesis)
      {
      }

      /// <summary>
      /// Calls this() to zero-initialize the struct, which lets the body assign the auto-properties
      /// through their private setters.
      /// </summary>
      public ImplementationOptions(ImplementationStyle style, HarnessOptimizationLevel optimizationLevel, bool considerFIFOLatency, bool considerHarnessLatency, bool doNotClumpActorsWithIIMoreThanOne, ImplementationMode implementationMode)
         : this()
      {
         Style = style;
         OptimizationLevel = optimizationLevel;
         ConsiderFIFOLatency = considerFIFOLatency;
         ConsiderHarnessLatency = considerHarnessLatency;
         DoNotClumpActorsWithIIMoreThanOne = doNotClumpActorsWithIIMoreThanOne;
         ImplementationMode = implementationMode;
      }

      public ImplementationStyle Style { get; private set; }

      public ImplementationMode ImplementationMode { get; private set; }

      public HarnessOptimizationLevel OptimizationLevel { get; private set; }

      public bool ConsiderFIFOLatency { get; private set; }

      public bool ConsiderHarnessLatency { get; private set; }

      public bool DoNotClumpActorsWithIIMoreThanOne { get; private set; }

      /// <summary>
      /// Creates self timed implementation options.
      /// </summary>
      public static ImplementationOptions SelfTimed(HarnessOptimizationLevel optimizationLevel, bool considerFIFOLatency, bool considerHarnessLatency)
      {
         // Leaves the clump flag false and the mode FpgaSynthesis.
         return new ImplementationOptions(ImplementationStyle.SelfTimed, optimizationLevel, considerFIFOLatency, considerHarnessLatency);
      }

      /// <summary>
      /// Creates fixed credit implementation options that consider all latencies.
      /// </summary>
      /// <param name="optimizationLevel">The integer value of a <see cref="HarnessOptimizationLevel"/>.</param>
      /// <param name="doNotClumpActorsWithIIMoreThanOne">Whether actors with an initiation interval above one stay unclumped.</param>
      public static ImplementationOptions FixedCredit(int optimizationLevel, bool doNotClumpActorsWithIIMoreThanOne)
      {
         // Enum.IsDefined rejects integers that match no named HarnessOptimizationLevel member, so
         // an out-of-range number throws ArgumentOutOfRangeException instead of the cast below
         // producing an unnamed enum value.
         if (!Enum.IsDefined(typeof(HarnessOptimizationLevel), optimizationLevel))
         {
            throw new ArgumentOutOfRangeException("optimizationLevel", "incorrect integer specified for the optimization level");
         }
         // Both latency flags are always true here; the mode defaults to FpgaSynthesis.
         return new ImplementationOptions(ImplementationStyle.FixedCredit, (HarnessOptimizationLevel)optimizationLevel, true, true, doNotClumpActorsWithIIMoreThanOne);
      }

      public static bool operator ==(ImplementationOptions lhs, ImplementationOptions rhs)
      {
         // All six properties must match; Equals and != both delegate here.
         return lhs.Style == rhs.Style
            && lhs.OptimizationLevel == rhs.OptimizationLevel
            && lhs.ConsiderFIFOLatency == rhs.ConsiderFIFOLatency
            && lhs.ConsiderHarnessLatency == rhs.ConsiderHarnessLatency
            && lhs.DoNotClumpActorsWithIIMoreThanOne == rhs.DoNotClumpActorsWithIIMoreThanOne
            && lhs.ImplementationMode == rhs.ImplementationMode;
      }

      public static bool operator !=(ImplementationOptions lhs, ImplementationOptions rhs)
      {
         return !(lhs == rhs);
      }

      /// <inheritdoc />
      public bool Equals(ImplementationOptions other)
      {
         return this == other;
      }

      /// <inheritdoc />
      public override bool Equals(object obj)
      {
         return obj is ImplementationOptions && this == (ImplementationOptions)obj;
      }

      /// <inheritdoc />
      public override int GetHashCode()
      {
         // Combines the same six properties that == compares, so values equal under == produce
         // equal hashes.
         return Style.GetHashCode()
            ^ OptimizationLevel.GetHashCode()
            ^ ConsiderFIFOLatency.GetHashCode()
            ^ ConsiderHarnessLatency.GetHashCode()
            ^ DoNotClumpActorsWithIIMoreThanOne.GetHashCode()
            ^ ImplementationMode.GetHashCode();
      }
   }
}
