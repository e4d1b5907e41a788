using NationalInstruments.LabVIEW.Compiler;
using System.Diagnostics.CodeAnalysis;


namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Target
{
    /// <summary>
    /// X3's version of the LVM target publisher. For now it does nothing in particular
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Lvm", Justification = "TODO")]
    [TargetModelAttribute(@"VIVMTarget", UserFriendlyName = "VIVirtualMachine")]
    public class LvmTargetPublisher : ITargetServicePublisher
    {
    }
}
