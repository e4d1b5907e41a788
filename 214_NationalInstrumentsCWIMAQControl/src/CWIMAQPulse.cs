/*
 * Describes one pulse as a dispatch-only COM interface (InterfaceType 2 is InterfaceIsIDispatch,
 * TypeLibType 4096 is FDispatchable), so every property and Initialize are reached by dispatch ID.
 * Delay, width, action, signal source, polarity, line number, units and name can each be set on
 * their own, or most of them can be set together through Initialize.
 */
namespace NationalInstruments.CWIMAQControls
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    [ComImport, TypeLibType((short) 4096), Guid("74629867-9619-11D3-81F7-00C04F6B8CEB"), InterfaceType((short) 2), DefaultMember("_Name")]
    public interface CWIMAQPulse
    {
        [DispId(1)]
        double Delay { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(2)]
        double Width { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(3)]
        CWIMAQPulseActions Action { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] set; }
        /// <summary>
        /// Sets Delay, Width, Action, SignalPolarity and SignalSource in one call. The parameters
        /// put polarity before source, the reverse of their property IDs 5 and 4, so match
        /// arguments by name. SignalLineNumber is an optional VARIANT here but an int property (ID
        /// 8).
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(7)]
        void Initialize(double Delay, double Width, CWIMAQPulseActions Action, CWIMAQSignalPolarities SignalPolarity, CWIMAQSignalSources SignalSource, [Optional, MarshalAs(UnmanagedType.Struct)] object SignalLineNumber);
        [DispId(4)]
        CWIMAQSignalSources SignalSource { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(5)]
        CWIMAQSignalPolarities SignalPolarity { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(6)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] set; }
        /// <summary>
        /// _Name has dispatch ID 0 and is the DefaultMember, so late-bound code that uses a pulse
        /// as a plain value reads this member and not Name, which is ID 6.
        /// </summary>
        [DispId(0)]
        string _Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] set; }
        [DispId(8)]
        int SignalLineNumber { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(9)]
        CWIMAQPulseUnits Units { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
