using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Core.Platform;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel.Shell
{
    /// <summary>
    /// Indicates the document defines support for multiple editors (Open With capability).
    /// If provided, the property should indicate the short CLR base name of the type
    /// to use for the small image.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1813:AvoidUnsealedAttributes", Justification = "TODO")]
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class SmallImageAttribute : Attribute
    {
        /// <summary>
        /// A type name, not an image; the class comment describes it as the short CLR base name of
        /// the type for the small image.
        /// </summary>
        private readonly string _smallImage;

        /// <summary>
        /// Initializes a new instance of the <see cref="SmallImageAttribute"/> class.
        /// </summary>
        /// <param name="smallImage">The small image.</param>
        public SmallImageAttribute(string smallImage)
        {
            _smallImage = smallImage;
        }
        /// <summary>
        /// Gets the small image.
        /// </summary>
        /// <value>The small image.</value>
        public string SmallImage
        {
            get { return _smallImage; }
        }
    }

    /// <summary>
    /// Indicates the document defines support for multiple editors (Open With capability).
    /// If provided, the property should indicate the short CLR base name of the type
    /// to use for the large image.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1813:AvoidUnsealedAttributes", Justification = "TODO")]
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class LargeImageAttribute : Attribute
    {
        private readonly string _largeImage;

        /// <summary>
        /// Initializes a new instance of the <see cref="LargeImageAttribute"/> class.
        /// </summary>
        /// <param name="largeImage">The large image.</param>
        public LargeImageAttribute(string largeImage)
        {
            _largeImage = largeImage;
        }

        /// <summary>
        /// Gets the large image.
        /// </summary>
        /// <value>The large image.</value>
        public string LargeImage
        {
            get { return _largeImage; }
        }
    }

    /// <summary>
    /// Indicates the document can support the creation of new types of files (New File capability).
    /// If provided, the property should indicate the short CLR base name of the type
    /// to use for the small image.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1813:AvoidUnsealedAttributes", Justification = "TODO")]
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class CreateNewSmallImageAttribute : Attribute
    {
        private readonly string _createNewSmallImage;
        /// <summary>
        /// Initializes a new instance of the <see cref="CreateNewSmallImageAttribute"/> class.
        /// </summary>
        /// <param name="createNewSmallImage">The create new small image.</param>
        public CreateNewSmallImageAttribute(string createNewSmallImage)
        {
            _createNewSmallImage = createNewSmallImage;
        }
        /// <summary>
        /// Gets the create new small image.
        /// </summary>
        /// <value>The create new small image.</value>
        public string CreateNewSmallImage
        {
            get { return _createNewSmallImage; }
        }
    }

    /// <summary>
    /// Indicates the document can support the creation of new types of files (New File capability).
    /// If provided, the property should indicate the short CLR base name of the type
    /// to use for the large image.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1813:AvoidUnsealedAttributes", Justification = "TODO")]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    [MetadataAttribute]
    public class CreateNewLargeImageAttribute : Attribute
    {
        private readonly string _createNewLargeImage;
        /// <summary>
        /// Initializes a new instance of the <see cref="CreateNewLargeImageAttribute"/> class.
        /// </summary>
        /// <param name="createNewLargeImage">The create new large image.</param>
        public CreateNewLargeImageAttribute(string createNewLargeImage)
        {
            _createNewLargeImage = createNewLargeImage;
        }
        /// <summary>
        /// Gets the create new large image.
        /// </summary>
        /// <value>The create new large image.</value>
        public string CreateNewLargeImage
        {
            get { return _createNewLargeImage; }
        }
    }

    /// <summary>
    /// Defines a priority used to sort documents for ordering in the dialogs and menus.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1813:AvoidUnsealedAttributes", Justification = "TODO")]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    [MetadataAttribute]
    public class RelativeImportanceAttribute : Attribute
    {
        /// <summary>
        /// A double, so any value orders documents, including fractions between two existing
        /// priorities.
        /// </summary>
        private readonly double _relativeImportance;
        /// <summary>
        /// Initializes a new instance of the <see cref="RelativeImportanceAttribute"/> class.
        /// </summary>
        /// <param name="relativeImportance">The relative importance.</param>
        public RelativeImportanceAttribute(double relativeImportance)
        {
            _relativeImportance = relativeImportance;
        }
        /// <summary>
        /// Gets the relative importance.
        /// </summary>
        /// <value>The relative importance.</value>
        public double RelativeImportance
        {
            get { return _relativeImportance; }
        }
    }
    
    /// <summary>
    /// The file extension describing the document format (no dot, i.e. ctrl instead of .ctrl).
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1813:AvoidUnsealedAttributes", Justification = "TODO")]
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class FileExtensionAttribute : Attribute
    {
        /// <summary>
        /// Stored as given; by the class comment it has no leading dot, for example ctrl rather
        /// than .ctrl.
        /// </summary>
        private readonly string _fileExtension;
        /// <summary>
        /// Initializes a new instance of the <see cref="FileExtensionAttribute"/> class.
        /// </summary>
        /// <param name="fileExtension">The file extension.</param>
        public FileExtensionAttribute(string fileExtension)
        {
            _fileExtension = fileExtension;
        }

        /// <summary>
        /// Gets the file extension.
        /// </summary>
        /// <value>The file extension.</value>
        public string FileExtension
        {
            get { return _fileExtension; }
        }
    }

    /// <summary>
    /// Specifies whether the document can be created by the user directly.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1813:AvoidUnsealedAttributes", Justification = "TODO")]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    [MetadataAttribute]
    public class UserCreatableAttribute : Attribute
    {
        private readonly bool _userCreatable;
        /// <summary>
        /// Initializes a new instance of the <see cref="UserCreatableAttribute"/> class.
        /// </summary>
        /// <param name="userCreatable">
        /// Specifies whether the document can be created directly by the user.
        /// </param>
        public UserCreatableAttribute(bool userCreatable)
        {
            _userCreatable = userCreatable;
        }

        /// <summary>
        /// Gets the user creatable.
        /// </summary>
        /// <value>The user creatable.</value>
        public bool UserCreatable
        {
            get { return _userCreatable; }
        }
    }

    /// <summary>
    /// Specifies whether the document supports dynamic addition or removal of
    /// it's file type from its project.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1813:AvoidUnsealedAttributes", Justification = "TODO")]
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class DynamicFileTypeSupportAttribute : Attribute
    {
        private readonly bool _dynamicFileTypeSupport;
        /// <summary>
        /// Initializes a new instance of the <see cref="DynamicFileTypeSupportAttribute"/> class.
        /// </summary>
        /// <param name="dynamicFileTypeSupport">if set to <c>true</c> [dynamic file type support].</param>
        public DynamicFileTypeSupportAttribute(bool dynamicFileTypeSupport)
        {
            _dynamicFileTypeSupport = dynamicFileTypeSupport;
        }

        /// <summary>
        /// Gets the dynamic file type support.
        /// </summary>
        /// <value>The dynamic file type support.</value>
        public bool DynamicFileTypeSupport
        {
            get { return _dynamicFileTypeSupport; }
        }
    }

    /// <summary>
    /// Specifies the default name when a user creates a new document.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1813:AvoidUnsealedAttributes", Justification = "TODO")]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    [MetadataAttribute]
    public class DefaultDocumentNameAttribute : Attribute
    {
        private readonly string _defaultDocumentName;
        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultDocumentNameAttribute"/> class.
        /// </summary>
        /// <param name="defaultDocumentName">Default name of the file. Requires the name to override getting the value.</param>
        public DefaultDocumentNameAttribute(string defaultDocumentName)
        {
            // Requires the name to override getting the value;
            // DocumentType.OverrideDefaultDocumentName returns null by default.
            _defaultDocumentName = defaultDocumentName;
        }

        /// <summary>
        /// Gets the name of the default document.
        /// </summary>
        /// <value>The name of the default document.</value>
        public string DefaultDocumentName
        {
            get { return _defaultDocumentName; }
        }
    }
    
    /// <summary>
    /// A base extensibility class for document types.
    /// </summary>
    public class DocumentType<T> : IDocumentType where T : Document, new()
    {
        /// <summary>
        /// Defines how submodules (i.e. Detachable Windows) should export their DocumentType information.
        /// </summary>
        protected DocumentType()
        {
        }
        /// <inheritdoc />
        [ImportAttribute]
        public Composition.ICompositionHost Host { get; set; }
        /// <inheritdoc />
        public Document CreateDocument()
        {
            // The document is created through the imported composition host, so Host must be set
            // by MEF import before this is called.
            return Host.CreateInstance<T>();
        }
        /// <inheritdoc />
        public virtual DefinitionReference CreateProjectItemForFile(Project project, string fileName, string filePath)
        {
            // Returning null means this document type makes no project item for the file;
            // subclasses override to support it.
            return null;
        }
        /// <inheritdoc />
        public virtual DefinitionReference CreateProjectItemForStream(Project project, string fileName,
            string relativeFilePath, string fileExtension, System.IO.Stream fileStream)
        {
            // Null by default, as for CreateProjectItemForFile; the stream is not read here.
            return null;
        }
        /// <inheritdoc />
        public virtual string OverrideDefaultDocumentName
        {
            get
            {
                // Null means no override, so the DefaultDocumentName attribute value applies.
                return null;
            }
        }
    }
}
