/*
 * Reports a module's lock status from the first chassis found among its ancestors. Content with no
 * chassis ancestor is unlocked; otherwise the status is queried over every target in that chassis,
 * including the chassis itself.
 */
using NationalInstruments.SourceModel;
using System.Linq;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDesigner.Plugin
{
    internal class DaqModuleLockStatusProvider : ILockStatusProvider
    {
        public ILockStatus GetLockStatus(ISystemModelContent content)
        {
            var chassisAncestor = content.AncestorContent.OfKind<ChassisKind>().FirstOrDefault();

            if (chassisAncestor == null)
            {
                return LockStatus.Unlocked;
            }

            return LockStatus.Query(chassisAncestor.SelfAndDescendantContent.OfKind<TargetKind>());
        }
    }
}
