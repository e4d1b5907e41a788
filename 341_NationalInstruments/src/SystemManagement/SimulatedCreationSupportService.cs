using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Simulated item creation support service used for testing purposes
    /// </summary>
    public class SimulatedCreationSupportService
    {
        /// <summary>
        /// Never null when set through the constructors: the chained constructors pass an empty
        /// array.
        /// </summary>
        private readonly XName[] _itemsToExclude;

        /// <summary>
        /// Constructs a simulated creation support service with default values
        /// </summary>
        public SimulatedCreationSupportService() :
            this(null)
        {
        }

        /// <summary>
        /// Constructs a simulated creation support service with a parent kind name
        /// </summary>
        /// <param name="parentKind">Parent <see cref="KindName"/></param>
        public SimulatedCreationSupportService(KindName? parentKind) :
            this(parentKind, System.Array.Empty<XName>())
        {
        }

        /// <summary>
        /// Constructs a simulated creation support service with a parent kind name and a specified list of items to exclude
        /// </summary>
        /// <param name="parentKind">Parent <see cref="KindName"/>></param>
        /// <param name="itemsToExclude">List of <see cref="XName"/> items which this support service should exclude</param>
        public SimulatedCreationSupportService(KindName? parentKind, params XName[] itemsToExclude)
        {
            // A null parent kind is allowed and is stored as given.
            this.ParentChassisKind = parentKind;
            _itemsToExclude = itemsToExclude;
        }

        /// <summary>
        /// Kind of parent which supports the simulated creation
        /// </summary>
        public KindName? ParentChassisKind { get; }

        /// <summary>
        /// Checks whether a given catalog item can be created as a simulated item
        /// </summary>
        /// <param name="catalogName"><see cref="XName"/> of the catalog item to create</param>
        /// <returns>true if catalog item is allowed to be created as a simulated item</returns>
        public virtual bool SupportsCreate(XName catalogName)
        {
            // The check is a linear search over the excluded names, matched by XName equality.
            return !_itemsToExclude.Contains(catalogName);
        }

        /// <summary>
        /// Checks whether a given catalog item can be created under a particular system model content parent
        /// as a simulated item
        /// </summary>
        /// <param name="catalogName"><see cref="XName"/> of the catalog item to create</param>
        /// <param name="parent">Parent component context to create simulated item under</param>
        /// <returns>true if catalog item is allowed to be created as a simulated item under the given parent component</returns>
        public virtual bool SupportsCreateUnderParent(XName catalogName, ISystemModelContent parent)
        {
            // The base class always allows any parent; subclasses override to restrict.
            return true;
        }

        /// <summary>
        /// Gets a list of valid hardware names that can be used for a simulated item
        /// </summary>
        /// <param name="persistentSystemId">Persistent System Id to use</param>
        /// <param name="catalogName"><see cref="XName"/> of the catalog item to create</param>
        /// <returns>List of valid hardware names that can be used for a simulated item</returns>
        public virtual IReadOnlyList<string> GetHardwareNameChoices(string persistentSystemId, XName catalogName)
        {
            // The base class offers no name choices, so the result is empty unless a subclass
            // overrides it.
            return System.Array.Empty<string>();
        }
    }
}
