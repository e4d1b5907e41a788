/*
 * Holds immutable settings for diagram analysis: how many analyses may run at once, which
 * configurations are selected, iteration bounds, and a steady-state heuristic. Every constructed
 * value takes the heuristic and iteration bounds from the default constants. Equality compares all
 * five properties, and the hash combines the same five. default(AnalysisOptions) bypasses the
 * constructor, so all its properties are zero, including parallelism.
 */
using System;

namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis
{
   /// <summary>
   /// Options that control how a diagram is analyzed.
   /// </summary>
   public struct AnalysisOptions : IEquatable<AnalysisOptions>
   {
      public const int DefaultSteadyStateDetectionHeuristic = 2;
      public const int DefaultMinimumNumberOfIterationsToAnalyze = 16;
      public const int DefaultMaximumNumberOfIterationsToAnalyze = 50;

      /// <summary>
      /// The presets named Sequential pass 1 for one-at-a-time analysis; AutoParallelSync passes 0,
      /// so its parallelism is picked from the processor count once, when the type is initialized.
      /// </summary>
      public static readonly AnalysisOptions CompleteSequentialSync = new AnalysisOptions(ConfigurationSelection.Complete, 1);
      public static readonly AnalysisOptions AutoSequentialSync = new AnalysisOptions(ConfigurationSelection.Auto, 1);
      public static readonly AnalysisOptions AutoParallelSync = new AnalysisOptions(ConfigurationSelection.Auto, 0);

      /// <summary>
      /// Construct the analysis options.
      /// </summary>
      /// <param name="configurationSelection">Which configurations are analyzed.</param>
      /// <param name="maxDegreeOfParallelism">The maximum degree of parallelism; zero or less picks one from the processor count.</param>
      public AnalysisOptions(ConfigurationSelection configurationSelection, int maxDegreeOfParallelism)
         : this()
      {
         int processorCount = Environment.ProcessorCount;
         // Zero or negative means choose automatically: processor count minus two, but at least
         // one. With 8 processors that gives 6; with 2 or fewer it gives 1.
         if (maxDegreeOfParallelism <= 0)
         {
            maxDegreeOfParallelism = Math.Max(1, processorCount - 2);
         }
         MaxDegreeOfParallelism = maxDegreeOfParallelism;
         ConfigurationSelection = configurationSelection;
         SteadyStateDetectionHeuristic = DefaultSteadyStateDetectionHeuristic;
         MinimumNumberOfIterationsToAnalyze = DefaultMinimumNumberOfIterationsToAnalyze;
         MaximumNumberOfIterationsToAnalyze = DefaultMaximumNumberOfIterationsToAnalyze;
      }

      public int MaxDegreeOfParallelism { get; private set; }

      public ConfigurationSelection ConfigurationSelection { get; private set; }

      public int SteadyStateDetectionHeuristic { get; private set; }

      public int MinimumNumberOfIterationsToAnalyze { get; private set; }

      public int MaximumNumberOfIterationsToAnalyze { get; private set; }

      /// <summary>
      /// Creates options that analyze automatically selected configurations in parallel.
      /// </summary>
      public static AnalysisOptions AutoParallel()
      {
         // Unlike the AutoParallelSync field, this reads the processor count on every call; on the
         // same machine both produce equal values.
         return new AnalysisOptions(ConfigurationSelection.Auto, 0);
      }

      public static bool operator ==(AnalysisOptions lhs, AnalysisOptions rhs)
      {
         // Member-wise comparison of all five properties; Equals and the != operator are both
         // defined through this operator.
         return lhs.MaxDegreeOfParallelism == rhs.MaxDegreeOfParallelism
            && lhs.ConfigurationSelection == rhs.ConfigurationSelection
            && lhs.SteadyStateDetectionHeuristic == rhs.SteadyStateDetectionHeuristic
            && lhs.MaximumNumberOfIterationsToAnalyze == rhs.MaximumNumberOfIterationsToAnalyze
            && lhs.MinimumNumberOfIterationsToAnalyze == rhs.MinimumNumberOfIterationsToAnalyze;
      }

      public static bool operator !=(AnalysisOptions lhs, AnalysisOptions rhs)
      {
         return !(lhs == rhs);
      }

      /// <inheritdoc />
      public bool Equals(AnalysisOptions other)
      {
         return this == other;
      }

      /// <inheritdoc />
      public override bool Equals(object obj)
      {
         return obj is AnalysisOptions && this == (AnalysisOptions)obj;
      }

      /// <inheritdoc />
      public override int GetHashCode()
      {
         // XOR of the same five property hashes that == compares, so values equal under == hash
         // alike.
         return MaxDegreeOfParallelism.GetHashCode()
            ^ ConfigurationSelection.GetHashCode()
            ^ MaximumNumberOfIterationsToAnalyze.GetHashCode()
            ^ MinimumNumberOfIterationsToAnalyze.GetHashCode()
            ^ SteadyStateDetectionHeuristic.GetHashCode();
      }
   }
}
