using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using NationalInstruments.ComponentEditor.PackageBuilder;
using NationalInstruments.Core;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// A distribution output type.
    /// </summary>
    public interface IDistributionOutputType
    {
        /// <summary>
        /// Initializes the distribution output for this type.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        void Initialize(DistributionOutput distributionOutput);

        /// <summary>
        /// Uninitializes the distribution output for this type.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        void Uninitialize(DistributionOutput distributionOutput);

        /// <summary>
        /// Creates the output strategy for this type.
        /// </summary>
        /// <returns>The output strategy.</returns>
        IDistributionOutputStrategy CreateOutputStrategy();
    }

    /// <summary>
    /// Metadata interface for <see cref="IDistributionOutputTypeProvider"/> exports.
    /// </summary>
    [MetadataViewImplementation(typeof(DistributionOutputTypeInfo))]
    public interface IDistributionOutputTypeInfo
    {
        /// <summary>
        /// The UI presented name for the output type.
        /// </summary>
        /// <example>Source Distribution</example>
        string Name { get; }

        /// <summary>
        /// The unique identifier for the output type. This is persisted in TopDefinition files
        /// and is used to recreate the proper object when a huge is loaded.
        /// </summary>
        string OutputTypeIdentifier { get; }

        /// <summary>
        /// Command line executable for building, package builder and others
        /// Since we expect one per everything for now, we could get away with it being an action type.
        /// </summary>
        string CommandLineBuilderName { get; }

        /// <summary>
        /// Binding keywords for this output type - controls which component sub-types the output is visible on.
        /// </summary>
        [DefaultValue((string)null)]
        IEnumerable<BindingKeyword> BindingKeywords { get; }

        /// <summary>
        /// Distribution output items should always be located at the top of an inlined TopDefinition for correct
        /// build behaviors. To support this an ordering algorithm is used in RelevantSourceProvider with this value.
        /// Ordering for build behavior isn't important, just that everything belonging to a single distribution
        /// output is grouped together.
        /// 
        /// It's expected that this value is between the values: 0.0 - 1.0 to indicate the category's imprtance level.
        /// </summary>
        [DefaultValue(0.5d)]
        double RelativeImportance { get; }
    }
}
