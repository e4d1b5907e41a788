using NationalInstruments.Core;
using static NationalInstruments.Core.PartiallyOrderedBucketSystem;
using NationalInstruments.Shell;
using Foundation;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Base rule class for rules that operate over <see cref="IProvideFilteredTransactionCaches"/>
    /// </summary>
    [StableApi]
    public abstract class FilteredRule : IGoIntoABucket
    {
        /// <summary>
        /// Executes the rule
        /// </summary>
        /// <param name="provider">The provider of fixed <see cref="IFilteredTransactionCache"/>s for this filter tree</param>
        public abstract void Execute(IProvideFilteredTransactionCaches provider);

        /// <inheritdoc/>
        public virtual Guid Bucket
        {
            // Rules that do not override this run in the default bucket, between initialization
            // and completion.
            get { return DefaultFilteredRuleBucket.Guid; }
        }

        /// <summary>
        /// Tells whether the "default" bucket can perform a rule on an intermediate transaction round.
        /// </summary>
        public virtual bool ShouldRunOnIntermediateTransactions => false;
    }

    /// <summary>
    /// Provide an explicit bucket for <see cref="FilteredRule"/>s to execute in, in the correct order
    /// </summary>
    /// <remarks>These are compatible with the serialization bucket system</remarks>
    [Preserve(AllMembers = true)]
    [Export(typeof(IBucketFilteredRules))]
    public class DataStructureInitializationFilteredRuleBucket : IBucketFilteredRules
    {
        /// <summary>
        /// Guid used for this bucket
        /// </summary>
        public static readonly Guid Guid = new Guid("479AD869-E9A3-4D59-BD8B-FD770E313BC3");

        /// <inheritdoc />
        public Guid Id
        {
            get { return Guid; }
        }

        /// <inheritdoc />
        public ISet<Guid> Predecessors
        {
            get { return PartiallyOrderedBucketSystem.EmptyGuidSet; }
        }

        /// <inheritdoc />
        public ISet<Guid> Successors
        {
            // Initialization must finish before default-bucket rules run.
            get { return Enumerable.Repeat(DefaultFilteredRuleBucket.Guid, 1).ToHashSet(); }
        }
    }

    /// <summary>
    /// Provide an explicit bucket for <see cref="FilteredRule"/>s to execute in, in the correct order
    /// </summary>
    /// <remarks>These are compatible with the serialization bucket system</remarks>
    [Preserve(AllMembers = true)]
    [Export(typeof(IBucketFilteredRules))]
    public class DataStructureCompletionFilteredRuleBucket : IBucketFilteredRules
    {
        /// <summary>
        /// Guid used for this bucket
        /// </summary>
        public static readonly Guid Guid = new Guid("3330ADE1-D78E-4BE6-9F1D-99A8A7145A15");

        /// <inheritdoc />
        public Guid Id
        {
            get { return Guid; }
        }

        /// <inheritdoc />
        public ISet<Guid> Predecessors
        {
            // Completion runs only after the default bucket.
            get { return Enumerable.Repeat(DefaultFilteredRuleBucket.Guid, 1).ToHashSet(); }
        }

        /// <inheritdoc />
        public ISet<Guid> Successors
        {
            get { return PartiallyOrderedBucketSystem.EmptyGuidSet; }
        }
    }

    /// <summary>
    /// Provide an explicit bucket for <see cref="FilteredRule"/>s to execute in, in the correct order
    /// </summary>
    /// <remarks>These are compatible with the serialization bucket system</remarks>
    [Preserve(AllMembers = true)]
    [Export(typeof(IBucketFilteredRules))]
    public class LayoutFilteredRuleBucket : IBucketFilteredRules
    {
        /// <summary>
        /// Guid used for this bucket
        /// </summary>
        public static readonly Guid Guid = new Guid("BF1CF9A9-0929-4f98-B621-6EB28C7D8023");

        /// <inheritdoc />
        public Guid Id
        {
            get { return Guid; }
        }

        /// <inheritdoc />
        public ISet<Guid> Predecessors
        {
            // Layout depends on completion, giving the overall order initialization, default,
            // completion, layout.
            get { return Enumerable.Repeat(DataStructureCompletionFilteredRuleBucket.Guid, 1).ToHashSet(); }
        }

        /// <inheritdoc />
        public ISet<Guid> Successors
        {
            get { return PartiallyOrderedBucketSystem.EmptyGuidSet; }
        }
    }

    /// <summary>
    /// The bucket that rules go to when they are not explicitly defined
    /// </summary>
    /// <remarks>These are compatible with the serialization bucket system</remarks>
    [Preserve(AllMembers = true)]
    [Export(typeof(IBucketFilteredRules))]
    public class DefaultFilteredRuleBucket : IBucketFilteredRules
    {
        /// <summary>
        /// ID for this bucket.
        /// </summary>
        public static readonly Guid Guid = new Guid("00FBA069-72EF-4156-8C06-DFE5A57E279F");

        /// <inheritdoc />
        public Guid Id
        {
            get { return Guid; }
        }

        /// <inheritdoc />
        public ISet<Guid> Predecessors
        {
            // Default and its two neighbours declare each edge from both sides; keep both sides
            // consistent when reordering.
            get { return Enumerable.Repeat(DataStructureInitializationFilteredRuleBucket.Guid, 1).ToHashSet(); }
        }

        /// <inheritdoc />
        public ISet<Guid> Successors
        {
            get { return Enumerable.Repeat(DataStructureCompletionFilteredRuleBucket.Guid, 1).ToHashSet(); }
        }
    }
}
