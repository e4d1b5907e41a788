using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SourceModel
{
    #region ParentReplacementPolicyServiceBuilder Class

    /// <summary>
    /// Parent replacement policy service builder.
    /// </summary>
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModelCore")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class ParentReplacementPolicyServiceBuilder : IProcessServiceBuilder
    {
        /// <summary>
        /// Builds the kind description
        /// </summary>
        /// <param name="helper">The kind service builder helper.</param>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Registered for every process kind, so replacing a process's parent always reparents
            // its contents under this policy.
            helper.RegisterService<IParentReplacementPolicyService, ProcessKind>(
                new ParentReplacementPolicyService(ParentReplacementAdoptionPolicy.AlwaysReparent));
        }
    }

    #endregion
}
