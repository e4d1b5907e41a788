/*
 * Abstract contract for finding the driver packages linked to a catalog item or to system model
 * content. GetCustomMissingSupportMessage returns null unless a subclass supplies text for a
 * missing package.
 */
using System.Collections.Generic;
using NationalInstruments.SourceModel;
namespace NationalInstruments.SystemManagement
{
public abstract class RequiredSoftwareService
{
public abstract IEnumerable<HardwareDriverPackageInfo> GetAssociatedPackages(CatalogMetadata metadata);

public abstract IEnumerable<HardwareDriverPackageInfo> GetAssociatedPackages(ISystemModelContent content);

public virtual string? GetCustomMissingSupportMessage(ISystemModelContent content, string missingPackageName)
{
return null;
}
}
}
