/*
 * Adapts a GllMocPluginService to the ComponentMocPluginPlugin contract so the compiler can handle
 * GLL components. The service arrives through the MEF importing constructor. Every override
 * forwards straight to it with no logic of its own, so the subtype identifier, runtime type,
 * reflector, semantic transforms and IR builder all come from the service. The class is exported
 * under both the base plugin type and its own type. With the shared creation policy, importers of
 * either contract receive the same instance.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// <c>ComponentMocPluginPlugin</c> for GLL <see cref="NationalInstruments.Dfir.Component.ComponentRoot"/>s.
    /// </summary>
    [Export(typeof(ComponentMocPluginPlugin))]
    [Export(typeof(GllComponentMocPluginPlugin))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class GllComponentMocPluginPlugin : ComponentMocPluginPlugin
    {
        /// <summary>
        /// Assigned once by the importing constructor and read by every override below.
        /// </summary>
        private readonly GllMocPluginService _gllMocPluginService;

        /// <summary>
        /// Constructor
        /// </summary>
        [ImportingConstructor]
        internal GllComponentMocPluginPlugin(GllMocPluginService gllMocPluginService)
        {
            _gllMocPluginService = gllMocPluginService;
        }

        /// <inheritdoc />
        public override string ComponentSubtypeIdentifier
        {
            get
            {
                return _gllMocPluginService.ComponentSubtypeIdentifier;
            }
        }

        /// <inheritdoc />
        public override DfirRootRuntimeType RuntimeType
        {
            get
            {
                return _gllMocPluginService.RuntimeType;
            }
        }

        /// <inheritdoc />
        public override MocReflector CreateMocReflector(ICompilableModel source, ReflectionCancellationToken reflectionCancellationToken, Envoy buildSpecSource, CompileSpecification compileSpecification)
        {
            // All four arguments pass through unchanged, so the service alone decides how
            // cancellation, the build spec source and the compile specification are used.
            return _gllMocPluginService.CreateMocReflector(source, reflectionCancellationToken, buildSpecSource, compileSpecification);
        }

        /// <inheritdoc />
        public override IEnumerable<IDfirTransformBase> GetSemanticTransforms()
        {
            return _gllMocPluginService.GetSemanticTransforms();
        }

        /// <inheritdoc />
        public override ComponentIRBuilder CreateIRBuilder()
        {
            return _gllMocPluginService.CreateIRBuilder();
        }
    }
}
