using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Provides driver software in the form of a <see cref="HardwareDriverPackageInfo"/>
    /// item for any <see cref="IHardware"/> entity.
    /// </summary>
    public class SimpleRequiredSoftwareService : RequiredSoftwareService
    {
        /// <summary>
        /// The array passed in is kept, not copied, so later changes by the caller to its elements
        /// show up in both overloads.
        /// </summary>
        private readonly HardwareDriverPackageInfo[] _driverPackages;

        /// <summary>
        /// Constructs a new instance which provides the specified driver software.
        /// </summary>
        /// <param name="softwarePackages">The software packages required for the hardware.</param>
        public SimpleRequiredSoftwareService(params HardwareDriverPackageInfo[] softwarePackages)
        {
            // With no arguments, params yields an empty array, so both overloads return an empty
            // sequence.
            _driverPackages = softwarePackages;
        }

        /// <summary>
        /// Returns an enumeration of <see cref="HardwareDriverPackageInfo"/> objects with the specified driver software.
        /// </summary>
        /// <param name="content">The <see cref="ISystemModelContent"/> to be evaluated for required software.</param>
        /// <returns>The driver packages this service was constructed with.</returns>
        public override IEnumerable<HardwareDriverPackageInfo> GetAssociatedPackages(ISystemModelContent content)
        {
            // The content is not inspected; every item gets the same packages.
            return _driverPackages;
        }

        /// <summary>
        /// Returns an enumeration of <see cref="HardwareDriverPackageInfo"/> objects with the specified driver software.
        /// </summary>
        /// <param name="metadata">The <see cref="CatalogMetadata"/> to be evaluated for required software.</param>
        /// <returns>The driver packages this service was constructed with.</returns>
        public override IEnumerable<HardwareDriverPackageInfo> GetAssociatedPackages(CatalogMetadata metadata)
        {
            return _driverPackages;
        }
    }
}
