/*
 * IR builder for a component whose subtype could not be determined. It reports a non-compiling
 * runtime type and creates a NullComponentRoot for the target platform. It declares no dependency
 * on any component member.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// A subtype-agnostic implementation of the IComponentIRBuilder family of interfaces.
    /// </summary>
    internal sealed class NullComponentIRBuilder : ComponentIRBuilder
    {
        /// <inheritdoc />
        public override DfirRootRuntimeType RuntimeType
        {
            // NonCompilingType marks the produced root as one that is not compiled into runnable
            // code.
            get { return DfirRootRuntimeType.NonCompilingType; }
        }

        /// <inheritdoc />
        protected override ComponentRoot CreateComponentRoot(DfirRoot dfirRoot, XName targetedPlatform)
        {
            return NullComponentRoot.Create(dfirRoot, targetedPlatform);
        }

        /// <inheritdoc />
        protected override bool ShouldComponentHaveDependencyToMember(Envoy memberEnvoy, ComponentMember componentMember)
        {
            // Returns false for every member, so this builder never asks for member dependencies.
            return false;
        }

        /// <inheritdoc />
        protected override IEnumerable<DfirDependency> GetDfirDependencyForRootMember(Envoy memberEnvoy, ComponentMember componentMember)
        {
            // Throws unconditionally; since no member is marked for a dependency above, a request
            // for one is treated as an invalid operation.
            throw new InvalidOperationException();
        }
    }
}
