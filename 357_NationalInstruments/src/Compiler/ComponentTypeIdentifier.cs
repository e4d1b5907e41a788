using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Specifies string identifier of component subtype.
    /// This should be used to refer to specific component types(e.g. Application, Component).
    /// </summary>
    public static class ComponentTypeIdentifier
    {
        /// <summary>
        /// Represents the string identifier of <see cref="ComponentCategories.Application"/>.
        /// This is an application or a stand-alone application.
        /// </summary>
        public const string Application = "Application";

        /// <summary>
        /// Represents the string identifier of <see cref="ComponentCategories.Component"/>.
        /// This is a compiled component (dynamic library object).
        /// </summary>
        public const string Component = "Component";

        /// <summary>
        /// Represents the string identifier of <see cref="ComponentCategories.Package"/>.
        /// This is a source package.
        /// </summary>
        public const string SourcePackage = "SourcePackage";

        /// <summary>
        /// Represents the string identifier of <see cref="ComponentCategories.DotNetAssembly"/>.
        /// This is an pre-build .NET Assembly.
        /// </summary>
        public const string ObjFile = "ObjFile";

        /// <summary>
        /// UI reflection uses multiple targets for target allowability rules when loading an llb when being edited in LabVIEW UI
        /// This is what we use to mark the component as being a special editor package so that we know how to filter when SA is complete
        /// </summary>
        public const string MultiTargetEditorPackage = "MultiTargetEditorPackage";
        
        /// <summary>
        /// Represents the string identifier of a stand alone application type.
        /// This is the subtype of <see cref="Application"/> component.
        /// </summary>
        public const string StandAloneApplication = "StandAlone::" + Application;
        
        /// <summary>
        /// Represents the string identifier of a web services application type.
        /// This is the subtype of <see cref="Application"/> component.
        /// </summary>
        public const string WebServices = "WebServices::" + Application;
        
        /// <summary>
        /// Represents the string identifier of a standard built in system library.
        /// This is a subtype of the <see cref="Component"/> component.
        /// </summary>
        public const string SystemLibrary = "System::" + Component;

        /// <summary>
        /// Represents the string identifier of a package library.
        /// This is the subtype of <see cref="Component"/>.
        /// </summary>
        public const string PackedLibrary = "Packed::" + Component;

        /// <summary>
        /// Represents the string identifier of a shared variable library.
        /// This is the subtype of <see cref="Component"/> component.
        /// </summary>
        public const string SharedVariable = "SharedVariable::" + Component;

        /// <summary>
        /// Represents the string identifier of a donet assembly library.
        /// This is the subtype of <see cref="Component"/> component.
        /// </summary>
        public const string DotNetAssembly = "DotNetDll::" + SystemLibrary;

        /// <summary>
        /// Represents the string identifier of all file components.
        /// </summary>
        public const string FileTypeIdentifier = "File";

        /// <summary>
        /// Represents the string identifier of all binary file components.
        /// File components match either the binary or text type identifier.
        /// </summary>
        public const string BinaryFileTypeIdentifier = "Binary::" + FileTypeIdentifier;

        /// <summary>
        /// Represents the string identifier of all text file components.
        /// File components match either the binary or text type identifier.
        /// </summary>
        public const string TextFileTypeIdentifier = "Text::" + FileTypeIdentifier;
    }
}
