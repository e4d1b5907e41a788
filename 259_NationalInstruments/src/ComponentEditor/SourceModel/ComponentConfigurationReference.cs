using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Base for a reference from a build specification to a component configuration.
    /// </summary>
    public abstract class ComponentConfigurationReference : Content
    {
        public abstract QualifiedName ComponentName { get; }

        public abstract Envoy ComponentEnvoy { get; protected set; }

        public abstract ComponentConfiguration Configuration { get; set; }

        internal abstract ComponentConfigurationReference CreateDuplicateReference(BuildSpecificationDefinition buildSpecificationToCloneTo);

        public abstract IEnumerable<Envoy> GetAllTopLevelEnvoys();

        public abstract IEnumerable<Envoy> GetAllExportedEnvoys();

        public abstract IEnumerable<Envoy> GetAllAlwaysIncludedEnvoys();

        /// <summary>
        /// The build specification that owns this reference.
        /// </summary>
        public BuildSpecificationDefinition BuildSpecification => (BuildSpecificationDefinition)Owner;

        /// <summary>
        /// Maps envoys relative to the scope of the component definition onto the envoys found
        /// under the scope of the referenced component envoy. Envoys that cannot be resolved are skipped.
        /// </summary>
        protected IEnumerable<Envoy> ResolveToEnvoysUnderSameScopeAsConfigurationReference(ComponentDefinition componentDefinition, IEnumerable<Envoy> envoys)
        {
            // Names are made relative to the scope that owns the component definition, so they can
            // be resolved again from the scope of this reference's component envoy.
            IQualifiedScope originalOuterScope = QualifiedScopeServiceHelpers.GetOwningScope(componentDefinition).Scope;
            foreach(var envoy in envoys)
            {
                QualifiedName relativeName = EnvoyExtensions.MakeRelativeQualifiedName(envoy, originalOuterScope);
                // Only the first match is used when the relative name resolves to several envoys.
                // When there is none, the envoy is left out, so the output can have fewer items
                // than the input.
                var resolvedEnvoy = ComponentEnvoy.ParentScope.Resolve(relativeName).FirstOrDefault();
                if(resolvedEnvoy != null)
                {
                    yield return resolvedEnvoy;
                }
            }
        }
    }
}
