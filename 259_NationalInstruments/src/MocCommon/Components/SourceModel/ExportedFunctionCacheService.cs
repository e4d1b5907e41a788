/*
 * Serves call-target information for an exported function by reading the ExportedFunction behind
 * the associated envoy's reference element. Its signature and parameter defaults come from that
 * function's compile signature, and no current values are ever reported. Initialization needs no
 * work: it completes at once and reports itself initialized, so registering or removing a fixup
 * for failed initialization is refused with an exception.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using FDiagramParameter = NationalInstruments.Compiler.CompileSignatureParameter;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>Caches information about an exported function.</summary>
    public class ExportedFunctionCacheService : MethodCallTargetService
    {
        /// <see cref="ICallTargetExports.TryGetDefaultValue"/>
        public bool TryGetDefaultValue(string parameterName, out object defaultValue)
        {
            defaultValue = null;

            // Parameters are matched by positional name; if several share a name, the first one is
            // used.
            FDiagramParameter parameter = ((ExportedFunction)AssociatedEnvoy.ReferenceElement).CompileSignature.Parameters.FirstOrDefault(d => d.PositionalName == parameterName);

            // A parameter whose type is still Unset has no default, so the method returns false
            // and leaves defaultValue null.
            if (parameter.ParameterType != ValriTor.Unset)
            {
                defaultValue = parameter.ParameterType.CreateDefaultValue();
                return true;
            }

            return false;
        }

        /// <see cref="ICallTargetExports.TryGetCurrentValue"/>
        public bool TryGetCurrentValue(string parameterName, out object currentValue)
        {
            // No current value is tracked, so the result is always false with a null value.
            currentValue = null;

            return false;
        }

        /// <see cref="ICallTargetExports.InitializeAsync"/>
        public override Task InitializeAsync(InitializationToken progressToken)
        {
            return AsyncHelpers.CompletedTask;
        }

        /// <see cref="IInitializable.Initialized"/>
        public override bool Initialized => true;

        /// <see cref="ICallTargetExports.Signature"/>
        public override ValriTor Signature
        {
            get
            {
                ExportedFunction exportedFunction = ((ExportedFunction)AssociatedEnvoy.ReferenceElement);

                // A missing compile signature yields Unset instead of throwing.
                return exportedFunction.CompileSignature?.SignatureType ?? ValriTor.Unset;
            }
        }

        /// <see cref="ICallTargetExports.RegisterFixupForFailedInitialization"/>
        public override void RegisterFixupForFailedInitialization(object fixupRegistrant, Predicate<IDependencyTargetExport> canExecuteFixup, Action<IDependencyTargetExport> executeFixup)
        {
            // Initialized is fixed at true, so there is never a failed initialization to attach a
            // fixup to.
            throw new InvalidOperationException("Initialization never fails");
        }

        /// <see cref="ICallTargetExports.UnregisterFixupForFailedInitialization"/>
        public override void UnregisterFixupForFailedInitialization(object fixupRegistrant)
        {
            throw new InvalidOperationException("Initialization never fails");
        }
    }
}
