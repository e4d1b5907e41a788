using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
    /// <summary>
    /// A step in the <see cref="DistributionBuilder"/> flow that runs other steps serial.
    /// </summary>
    public class SequentialDistributionBuildStep : DistributionBuildStep
    {
        /// <summary>
        /// Gets the build steps.
        /// </summary>
        public IEnumerable<IDistributionBuildStep> BuildSteps { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SequentialDistributionBuildStep"/> class.
        /// </summary>
        /// <param name="phase">The build phase to run during.</param>
        /// <param name="buildSteps">The build steps to execute.</param>
        public SequentialDistributionBuildStep(
            DistributionBuildPhase phase,
            IEnumerable<IDistributionBuildStep> buildSteps)
            : base(phase)
        {
            // Rejects a null sequence or a null element now, rather than failing part way through
            // a build.
            Verifier.VerifyArgumentIsNotNullOrContainsNull(buildSteps, "buildSteps");

            // Copied into a list so later changes to the caller's sequence do not change what
            // runs.
            BuildSteps = buildSteps.ToList();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SequentialDistributionBuildStep"/> class with the steps listed in order.
        /// </summary>
        /// <param name="phase">The build phase to run during.</param>
        /// <param name="buildSteps">The build steps to execute.</param>
        public SequentialDistributionBuildStep(DistributionBuildPhase phase, params IDistributionBuildStep[] buildSteps)
            : this(phase, (IEnumerable<IDistributionBuildStep>)buildSteps)
        {
        }

        /// <inheritdoc />
        protected override async Task ExecuteCoreAsync(DistributionBuildState state)
        {
            // Each step is awaited before the next starts, so steps see the state left by earlier
            // ones. An exception stops the remaining steps.
            foreach (var step in BuildSteps)
            {
                await step.ExecuteAsync(state);
            }
        }
    }
}
