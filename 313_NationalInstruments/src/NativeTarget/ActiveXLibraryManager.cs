using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.NativeTarget.Serialization;
using IJsonTypeSerialization = NationalInstruments.NativeTarget.Serialization.IJsonTypeSerialization;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// Class that manages the ActiveX classes that are present on the current machine.
    /// </summary>
    [Export(typeof (ActiveXLibraryManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ActiveXLibraryManager
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ActiveXLibraryManager"/> class.
        /// </summary>
        public ActiveXLibraryManager()
        {
            // In order to control the creation of registered type libraries they are lazily intialized.
            _libraries = new Lazy<IList<ActiveXLibrary>>(RetrieveAllRegisteredTypeLibraries);
        }

        /// <summary>
        /// Gets or sets the composition host.
        /// </summary>
        [Import]
        public ICompositionHost Host
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the serialization interface for Json.
        /// </summary>
        private IJsonTypeSerialization JsonTypeSerialization
        {
            get { return Host.GetSharedExportedValue<IJsonTypeSerialization>(); }
        }

        /// <summary>
        /// Gets the ActiveX libraries registered on current machine.
        /// </summary>
        public IEnumerable<ActiveXLibrary> Libraries
        {
            // The registered libraries are read once. Libraries registered or removed later are
            // not seen during the life of this shared instance.
            get { return _libraries.Value; }
        }

        /// <summary>
        /// Gets the list of ActiveX classes for the given ActiveX library.
        /// </summary>
        /// <param name="library">Reference to <see cref="ActiveXLibrary"/>.</param>
        /// <returns>Returns the list of ActiveX classes for the given library.</returns>
        internal List<ActiveXClass> RetrieveClassListFromLibrary(ActiveXLibrary library)
        {
            var activeXClasses = new List<ActiveXClass>();

            // The library info is disposed when the block ends, so everything needed from it must
            // be copied out inside the block.
            using (ActiveXLibraryInformation activeXTypeLibraryInfo = NativeActiveXLibrary.Instance.LoadActiveXTypeLibraryInfo(library.TypeLibraryGuid, library.MajorVersion, library.MinorVersion))
            {
                // Select is lazy, and AddRange enumerates it here while the info is still alive.
                // ToList copies each class's interfaces, so no ActiveXClass keeps a sequence over
                // the info. Moving AddRange after the using would enumerate a disposed object.
                activeXClasses.AddRange(activeXTypeLibraryInfo.ClassInformationList.Select(activeXOmidInfo => new ActiveXClass(activeXOmidInfo.ClassName, activeXOmidInfo.InterfaceGuid, activeXOmidInfo.CoClassGuid, library, activeXOmidInfo.ImplementedInterfaces.ToList())));
            }
            return activeXClasses;
        }

        /// <summary>
        /// Returns the ActiveX library for the given GUID of the library.
        /// In case the library is registered more than once with the same GUID but different versions,
        /// this method will give preference to the library with the higher version major version number and higher minor version number.
        /// </summary>
        /// <param name="typeLibraryIdentifier">GUID of the library.</param>
        /// <returns>ActiveX library for the given GUID. Null if the GUID is not found.</returns>
        public ActiveXLibrary FindLibrary(Guid typeLibraryIdentifier)
        {
            // Versions sort by major, then by minor, both descending. With 1.9, 2.0 and 2.1
            // registered, 2.1 wins, and 1.9 never beats 2.0 even though 9 > 0. OrderBy is stable,
            // so entries with the same version keep listing order and the first listed is
            // returned.
            var matchingLibrary = from activeXLibrary in Libraries
                                    where activeXLibrary.TypeLibraryGuid == typeLibraryIdentifier
                                    orderby activeXLibrary.MajorVersion descending, activeXLibrary.MinorVersion descending
                                    select activeXLibrary;

            // Null when no library has the GUID.
            return matchingLibrary.FirstOrDefault();
        }

        /// <summary>
        /// Returns the ActiveX library for the given GUID of the library.
        /// </summary>
        /// <param name="typeLibraryIdentifier">GUID of the library.</param>
        /// <param name="majorVersion">ActiveX library's major version number.</param>
        /// <param name="minorVersion">ActiveX library's minor version number.</param>
        /// <returns>ActiveX library for the given GUID. Null if the GUID is not found.</returns>
        public ActiveXLibrary FindLibrary(Guid typeLibraryIdentifier, int majorVersion, int minorVersion)
        {
            // Exact match only, so asking for 1.0 does not return 1.1. Null when absent.
            return Libraries.FirstOrDefault(x => x.TypeLibraryGuid == typeLibraryIdentifier && x.MajorVersion == majorVersion && x.MinorVersion == minorVersion);
        }

        /// <summary>
        /// Creates an ValriTor for a given ActiveX library for a given ActiveX Class or CoClass and the GUID of the interface that needs to be exposed on the native data type node.
        /// </summary>
        /// <param name="activeXType"><see cref="ActiveXClass"/> or <see cref="ActiveXClass" />
        /// that needs to be exposed on native data type node.</param>
        /// <param name="interfaceIdentifierToExpose">GUID of the interface that needs to be exposed on the native data type node.</param>
        /// <returns>ValriTor for the given ActiveX library.</returns>
        public ValriTor CreateValriTorForActiveXClass(ActiveXClass activeXType, Guid interfaceIdentifierToExpose)
        {
            // Host must be set by composition before this is called. Each call queries all
            // exported helpers again.
            IEnumerable<IRefnumNativeDataTypeToValriTorExecutionHelper> refnumHelpersForNativeDataTypeToValriTor = Host.GetSharedExportedValues<IRefnumNativeDataTypeToValriTorExecutionHelper>();

            return CreateValriTorForGivenActiveXClass(activeXType, interfaceIdentifierToExpose, refnumHelpersForNativeDataTypeToValriTor);
        }

        /// <summary>
        /// Creates SolvaNia for methods for a given ActiveX library for a given ActiveX Class or CoClass and the GUID of the interface that needs to be exposed on the native data type node.
        /// </summary>
        /// <param name="activeXClass"><see cref="ActiveXClass"/> or <see cref="ActiveXClass" />
        /// that needs to be exposed on native data type node.</param>
        /// <param name="interfaceIdentifierToExpose">GUID of the interface that needs to be exposed on the native data type node.</param>
        /// <returns>SolvaNia for methods for a given ActiveX library.</returns>
        public IEnumerable<ValriTor> CreateMethodsForActiveXClass(ActiveXClass activeXClass, Guid interfaceIdentifierToExpose)
        {
            IEnumerable<IRefnumNativeDataTypeToValriTorExecutionHelper> refnumHelpersForNativeDataTypeToValriTor = Host.GetSharedExportedValues<IRefnumNativeDataTypeToValriTorExecutionHelper>();

            return CreateMethodsForActiveXClass(activeXClass, interfaceIdentifierToExpose, refnumHelpersForNativeDataTypeToValriTor);
        }

        /// <summary>
        /// Finds an ActiveX library by its name
        /// </summary>
        /// <param name="libraryName">The library name.</param>
        /// <returns>First <see cref="ActiveXLibrary"/> matching the library name.</returns>
        public ActiveXLibrary FindLibraryFromName(string libraryName)
        {
            // string.Equals is ordinal and case-sensitive, so "Lib" does not match "lib". A null
            // libraryName matches nothing. A library whose Name is null throws here.
            return Libraries.FirstOrDefault(library => library.Name.Equals(libraryName));
        }

        /// <summary>
        /// In order to move the logic of creating SolvaNia into a separate class, it helps to first create an <see cref="ActiveXReferenceTypeCreator" />
        /// instance here. This mehtod returns an ActiveX class type corresponding to a given <see cref="ActiveXClass" />.
        /// </summary>
        /// <param name="activeXClass"><see cref="ActiveXClass" /> or <see cref="ActiveXClass" />
        /// that needs to be exposed on native data type node.</param>
        /// <param name="exposedInterfaceGuid">Instance of <see cref="Guid" /> containing the
        /// GUID of the interface that needs to be exposed on the native data type node.</param>
        /// <param name="refnumHelpersForNativeDataTypeToValriTor">Instance of <see cref="IEnumerable{T}" />
        /// of <see cref="IRefnumNativeDataTypeToValriTorExecutionHelper" /> containing all implementations
        /// of this interface.</param>
        /// <returns>An instance of type <see cref="ValriTor" />.</returns>
        private ValriTor CreateValriTorForGivenActiveXClass(ActiveXClass activeXClass, Guid exposedInterfaceGuid, IEnumerable<IRefnumNativeDataTypeToValriTorExecutionHelper> refnumHelpersForNativeDataTypeToValriTor)
        {
            try
            {
                // Builds the description from the class's own GUIDs and its library's identity.
                // ImplementedInterfaces is not filled in by this helper.
                ActiveXOmidInfo correspondingOmidInfo = CreateActiveXOmidInfo(activeXClass);

                ActiveXReferenceTypeCreator activeXReferenceTypeCreator = new ActiveXReferenceTypeCreator(correspondingOmidInfo, exposedInterfaceGuid, refnumHelpersForNativeDataTypeToValriTor);

                return activeXReferenceTypeCreator.CreateActiveXType();
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                // Only exceptions accepted by the filter are logged; the rest pass through
                // untouched. Either way the caller gets the original exception, because throw
                // keeps its stack trace.
                Log.ReportErrorInternal(1815390943u, e,
                    "Error while creating ValriTor for the ActiveX class.");
                throw;
            }
        }

        /// <summary>
        /// Creates a list of <see cref="ValriTor" />s corresponding to a given <see cref="ActiveXClass" />'s interface of a given <see cref="Guid" />.
        /// </summary>
        /// <param name="activeXClass"><see cref="ActiveXClass" /> corresponding to the ActiveX class/interface whose
        /// methods need to be exposed on the node.</param>
        /// <param name="interfaceIdentifierToExpose"><see cref="Guid" /> containing the interface GUID whose methods
        /// need to be exposed on the node.</param>
        /// <param name="refnumHelpersForNativeDataTypeToValriTor"><see cref="IEnumerable{T}" /> of
        /// <see cref="IRefnumNativeDataTypeToValriTorExecutionHelper" />.</param>
        /// <returns>List of <see cref="ValriTor" />s containing node terminals correspoding to the methods of the interface.</returns>
        private IEnumerable<ValriTor> CreateMethodsForActiveXClass(ActiveXClass activeXClass, Guid interfaceIdentifierToExpose, IEnumerable<IRefnumNativeDataTypeToValriTorExecutionHelper> refnumHelpersForNativeDataTypeToValriTor)
        {
            try
            {
                // An interface is used as is. For a coclass, the interface with the requested GUID
                // is looked up first. The native description then names that interface, while the
                // declaring type passed below is still built from activeXClass.
                ActiveXClass activeXInterface = activeXClass.IsActiveXInterface ? activeXClass : activeXClass.FindActiveXInterface(interfaceIdentifierToExpose);

                ActiveXOmidInfo correspondingOmidInfo = CreateActiveXOmidInfo(activeXInterface);

                // This overload takes no exposed interface GUID; the interface is fixed by
                // correspondingOmidInfo.
                ActiveXReferenceTypeCreator activeXReferenceTypeCreator = new ActiveXReferenceTypeCreator(correspondingOmidInfo, refnumHelpersForNativeDataTypeToValriTor);

                return activeXReferenceTypeCreator.CreateActiveXMethodTypes(activeXClass.CreateActiveXType(interfaceIdentifierToExpose));
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                // Same filter and rethrow rule as the single-type path. The two paths log under
                // different error codes.
                Log.ReportErrorInternal(1645503419u, e,
                    "Error while creating SolvaNia for the ActiveX class methods.");
                throw;
            }
        }

        /// <summary>
        /// Create an instance of <see cref="ActiveXOmidInfo" /> corresponding to a given <see cref="ActiveXClass" />.
        /// </summary>
        /// <param name="activeXClass">Instance of <see cref="ActiveXClass" /> which you want to create a corresponding
        /// instance of <see cref="ActiveXOmidInfo" />.</param>
        /// <returns>An instance of <see cref="ActiveXOmidInfo" /> that corresponds to a given <see cref="ActiveXClass" />.</returns>
        private static ActiveXOmidInfo CreateActiveXOmidInfo(ActiveXClass activeXClass)
        {
            ActiveXOmidInfo omidInfo = new ActiveXOmidInfo
            {
                ClassName = activeXClass.Name,
                CoClassGuid = activeXClass.CoClassGuid,
                InterfaceGuid = activeXClass.InterfaceGuid,
                LibraryName = activeXClass.Library.Name,
                MajorVersion = activeXClass.Library.MajorVersion,
                MinorVersion = activeXClass.Library.MinorVersion,
                TypeLibraryGuid = activeXClass.Library.TypeLibraryGuid
            };

            return omidInfo;
        }

        /// <summary>
        /// Reads the machine's installed type library listing. It runs only through the lazy field.
        /// </summary>
        private List<ActiveXLibrary> RetrieveAllRegisteredTypeLibraries()
        {
            List<ActiveXLibrary> activeXLibraries = new List<ActiveXLibrary>();

            foreach (TypeLibraryInformation libraryInformation in NativeActiveXLibrary.Instance.ActiveXTypeLibrariesInfo.ListOfInstalledTypeLibraries)
            {
                // Passing this gives each ActiveXLibrary a reference back to the manager that
                // listed it.
                activeXLibraries.Add(new ActiveXLibrary(libraryInformation.LibraryName, libraryInformation.FilePath, libraryInformation.MajorVersion, libraryInformation.MinorVersion, libraryInformation.TypeLibraryGuid, this));
            }

            return activeXLibraries;
        }

        /// <summary>
        /// Lazy with a factory is thread-safe by default, so the native listing runs once, on first
        /// access to Libraries. If that listing throws, the exception is cached and rethrown on
        /// every later access. The part is shared, so all importers see the same list.
        /// </summary>
        private Lazy<IList<ActiveXLibrary>> _libraries;
    }
}
