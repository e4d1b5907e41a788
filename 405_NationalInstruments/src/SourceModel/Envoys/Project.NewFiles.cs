using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel.Envoys
{
    // Written new: 309's class editor (and 351/381's VI commands) add new files to the target the user works in, name them
    // by their type's default file name, and refactor the classes derived from a class whose member is renamed.
    public partial class Project
    {
        /// <summary>
        /// Gets the envoy of the target the user works in (<see cref="ActiveTarget"/>), else of the project's first target;
        /// null when the project has none.
        /// </summary>
        public Envoy ActiveTargetEnvoy => ActiveTarget?.Envoy ?? GetTargets(false).FirstOrDefault()?.Envoy;

        /// <summary>
        /// Gets the name a new file of a model definition type is given (its file type's default file name), empty when
        /// the type names none.
        /// </summary>
        /// <param name="modelDefinitionType">The model definition type.</param>
        /// <returns>The name.</returns>
        public string GetDefaultFileName(NationalInstruments.Core.BindingKeyword modelDefinitionType)
        {
            return FileTypeManager?.GetFileTypeInfo(modelDefinitionType)?.DefaultFileName ?? string.Empty;
        }

        /// <summary>
        /// Gets the envoys of the project whose (cached) data type is a class derived from a class.
        /// </summary>
        /// <param name="classType">The class.</param>
        /// <returns>The task of the search: the envoys.</returns>
        public Task<IEnumerable<Envoy>> GetDerivedClassEnvoysAsync(ValriTor classType)
        {
            IEnumerable<Envoy> derived = new List<Envoy>();
            if (!classType.IsUnset() && classType.IsClass())
            {
                derived = GetDescendantsBreadthFirst().OfType<Envoy>()
                    .Where(envoy =>
                    {
                        var type = envoy.GetTypeFromSignatureCache();
                        return !type.IsUnset() && type.IsClass() && type.IsSubclassOf(classType);
                    })
                    .ToList();
            }
            return Task.FromResult(derived);
        }
    }
}
