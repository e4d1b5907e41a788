using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Exports a file type (an <see cref="IFileType"/>) with what the application needs to know of its files (written new
    /// from the file types that use it and the metadata of their exports in the generated composition caches).
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportFileTypeAttribute : ExportAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExportFileTypeAttribute"/> class.
        /// </summary>
        /// <param name="name">The name of the file type.</param>
        /// <param name="modelDefinitionType">The local name of the model definition type of the files.</param>
        /// <param name="defaultFileName">The name of a new file.</param>
        /// <param name="xmlNamespace">The XML namespace of the model definition type; null when it has none.</param>
        public ExportFileTypeAttribute(string name, string modelDefinitionType, string defaultFileName, string xmlNamespace)
            : this(name, modelDefinitionType, defaultFileName, xmlNamespace, null, false, string.Empty, "{1}", 0.5, false, string.Empty, true, true, string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportFileTypeAttribute"/> class.
        /// </summary>
        /// <param name="name">The name of the file type.</param>
        /// <param name="modelDefinitionType">The local name of the model definition type of the files.</param>
        /// <param name="defaultFileName">The name of a new file.</param>
        /// <param name="xmlNamespace">The XML namespace of the model definition type; null when it has none.</param>
        /// <param name="fileAssociationIcon">The icon of the files in the file system; null for none.</param>
        /// <param name="zipped">Whether the files are zipped.</param>
        /// <param name="fileExtension">The file extension, with its dot.</param>
        /// <param name="fileDescription">The description of the files.</param>
        /// <param name="relativeImportance">The weight of the file type among the file types.</param>
        /// <param name="targetable">Whether the files can be put under a target.</param>
        /// <param name="fileExtensionName">The name of the file extension.</param>
        /// <param name="registersFileExtension">Whether the application registers the file extension.</param>
        /// <param name="registerAsDefaultEditor">Whether the application registers itself as the files' default editor.</param>
        /// <param name="commandLineArguments">The command line that opens a file.</param>
        public ExportFileTypeAttribute(
            string name,
            string modelDefinitionType,
            string defaultFileName,
            string xmlNamespace,
            string fileAssociationIcon,
            bool zipped,
            string fileExtension,
            string fileDescription,
            double relativeImportance,
            bool targetable,
            string fileExtensionName,
            bool registersFileExtension,
            bool registerAsDefaultEditor,
            string commandLineArguments)
            : base(typeof(IFileType))
        {
            Name = name;
            ModelDefinitionType = string.IsNullOrEmpty(xmlNamespace) ? modelDefinitionType : "{" + xmlNamespace + "}" + modelDefinitionType;
            DefaultFileName = defaultFileName;
            FileAssociationIcon = fileAssociationIcon ?? string.Empty;
            Zipped = zipped;
            FileExtension = fileExtension ?? string.Empty;
            FileDescription = fileDescription;
            RelativeImportance = relativeImportance;
            Targetable = targetable;
            FileExtensionName = fileExtensionName ?? string.Empty;
            RegistersFileExtension = registersFileExtension;
            RegisterAsDefaultEditor = registerAsDefaultEditor;
            CommandLineArguments = commandLineArguments;
        }

        /// <summary>Gets the name of the file type.</summary>
        public string Name { get; }

        /// <summary>Gets the model definition type of the files (with its XML namespace in braces when it has one).</summary>
        public string ModelDefinitionType { get; }

        /// <summary>Gets the name of a new file.</summary>
        public string DefaultFileName { get; }

        /// <summary>Gets the icon of the files in the file system.</summary>
        public string FileAssociationIcon { get; }

        /// <summary>Gets whether the files are zipped.</summary>
        public bool Zipped { get; }

        /// <summary>Gets the file extension.</summary>
        public string FileExtension { get; }

        /// <summary>Gets the description of the files.</summary>
        public string FileDescription { get; }

        /// <summary>Gets the weight of the file type.</summary>
        public double RelativeImportance { get; }

        /// <summary>Gets whether the files can be put under a target.</summary>
        public bool Targetable { get; }

        /// <summary>Gets the name of the file extension.</summary>
        public string FileExtensionName { get; }

        /// <summary>Gets whether the application registers the file extension.</summary>
        public bool RegistersFileExtension { get; }

        /// <summary>Gets whether the application registers itself as the files' default editor.</summary>
        public bool RegisterAsDefaultEditor { get; }

        /// <summary>Gets the command line that opens a file.</summary>
        public string CommandLineArguments { get; }
    }
}
