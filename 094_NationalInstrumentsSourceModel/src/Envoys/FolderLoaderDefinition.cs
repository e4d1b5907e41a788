/*
 * A LoaderDefinition that adds only its own model definition type string;
 * FolderLoaderDefinitionServiceInitialization binds the folder loader service to that string.
 */
using NationalInstruments.SourceModel.Modeling;
using System.ComponentModel.Composition;

namespace NationalInstruments.SourceModel.Envoys
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(FolderLoaderDefinition))]
    [Export(typeof(LoaderDefinition))]
    [Export(typeof(Definition))]
    [ModelDefinitionType(FolderModelDefinitionTypeString)]
    public class FolderLoaderDefinition : LoaderDefinition
    {
        public const string FolderModelDefinitionTypeString = "NationalInstruments.SourceModel.Envoys.FolderLoaderDefinition";
    }
}
