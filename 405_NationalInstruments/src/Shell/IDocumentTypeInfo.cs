using System.ComponentModel;
using System.Windows.Media;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Written new (the older generation, part 094, has a metadata-only copy): what the shell knows of a document type
    /// without making it, as the add-new-document menus read it (parts 259/390's component member menus, 309's type
    /// definition members): its model definition type, whether users may create and edit it in a project, its images
    /// and importance among the other types; the file type it makes is a service it gives.
    /// </summary>
    public interface IDocumentTypeInfo : IQueryService
    {
        /// <summary>Gets the name of the document type.</summary>
        string Name { get; }

        /// <summary>Gets the model definition type of the files the type makes.</summary>
        BindingKeyword ModelDefinitionType { get; }

        /// <summary>Gets a value between 0 and 1 ordering the type among the types offered for new documents.</summary>
        [DefaultValue(0.1)]
        double RelativeImportance { get; }

        /// <summary>Gets whether the user can make new documents of the type.</summary>
        [DefaultValue(true)]
        bool UserCreatable { get; }

        /// <summary>Gets whether documents of the type can be edited in the current project.</summary>
        [DefaultValue(true)]
        bool CanEditInProject { get; }

        /// <summary>Gets the small image of the type's new-document command.</summary>
        ImageSource SmallImage { get; }

        /// <summary>Gets the large image of the type's new-document command.</summary>
        ImageSource LargeImage { get; }

        /// <summary>Gets the resource path of the type's palette image; null when its export gives none.</summary>
        [DefaultValue(null)]
        string PaletteImageResourcePath { get; }

        /// <summary>Gets the resource path of the large image of the type's new-document command; null when its export gives none.</summary>
        [DefaultValue(null)]
        string CreateNewLargeImageResourcePath { get; }

        /// <summary>Gets the resource path of the small image of the type's new-document command; null when its export gives none.</summary>
        [DefaultValue(null)]
        string CreateNewSmallImageResourcePath { get; }
    }
}
