/*
 * Creates real-time target processes in the system model catalog and fills in their default
 * properties. The x64 and ARM entry points only fix the operating system and processor pair, then
 * delegate to AddRealTimeTarget. That method validates the parent and kind, creates the process,
 * sets its properties and, for module parents, attaches it as module internals. NonShared creation
 * gives each importer its own instance.
 */
using System;
using System.ComponentModel.Composition;
using NationalInstruments.RealTime.SystemModel;
using NationalInstruments.RemoteNativeTarget.DataTypes;
using NationalInstruments.RemoteNativeTarget.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.RealTime.SystemModel
{
    /// <summary>
    /// Implements methods on RealTimeTarget and sub-kinds.
    /// </summary>
    [Export(typeof(IRealTimeTargetHighLevelHelper))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal sealed class RealTimeTargetHighLevelHelper : HighLevelHelper, IRealTimeTargetHighLevelHelper
    {
        /// <inheritdoc/>
        public IProcess AddRealTimeLinuxX64Target(IProcess parent, KindInfo realTimeTargetKind, string localizedAliasName, string processName)
        {
            // x64 targets pair the 64-bit Linux operating system with the X64 processor.
            return AddRealTimeTarget(
                parent,
                realTimeTargetKind,
                localizedAliasName,
                processName,
                TargetOperatingSystem.Linux64,
                TargetProcessor.X64);
        }   

        /// <inheritdoc/>
        public IProcess AddRealTimeLinuxArmTarget(IProcess parent, KindInfo realTimeTargetKind, string localizedAliasName, string processName)
        {
            // ARM targets pair the 32-bit Linux operating system with the Arm processor.
            return AddRealTimeTarget(
                parent,
                realTimeTargetKind,
                localizedAliasName,
                processName,
                TargetOperatingSystem.Linux32,
                TargetProcessor.Arm);
        }

        /// <inheritdoc/>
        public IProcess AddRealTimeTarget(IProcess parent, KindInfo realTimeTargetKind, string localizedAliasName, 
            string processName, TargetOperatingSystem operatingSystem, TargetProcessor processor)
        {
            // Validation happens before anything is created, so a rejected call leaves the model
            // unchanged.
            if (!parent.IsKind<ChassisKind>() && !parent.IsKind<DeviceKind>())
            {
                throw new ArgumentException(
                    "Process has an incorrect kind. It must be a Chassis or Device.",
                    nameof(parent));
            }
            if (!realTimeTargetKind.IsKind<RealTimeTargetKind>())
            {
                throw new ArgumentException(
                    "Kind is incorrect. It must derive from RealTimeTarget.",
                    nameof(realTimeTargetKind));
            }

            // The module check runs after the Chassis-or-Device test, so a module parent gets here
            // only if it also is one of those kinds. Such a parent gets an orphaned process rather
            // than a direct subprocess.
            bool parentIsModule = parent.IsKind<ModuleKind>();
            IProcess target = null;
            if (parentIsModule)
            {
                target = Helper.CreateOrphanedProcess(processName, realTimeTargetKind.Name);
            }
            else
            {
                target = Helper.CreateSubprocess(parent, processName, realTimeTargetKind.Name);
            }

            // set properties
            Helper.SetValue(target, Symbols.AliasName, localizedAliasName);

            Helper.SetValue(target, RemoteNativeTargetSymbols.OperatingSystem, operatingSystem);
            Helper.SetValue(target, RemoteNativeTargetSymbols.Processor, processor);
            Helper.SetValue(target, RemoteNativeTargetSymbols.TargetAddress, "0.0.0.0");
            Helper.SetValue(target, RemoteNativeTargetSymbols.IsSecure, false);
            Helper.SetValue(target, RemoteNativeTargetSymbols.UserName, String.Empty);
            Helper.SetValue(target, RemoteNativeTargetSymbols.Password, String.Empty);
            Helper.SetValue(target, PlatformSymbols.PlatformType, RealTimeConstants.RealTimePlatformCatalogXName);
            Helper.SetValue(target, Symbols.TopLevelCardinality, Cardinality.Many);
            // Properties are set before the orphaned target is handed to the module helper, so it
            // arrives as module internals already configured.
            if (parentIsModule)
            {
                Helper.GetHighLevelHelper<IModuleHighLevelHelper>().AddInternalsProcess(parent, target);
            }
            // Returns the created process for either parent type; a target with a module parent is
            // not a subprocess of that parent.
            return target;
        }
    }
}
