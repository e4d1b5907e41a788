using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Three values, one per compile phase.
    /// </summary>
    public class PhaseBuckets<T>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <remarks>
        /// Intended only for use in derived "named parameters" style constructor with object initializers.
        /// </remarks>
        public PhaseBuckets() : this(default(T), default(T), default(T))
        {
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="semanticAnalysisBucket">Value for the SemanticAnalysis phase.</param>
        /// <param name="toTargetDfirBucket">Value for the ToTargetDFIR phase.</param>
        /// <param name="targetCompileBucket">Value for the TargetCompile phase.</param>
        public PhaseBuckets(T semanticAnalysisBucket, T toTargetDfirBucket, T targetCompileBucket)
        {
            SemanticAnalysisBucket = semanticAnalysisBucket;
            ToTargetDfirBucket = toTargetDfirBucket;
            TargetCompileBucket = targetCompileBucket;
        }
        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <remarks>
        /// Probably unnecessary, but follows the pattern used for most of the other types
        /// </remarks>
        /// <param name="source">The buckets to copy.</param>
        public PhaseBuckets(PhaseBuckets<T> source)
            : this(source.SemanticAnalysisBucket, source.ToTargetDfirBucket, source.TargetCompileBucket)
        {
        }
        /// <summary>
        /// Value to be used in the bucket for the SemanticAnalysis phase
        /// </summary>
        public T SemanticAnalysisBucket { get; set; }
        /// <summary>
        /// Value to be used in the bucket for the ToTargetDFIR phase
        /// </summary>
        public T ToTargetDfirBucket { get; set; }
        /// <summary>
        /// Value to be used in the bucket for the TargetCompile phase
        /// </summary>
        public T TargetCompileBucket { get; set; }
        /// <summary>
        /// Gets and sets the bucket data based on the specified phase.
        /// </summary>
        /// <param name="phase">The phase of the data in the desired bucket.</param>
        /// <returns>The bucket for the specified phase.</returns>
        public T this[CompilePhase phase]
        {
            get
            {
                switch (phase)
                {
                    case CompilePhase.SemanticAnalysis:
                        return SemanticAnalysisBucket;
                    case CompilePhase.ToTargetDfir:
                        return ToTargetDfirBucket;
                    case CompilePhase.TargetCompile:
                        return TargetCompileBucket;
                    default:
                        ExceptionGenerator.ThrowInvalidOperation("Unexpected compile phase: " + phase.ToString());
                        break;
                }
                // This is reached only after the error helper is invoked for an unknown phase,
                // which is expected to throw.
                return default(T);
            }
            set
            {
                switch (phase)
                {
                    case CompilePhase.SemanticAnalysis:
                        SemanticAnalysisBucket = value;
                        break;
                    case CompilePhase.ToTargetDfir:
                        ToTargetDfirBucket = value;
                        break;
                    case CompilePhase.TargetCompile:
                        TargetCompileBucket = value;
                        break;
                    default:
                        ExceptionGenerator.ThrowInvalidOperation("Unexpected compile phase: " + phase.ToString());
                        break;
                }
            }
        }
        /// <summary>
        /// Return the compile phase corresponding to the first bucket that matches the specified predicate
        /// </summary>
        /// <param name="predicate">The predicate to use to test buckets</param>
        /// <returns>The phase corresponding to the first bucket that matches the specified predicate, or null if no bucket match the predicate</returns>
        public CompilePhase? FirstBucket(Func<T, bool> predicate)
        {
            // Buckets are tested in phase order, so the earliest phase that matches wins.
            if (predicate(SemanticAnalysisBucket))
            {
                return CompilePhase.SemanticAnalysis;
            }
            else if (predicate(ToTargetDfirBucket))
            {
                return CompilePhase.ToTargetDfir;
            }
            else if (predicate(TargetCompileBucket))
            {
                return CompilePhase.TargetCompile;
            }
            else
            {
                return null;
            }
        }
    }
    /// <summary>
    /// Extensions for <see cref="PhaseBuckets{T}"/>
    /// </summary>
    public static class PhaseBucketsExtensions
    {
        /// <summary>
        /// Are all buckets true?
        /// </summary>
        public static bool AllPhasesAreTrue(this PhaseBuckets< bool > buckets)
        {
            return buckets.SemanticAnalysisBucket && buckets.ToTargetDfirBucket && buckets.TargetCompileBucket;
        }
        /// <summary>
        /// Are all buckets null?
        /// </summary>
        public static bool EveryPhaseIsNull<T>(this PhaseBuckets<T> buckets) where T : class
        {
            return buckets.SemanticAnalysisBucket == null && buckets.ToTargetDfirBucket == null && buckets.TargetCompileBucket == null;
        }
        /// <summary>
        /// Gets the data in each phase bucket including and before the specified phase.
        /// </summary>
        /// <param name="phase">The highest compile phase bucket desired.</param>
        /// <returns>An enumerable of the phase buckets up to and including the specified one.</returns>
        public static IEnumerable<T> GetBucketsThisPhaseAndEarlier<T>(this PhaseBuckets<T> buckets, CompilePhase phase)
        {
            // The buckets are returned in phase order, earliest first. A bucket may be null or
            // default, and callers must handle that.
            switch (phase)
            {
                case CompilePhase.SemanticAnalysis:
                    // This is the first phase...so semantic analysis is it.
                    return buckets.SemanticAnalysisBucket.ToEnumerable();
                case CompilePhase.ToTargetDfir:
                    // My buckets are either empty of have stuff!
                    return new[] { buckets.SemanticAnalysisBucket, buckets.ToTargetDfirBucket };
                case CompilePhase.TargetCompile:
                    // My buckets are either empty of have stuff!
                    return new[] { buckets.SemanticAnalysisBucket, buckets.ToTargetDfirBucket, buckets.TargetCompileBucket };
                default:
                       ExceptionGenerator.ThrowInvalidOperation("Unexpected compile phase: " + phase.ToString());
                    break;
            }
            return Enumerable.Empty<T>();
        }
    }
}
