using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.SourceModel.Envoys
{
    // Written new (declared in no part; 206's cache names the type, 357's and 325's services bind to the model definition type
    // "EnvoyManagerRootEnvoy"): the root envoy of a project, made with it. It refers to the project's definition (the project
    // itself) and is owned by it without standing among its envoys, so it is neither shown nor saved; the services bound to it
    // (the compiler's caches, lookup and scheduler of the project) are found as any envoy's are.
    public sealed class EnvoyManagerRootEnvoy : Envoy
    {
        /// <summary>The model definition type of the root envoy, which the project-wide services bind to.</summary>
        public const string EnvoyManagerRootEnvoyModelDefinitionType = "EnvoyManagerRootEnvoy";

        private const string ElementName = "EnvoyManagerRootEnvoy";

        internal EnvoyManagerRootEnvoy()
        {
            ModelDefinitionType = BindingKeyword.Parse(EnvoyManagerRootEnvoyModelDefinitionType);
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, Constants.Namespace);

        /// <summary>Gets the definition the root envoy refers to: its envoy manager (the project).</summary>
        public override Definition ReferenceDefinition => Owner as EnvoyManager;

        /// <summary>Makes the root envoy of a project: owned by the project (so attached with it), not one of its envoys.</summary>
        /// <param name="project">The project.</param>
        /// <returns>The root envoy.</returns>
        internal static EnvoyManagerRootEnvoy CreateFor(Project project)
        {
            var envoy = new EnvoyManagerRootEnvoy();
            envoy.SetOwner(project);
            return envoy;
        }
    }
}
