using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>
    /// ComponentElementDescriptors act as a wrapper that provide common, high-level information about component elements.
    /// </summary>
    /// <remarks>
    /// Component elements may be defined using a variety of classic artifacts, including VIs, loose VIs, and classic library members.
    /// ComponentElementDescriptors describe the relevant information in a way that is agnostic to which of these specific artifacts
    /// are present in a given project.
    /// </remarks>
    public class ComponentElementDescriptor
    {
        /// <summary>
        /// Namespace given to every unparented file, which is exported as a shared element.
        /// </summary>
        internal const string UnparentedNamespacePlaceholder = "Shared";

        /// <summary>
        /// Path to the VI or classic libarary that corresponds to a given component element. In the case
        /// of a component element defined by a library member, this refers to the library member's parent library.
        /// </summary>
        internal LVPath PrimaryComponentFilePath
        {
            // For a library member this is the parent library path, not the member's own file.
            get;
        }

        /// <summary>
        /// The <see cref="VI.IVIConversionBehavior"/> of the primary component file path. May be null if the primary component file path is a classic library file.
        /// </summary>
        internal IVIConversionBehavior PrimaryComponentFileConversionBehavior
        {
            // Always null for descriptors built from a library member.
            get;
        }

        /// <summary>
        /// Qualified path to the exported component element's destination next-gen library. If the component
        /// element's source file is not a library member, this refers to the qualified path corresponding
        /// to the artifact's destination next-gen library.
        /// </summary>
        internal QualifiedName ElementNamespace
        {
            get;
        }

        /// <summary>
        /// Indicates the visibility of the component element. False means the component element is private. True means the component element is exported.
        /// </summary>
        internal bool Exported
        {
            get;
        }

        /// <summary>
        /// Private so that descriptors come only from the factories, which keep the rules between
        /// path, behavior and namespace.
        /// </summary>
        private ComponentElementDescriptor(LVPath primaryComponentFilePath, IVIConversionBehavior primaryComponentFileConversionBehavior, 
            QualifiedName elementNamespace, bool exported)
        {
            PrimaryComponentFilePath = primaryComponentFilePath;
            PrimaryComponentFileConversionBehavior = primaryComponentFileConversionBehavior;
            ElementNamespace = elementNamespace;
            Exported = exported;
        }

        /// <summary>
        /// Returns a <see cref="ComponentElementDescriptor"/> corresponding to a library member.
        /// </summary>
        public static ComponentElementDescriptor FromLibraryMember(LVPath libraryPath,
            QualifiedName memberNamespace, bool exported)
        {
            // Library members carry no per-file conversion behavior, so null is passed and the
            // library path stands for the member.
            return new ComponentElementDescriptor(libraryPath, null, memberNamespace, exported);
        }

        /// <summary>
        /// Returns a <see cref="ComponentElementDescriptor"/> corresponding to a classic file that will not be parented inside a library.
        /// </summary>
        public static ComponentElementDescriptor FromUnparentedFile(ConversionEntry fileEntry)
        {
            // unparented VIs will be promoted to shared VIs in the next-gen project
            return new ComponentElementDescriptor(fileEntry.ClassicFileDiskPath, fileEntry.ConversionBehavior,
                new QualifiedName(UnparentedNamespacePlaceholder), true);
        }

        /// <summary>
        /// Returns a <see cref="ComponentElementDescriptor"/> corresponding to a classic file that will not be parented inside a library.
        /// </summary>
        public static ComponentElementDescriptor FromUnparentedFile(ConvertiblePath convertibleFilePath)
        {
            // unparented VIs will be promoted to shared VIs in the next-gen project
            return new ComponentElementDescriptor(convertibleFilePath.Path, convertibleFilePath.Behavior,
                new QualifiedName(UnparentedNamespacePlaceholder), true);
        }
    }
}
