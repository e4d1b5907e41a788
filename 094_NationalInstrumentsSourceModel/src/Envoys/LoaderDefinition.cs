using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.SourceModel.Envoys
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(LoaderDefinition))]
    [Export(typeof(Definition))]
    [ModelDefinitionType(ModelDefinitionTypeString)]
    public class LoaderDefinition : Definition, IModel
    {
        /// <summary>
        /// Must match the ModelDefinitionType attribute on this class.
        /// </summary>
        public const string ModelDefinitionTypeString = "NationalInstruments.SourceModel.Envoys.LoaderDefinition";

        /// <summary>
        /// Location of where this loader has originated from.
        /// </summary>
        public string Location { get; set; }

        /// <summary>
        /// Determines if the given reference name and location match this definition.
        /// </summary>
        /// <param name="referenceName">ReferenceName to compare.</param>
        /// <param name="location">Location to compare.</param>
        /// <returns>True if the given values match the definition. False otherwise.</returns>
        public bool Matches(string referenceName, string location)
        {
            // An empty location or name on this definition matches any value, so only the parts
            // that are set must agree.
            if (!string.IsNullOrEmpty(Location) && Location != location)
            {
                return false;
            }

            if (!string.IsNullOrEmpty(Name.ToString()) && Name.ToString() != referenceName)
            {
                return false;
            }

            return true;
        }

        /// <inheritdoc/>
        public string ModelName
        {
            get { return "LoaderDefinition File"; }
        }

        /// <inheritdoc/>
        public IWiringBehavior DefaultWiringBehavior
        {
            get { return null; }
        }

        /// <inheritdoc/>
        public IModelGenerator CreateGenerator()
        {
            return File.Host.CreateInstance<LoaderDefinitionGenerator>();
        }

        /// <inheritdoc/>
        public IList<ModelBatchRule> ModelBatchRules
        {
            get
            {
                // A new empty list is returned on each call, so no batch rules apply to loader
                // files.
                return new List<ModelBatchRule>();
            }
        }
    }
}
