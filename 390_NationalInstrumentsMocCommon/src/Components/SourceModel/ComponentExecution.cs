using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.MocCommon.Components.Execution;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Methods to handle execution actions of components
    /// </summary>
    public static class ComponentExecution
    {
        /// <summary>
        /// Deploy the Component of a specified definition type.
        /// </summary>
        /// <param name="componentDefinition">The component definition.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <exception cref="System.NotSupportedException">Cannot deploy a non-application component for now.</exception>
        public static async Task<bool> DeployComponentAsync(this ComponentDefinition componentDefinition, CompileCancellationToken cancellationToken)
        {
            // Only application components can be deployed; libraries and other component types
            // throw before any service is queried.
            if (componentDefinition.ComponentType != ComponentType.Application)
            {
                throw new NotSupportedException("Cannot deploy a non-application component for now.");
            }

            // The first registered application execution service is used; First throws if the
            // envoy provides none.
            var executionService = componentDefinition.ReferencingEnvoy.QueryService<IApplicationExecutionService>().First();

            // Builds a compile specification for this component to hand to the deploy step.
            var compileSpecification = componentDefinition.ReferencingEnvoy.CreateCompileSpecificationForComponent(true);

            await executionService.DeployBuiltComponentAsync(cancellationToken, compileSpecification);
            // Success is judged by the execution service's error state after deployment, not by
            // the awaited task.
            return !executionService.HasErrors();
        }

        /// <summary>
        /// Runs the application.
        /// </summary>
        /// <param name="componentDefinition">The component definition.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        public static async Task RunApplicationAsync(ComponentDefinition componentDefinition, CompileCancellationToken cancellationToken)
        {
            // Running starts only after a deploy that reported no errors; a failed deploy returns
            // without running.
            if (await DeployComponentAsync(componentDefinition, cancellationToken))
            {
                await ((Element)componentDefinition.ReferencingEnvoy).QueryService<IExecutionService>().First().BeginRunAsync();
            }
        }

        /// <summary>
        /// Determines whether the runtime name is a component runtime name
        /// </summary>
        /// <param name="runtimeName">Name of the runtime.</param>
        /// <returns>
        ///   <c>true</c> if [is component runtime name] [the specified runtime name]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsComponentRuntimeName(string runtimeName)
        {
            // Only the last identifier of the parsed name is checked, so a ".gcomp" suffix
            // anywhere else in the name does not count.
            return runtimeName.ParseSimpleFullyQualifiedNameWithExtraNameInfo().GetLastStringIdentifier().EndsWith(".gcomp");
        }
    }
}
