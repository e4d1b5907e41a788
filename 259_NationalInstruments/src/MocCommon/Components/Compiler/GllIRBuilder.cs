using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// The IR Builder plugin for the Exploratory G library
    /// </summary>    
    public sealed class GllIRBuilder : BuildableComponentIRBuilder
    {
        /// <summary>
        /// Specifies what feature set the Semantic Analyzer uses to analyze the DFIR
        /// </summary>
        public override DfirRootRuntimeType RuntimeType => DfirRootRuntimeType.GllType;

        /// <summary>
        /// Does the part of the IR generation that creates the top level ComponentRoot from the Source DFIR
        /// </summary>
        protected override ComponentRoot CreateComponentRoot(DfirRoot dfirRoot, XName targetedPlatform)
        {
            // The root is a GllRoot so that later stages see this component as a library rather
            // than a generic component.
            return GllRoot.Create(dfirRoot, targetedPlatform);
        }

        /// <summary>
        /// This function indicates which envoy and member of that envoy is bound to the root passed in for the GLL
        /// </summary>
        /// <param name="memberEnvoy">Envoy whose member is bound to the root specified by the component member</param>
        /// <param name="componentMember">Root in the component that we are determining which envoy and member is bound to it</param>
        /// <returns>Type of binding that we detected</returns>
        protected override IEnumerable<DfirDependency> GetDfirDependencyForRootMember(Envoy memberEnvoy, ComponentMember componentMember)
        {
            IMethodCallTarget methodCallTarget = memberEnvoy.GetMethodCallTarget();
            // Only exported members with a method call target get signature and existence
            // dependencies; all others fall back to the base rules.
            if(componentMember.ExportedState == ExportedState.Exported && methodCallTarget != null)
            {
                return new List<DfirDependency>
                {
                    // The runnable was found and it's signature matched
                    new SignatureDependency(componentMember.SpecAndQName, methodCallTarget.Signature),
                    // The runnable was found
                    new RunnableExistenceDependency(componentMember.SpecAndQName)
                };
            }
            return base.GetDfirDependencyForRootMember(memberEnvoy, componentMember);
        }
    }
}
