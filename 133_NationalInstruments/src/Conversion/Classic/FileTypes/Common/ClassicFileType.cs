using NationalInstruments.Core;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.Conversion.Classic.FileTypes.Common
{
    /// <summary>
    /// Extensible and patchable class for taking instances of classic file types and kicking off their conversion.
    /// </summary>
    public abstract class ClassicFileType
    {
        /// <summary>
        /// Gets the file extensions applicable to this file type.
        /// </summary>
        public abstract IEnumerable<string> SupportedFileExtensions { get; }

        /// <summary>
        /// Gets whether or not the classic file type should be loaded.
        /// </summary>
        public abstract bool IsLoadable { get; }

        /// <summary>
        /// Gets whether or not this file type should be converted.
        /// </summary>
        public abstract bool IsConvertible { get; }

        /// <summary>
        /// Gets whether or not the this file type is a container.
        /// </summary>
        public abstract bool IsContainer { get; }

        /// <summary>
        /// Gets whether or not the file type should be copied to the output directory.
        /// </summary>
        public abstract bool DoNotCopyFile { get; }

        /// <summary>
        /// Gets whether or not the file type should be added to the project.
        /// </summary>
        /// <remarks>
        /// This is a distinct separate setting from the <see cref="DoNotCopyFile" /> setting.
        /// This occurs because there may be files (e.g. DLLs and other libraries) that we wish
        /// to copy to the output directory but not include in the project. There may also be
        /// other file types (e.g. subVIs) that we wish not to copy to the output directory but
        /// that we may wish to include in the project.
        /// </remarks>
        public abstract bool AddToProject { get; }

        /// <summary>
        /// Gets the binding keyword to use in the next gen project item.
        /// </summary>
        public abstract BindingKeyword NextGenModelDefinitionType { get; }

        /// <summary>
        /// Creates a file given the environment and the path to the file.
        /// </summary>
        public abstract ClassicFile CreateFile(Composition.ICompositionHost host, LVPath path);
    }

    /// <summary>
    /// Abstract class for representing a classic (pre-service debt) file type that is convertible. Derives from <see cref="ClassicFileType" />.
    /// </summary>
    /// <seealso cref="ClassicFileType" />
    public abstract class ConvertibleFileType : ClassicFileType
    {
        /// <summary>
        /// Gets a value indicating whether or not files of this type are loadable as classic sources.
        /// </summary>
        public override bool IsLoadable
        {
            // Convertible types are loaded, converted, added to the project and written as
            // converted output rather than copied.
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether or not files of this type are convertible.
        /// </summary>
        public override bool IsConvertible
        {
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether or not files of this type are containers.
        /// </summary>
        public override bool IsContainer
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether or not files of this type should be copied to the output
        /// directory as-is. This byte-for-byte copy is done for files that should be included in
        /// output for reference but that are not convertible and may not be loadable.
        /// </summary>
        public override bool DoNotCopyFile
        {
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether or not this file type should be added to the project.
        /// </summary>
        public override bool AddToProject
        {
            get { return true; }
        }
    }

    /// <summary>
    /// Represents files that are invalid.
    /// </summary>
    /// <seealso cref="NationalInstruments.Conversion.Classic.FileTypes.Common.ClassicFileType" />
    [Export(typeof(ClassicFileType))]
    [Export(typeof(InvalidType))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class InvalidType : ClassicFileType
    {
        /// <summary>
        /// Represents patchable support for many file extension types.
        /// </summary> 
        public override IEnumerable<string> SupportedFileExtensions
        {
            // Matches no extension, so this type is reached only when a file is explicitly treated
            // as invalid.
            get { return Enumerable.Empty<string>(); }
        }

        /// <summary>
        /// Gets a value indicating whether or not this file type is loadable.
        /// </summary>
        public override bool IsLoadable
        {
            // Loadable yet not convertible: the file is read but produces no converted output.
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether or not this file type is convertible.
        /// </summary>
        public override bool IsConvertible
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether or not this file type is a container.
        /// </summary>
        public override bool IsContainer
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether to copy this file to the project directory.
        /// </summary>
        /// <remarks>
        /// A value of <see langword="true" /> allows all files that we don't have knowledge of to pass through our converter without
        /// and modification. For instance, aliases (filesystem links) and source repository files (* .ini) will fall into this category.
        /// </remarks>
        public override bool DoNotCopyFile
        {
            // Unknown files are not copied and not added to the project.
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether this file type should be added to the project.
        /// </summary>
        public override bool AddToProject
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the binding keyword to use in the next gen project item.
        /// </summary>
        public override BindingKeyword NextGenModelDefinitionType => BindingKeyword.Empty;

        /// <summary>
        /// Creates a file given the environment and the path to the file.
        /// </summary>
        /// <param name="host">The host from which to pull appropriate MEF imports.</param>
        /// <param name="path">The path of the classic file.</param>
        public override ClassicFile CreateFile(Composition.ICompositionHost host, LVPath path)
        {
            // The wrapper keeps this type, so later code can tell the file came from the
            // invalid-file path.
            return new NationalInstruments.Restricted.LabVIEW.Conversion.Classic.FileTypes.Common.UnknownFileType(host, path, this);
        }
    }

    /// <summary>
    /// Abstract class for representing files that are loadable in the classic application but not convertible.
    /// These can be used to lookup bindings and provide meta info for a parent file type that is convertible, but
    /// themselves do not need convert.
    /// </summary>
    /// <seealso cref="ClassicFileType" />
    public abstract class LoadableSupportingType : ClassicFileType
    {
        /// <summary>
        /// Gets a value indicating whether this file type is loadable.
        /// </summary>
        public override bool IsLoadable
        {
            // Loaded only so that other files can look up bindings; never converted, copied or
            // added.
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether this file type is convertible.
        /// </summary>        
        public override bool IsConvertible
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether or not files of this type should be copied to the output
        /// directory as-is. This byte-for-byte copy is done for files that should be included in
        /// output for reference but that are not convertible and may not be loadable.
        /// </summary>
        public override bool DoNotCopyFile
        {
            get { return true; }
        }

        /// <summary>
        /// Gets the binding keyword to use in the next gen project item.
        /// </summary>
        public override BindingKeyword NextGenModelDefinitionType => BindingKeyword.Empty;

        /// <summary>
        /// Gets a value indicating whether or not we want to keep the files found for this file type in the project.
        /// </summary>
        public override bool AddToProject
        {
            get { return false; }
        }
    }

    /// <summary>
    /// Class for representing document files that are not loaded as classic sources and are not containers.
    /// </summary>
    /// <seealso cref="ClassicFileType" />
    public abstract class DocumentType : ClassicFileType
    {
        /// <summary>
        /// Gets a value indicating whether or not this file type is loadable.
        /// </summary>
        public override bool IsLoadable
        {
            // Derived types still choose whether they convert, copy and join the project.
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether or not this file type is a container.
        /// </summary>
        public override bool IsContainer
        {
            get { return false; }
        }
    }
}
