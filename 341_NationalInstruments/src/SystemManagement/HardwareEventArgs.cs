using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    ///     Base class to record a hardware update that has occurred in a system tag
    /// </summary>
    [StableApi]
    public abstract class HardwareEventArgs : EventArgs
    {
        /// <summary>
        ///     This will create a new HardwareEventArgs that will contain the given hardware
        /// </summary>
        /// <param name="hardware">The hardware that was altered</param>
        protected HardwareEventArgs(ISystemModelContent hardware)
        {
            // Hardware is not checked for null, so subclasses and handlers get whatever the caller
            // passed.
            Hardware = hardware;
        }

        /// <summary>
        ///     Returns the hardware that was altered
        /// </summary>
        public ISystemModelContent Hardware { get; }
    }
    
    /// <summary>
    ///     This event will contain information when hardware is added to a system tag.
    /// </summary>
    [StableApi]
    public class HardwareAddedEventArgs : HardwareEventArgs
    {
        /// <summary>
        ///     This will create a new HardwareAddedEventArgs that will contain the given hardware
        /// </summary>
        /// <param name="hardware">The hardware that was added</param>
        public HardwareAddedEventArgs(ISystemModelContent hardware)
            : base(hardware)
        { }
    }

    /// <summary>
    ///     This event will contain information when hardware is removed from a system tag
    /// </summary>
    [StableApi]
    public class HardwareRemovedEventArgs : HardwareEventArgs
    {
        /// <summary>
        ///     This will create a new HardwareRemovedEventArgs that will contain the given hardware
        /// </summary>
        /// <param name="hardware">The hardware that was removed</param>
        /// <param name="hardwareCatalogName">The catalog name of the hardware</param>
        /// <param name="parentProcess">The process that was removed from</param>
        /// <param name="removedChildren">The hardware that was removed from the system tag</param>
        public HardwareRemovedEventArgs(
            ISystemModelContent hardware,
            XName hardwareCatalogName,
            IProcess parentProcess,
            IEnumerable<ISystemModelContent> removedChildren)
            : base(hardware)
        {
            // The catalog name and parent process are kept as given, so handlers can still
            // identify the hardware and where it was removed from.
            HardwareCatalogName = hardwareCatalogName;
            ParentProcess = parentProcess;
            // The children are copied into a list when the event is created. Later changes to the
            // source sequence do not show through, and a null sequence throws here.
            RemovedChildren = removedChildren.ToList();
        }

        /// <summary>
        ///     Returns the catalog name of the hardware
        /// </summary>
        public XName HardwareCatalogName { get; }

        /// <summary>
        ///     Returns the process that was removed from
        /// </summary>
        public IProcess ParentProcess { get; }

        /// <summary>
        ///     Children that were removed from the system tag
        /// </summary>
        public IEnumerable<ISystemModelContent> RemovedChildren { get; }
    }

    /// <summary>
    ///     This event will contain information when hardware is modified in a system tag
    /// </summary>
    [StableApi]
    public class HardwareModifiedEventArgs : HardwareEventArgs
    {
        /// <summary>
        ///     This will create a new HardwareModifiedEventArgs that will contain the given hardware
        /// </summary>
        /// <param name="hardware">The hardware that was modified</param>
        /// <param name="addedSymbols">The symbols that were added to the hardware</param>
        /// <param name="changedSymbols">The symbols that had known values that changed</param>
        /// <param name="clearedSymbols">The symbols that had known values cleared</param>
        public HardwareModifiedEventArgs(ISystemModelContent hardware,
            IEnumerable<SymbolValueUpdate> addedSymbols,
            IEnumerable<SymbolValueUpdate> changedSymbols,
            IEnumerable<SymbolValueUpdate> clearedSymbols)
            : base(hardware)
        {
            // Each symbol sequence is copied into a list now, so the event reports the symbols as
            // they were when it was raised. A null argument throws.
            AddedSymbols = addedSymbols.ToList();
            ChangedSymbols = changedSymbols.ToList();
            ClearedSymbols = clearedSymbols.ToList();
        }

        /// <summary>
        ///     Gets the symbols in the hardware that were added
        /// </summary>
        public IEnumerable<SymbolValueUpdate> AddedSymbols { get; }

        /// <summary>
        ///     Gets the symbols in the hardware with known values that changed
        /// </summary>
        public IEnumerable<SymbolValueUpdate> ChangedSymbols { get; }

        /// <summary>
        ///     Gets the symbols in the hardware that had known values cleared
        /// </summary>
        public IEnumerable<SymbolValueUpdate> ClearedSymbols { get; }
    }
    
    /// <summary>
    ///     This event will contain information when hardware is reparented in the system tag.
    /// </summary>
    public class HardwareReparentedEventArgs : HardwareEventArgs
    {
        /// <summary>
        ///     This will create a new HardwareReparentedEventArgs that will contain the given hardware
        /// </summary>
        /// <param name="hardware">The hardware that was reparented</param>
        /// <param name="oldParent">The old owner of the <see cref="HardwareEventArgs.Hardware" />, the hardware that was moved.</param>
        /// <param name="newParent">The new owner of the <see cref="HardwareEventArgs.Hardware" />, the hardware that was moved.</param>
        public HardwareReparentedEventArgs(ISystemModelContent hardware, IProcess oldParent, IProcess newParent)
            : base(hardware)
        {
            // Both parents are stored unchecked and may be null, for example when there was no
            // earlier owner.
            OldParent = oldParent;
            NewParent = newParent;
        }

        /// <summary>
        ///     Returns the old server for the instrument.
        /// </summary>
        public IProcess OldParent { get; }

        /// <summary>
        ///     Returns the new server for the instrument.
        /// </summary>
        public IProcess NewParent { get; }
    }
}
