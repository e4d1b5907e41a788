/*
 * A hardware driver service that returns the same driver packages for any content and can override
 * the missing-support-package message with one fixed text.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.PackageManagement;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
  public class SimpleHardwareDriverService : IHardwareDriverService
  {
    private readonly IEnumerable<HardwareDriverPackageInfo> _driverPackages;
    private readonly string _missingSupportPackageMessage;

    /// <summary>
    /// This wraps the single package in a sequence and defers to the list constructor.
    /// </summary>
    public SimpleHardwareDriverService(HardwareDriverPackageInfo driverPackage, string missingSupportPackageMessage = null)
      : this((IEnumerable<HardwareDriverPackageInfo>) driverPackage.ToEnumerable<HardwareDriverPackageInfo>(), missingSupportPackageMessage)
    {
    }

    public SimpleHardwareDriverService(IEnumerable<HardwareDriverPackageInfo> driverPackages, string missingSupportPackageMessage = null)
    {
      // The sequence is copied into a list once, so later changes to the source are not seen and
      // it is never re-enumerated.
      this._driverPackages = driverPackages.ToList<HardwareDriverPackageInfo>();
      this._missingSupportPackageMessage = missingSupportPackageMessage;
    }

    public IEnumerable<HardwareDriverPackageInfo> GetAssociatedDriverPackages(ISystemModelContent content)
    {
      return this._driverPackages;
    }

    public bool OverrideMessageForMissingSupportPackage(ISystemModelContent content, out string message)
    {
      message = this._missingSupportPackageMessage;
      // A null or empty message means no override: the method returns false, with message set to
      // that value.
      return !string.IsNullOrEmpty(message);
    }
  }
}
