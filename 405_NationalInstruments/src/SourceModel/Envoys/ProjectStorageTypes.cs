using System;

namespace NationalInstruments.SourceModel.Envoys
{
    // Written new (this generation declares neither; 094's older generation holds other forms): the storage types an
    // application's feature set offers and the form it saves projects in (ApplicationFeatureSet.AllowStorageManager and
    // GetProjectSaveFormats; 246's and 329's feature sets override them).

    /// <summary>The metadata of an exported storage type, as an application's feature set reads it.</summary>
    public interface IStorageTypeInfo
    {
        /// <summary>Gets the unique identifier of the storage type (a GUID string).</summary>
        string UniqueId { get; }
    }

    /// <summary>The form a project is saved in.</summary>
    public enum ProjectSaveFormat
    {
        /// <summary>A project file beside the files of its items.</summary>
        Project,

        /// <summary>The whole project flattened into a single file.</summary>
        FlattenedFile
    }

    /// <summary>A model definition type to be added to a project and the type of its definition (the add-new choices
    /// an application's feature set chooses a target for).</summary>
    public struct ModelDefinitionTypePair
    {
        /// <summary>Initializes a new instance of the <see cref="ModelDefinitionTypePair"/> struct.</summary>
        /// <param name="modelDefinitionType">The model definition type.</param>
        /// <param name="definitionType">The type of its definition.</param>
        public ModelDefinitionTypePair(string modelDefinitionType, Type definitionType)
        {
            ModelDefinitionType = modelDefinitionType;
            DefinitionType = definitionType;
        }

        /// <summary>Gets the model definition type.</summary>
        public string ModelDefinitionType { get; }

        /// <summary>Gets the type of the definition.</summary>
        public Type DefinitionType { get; }
    }
}
