using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// This class corresponds to all of the actions that the library manager can perform on a type library.
    /// As an example, when creating an ActiveXNIInterface, the ActiveXLibraryManager first must find the
    /// type library manager that the ActiveXNIInterface belongs to and then it can create it.
    /// </summary>
    public class ActiveXLibrary
    {
        private System.Lazy<IList<ActiveXClass>> _activeXClasses;

        /// <summary>
        /// Constructor for an ActiveXLibrary.  End users should never have to manually create an instance of this class.
        /// </summary>
        /// <param name="name">Library Name.</param>
        /// <param name="path">Libray Path.</param>
        /// <param name="majorVersion">Library's major version.</param>
        /// <param name="minorVersion">Library's minor version.</param>
        /// <param name="typeLibraryIdentifier">Library's guid.</param>
        /// <param name="libraryManager">The <see cref="ActiveXLibraryManager"/>.</param>
        public ActiveXLibrary(string name, string path, int majorVersion, int minorVersion, System.Guid typeLibraryIdentifier, ActiveXLibraryManager libraryManager)

        {
            Name = name;
            Path = path;
            MajorVersion = majorVersion;
            MinorVersion = minorVersion;
            TypeLibraryGuid = typeLibraryIdentifier;
            LibraryManager = libraryManager;
            _activeXClasses = new System.Lazy<IList<ActiveXClass>>(() => LibraryManager.RetrieveClassListFromLibrary(this));
        }

        /// <summary>
        /// Library Name
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Library Path
        /// </summary>
        public string Path { get; }

        /// <summary>
        /// Library's major version
        /// </summary>
        public int MajorVersion { get; }

        /// <summary>
        /// Library's minor version
        /// </summary>
        public int MinorVersion { get; }

        /// <summary>
        /// Library's guid
        /// </summary>
        public System.Guid TypeLibraryGuid { get; }

        /// <summary>
        /// The Library Manager assocated with this library.
        /// </summary>
        internal ActiveXLibraryManager LibraryManager { get; }

        /// <summary>
        /// Method to list all the classes for this library.
        /// </summary>
        /// <returns>ListClasses returns <see cref="IEnumerable{ActiveXClass}"/> A list of all the classes for this library.</returns>
        public IEnumerable<ActiveXClass> ListClasses()
        {
            return _activeXClasses.Value;
        }

        /// <summary>
        /// Method to find a class (that has a co-class GUID) that implements a given interface GUID.
        /// </summary>
        /// <param name="interfaceIdentifier">The interface guid.</param>
        /// <param name="classIdentifier">The class guid.</param>
        /// <returns>The ActiveXClass instance.</returns>
        public ActiveXClass FindClass(System.Guid interfaceIdentifier, System.Guid classIdentifier)
        {
            if (classIdentifier == System.Guid.Empty)
            {
                return FindInterface(interfaceIdentifier);
            }
            return _activeXClasses.Value.FirstOrDefault(x => (x.CoClassGuid == classIdentifier) && x.DoesClassImplementGivenInterface(interfaceIdentifier));
        }

        /// <summary>
        /// Method to find an ActiveX interface with the given interface GUID.
        /// </summary>
        /// <param name="interfaceIdentifier">The interface guid.</param>
        /// <returns>The ActiveXClass instance.</returns>
        public ActiveXClass FindInterface(System.Guid interfaceIdentifier)
        {
            return _activeXClasses.Value.FirstOrDefault(y => y.InterfaceGuid == interfaceIdentifier && y.CoClassGuid == System.Guid.Empty);
        }
    }
}
