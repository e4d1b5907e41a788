using System;
using System.Globalization;

namespace NationalInstruments.VisaNS.Internal
{
    /// <summary>
    /// Maps VISA dll resource identifiers to Visa.Net Session subclasses
    /// </summary>
    internal class ResourceIdentifier
    {
        public const string Alriren            = "ALRIREN";
        public const string Intfc            = "INTFC";
        public const string Socket           = "SOCKET";
        public const string Memacc           = "MEMACC";
        public const string Backplane        = "BACKPLANE";
        public const string Raw              = "RAW";

        private Type _resourceType;
        private HardwareInterfaceType _interfaceType;
        private string _resourceClass;

        public ResourceIdentifier(Type resourceType, HardwareInterfaceType interfaceType, string resourceClass)
        {
            _resourceType = resourceType;
            _resourceClass = resourceClass;
            _interfaceType = interfaceType;
        }

        public Type ResourceType
        {
            get { return _resourceType;}
        }

        public HardwareInterfaceType InterfaceType
        {
            get { return _interfaceType;}
        }

        public string ResourceClass
        {
            get { return _resourceClass;}
        }

        /// <summary>
        /// Matches when the interface type is equal and the class name matches without regard to
        /// case, so "alriren" matches Alriren.
        /// </summary>
        public bool IsMatch(HardwareInterfaceType actualInterfaceType, string actualResourceClass)
        {
            // Uses the invariant culture so the case-insensitive comparison gives the same answer
            // whatever the current culture; a null actual class matches only a null stored class.
            return (actualInterfaceType == _interfaceType) && (string.Compare(actualResourceClass, _resourceClass, true, CultureInfo.InvariantCulture) == 0);
        }
    }
}
