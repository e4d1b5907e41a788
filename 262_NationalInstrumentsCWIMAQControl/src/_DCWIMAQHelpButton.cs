// The help button's dispatch interface and event source, which AxCWIMAQHelpButton names and no part declares. The
// members are the ones the wrapper forwards to, with the wrapper's dispatch ids; the tree gives no interface id for
// the dispatch interface, so it is declared without one: a live control does not answer to it, and the host then
// reports every call as made on a control that is not attached.
namespace NationalInstruments.CWIMAQControls
{
    using System.Runtime.InteropServices;

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DCWIMAQHelpButton
    {
        [DispId(1)]
        int CWIMAQHelpContextID { [DispId(1)] get; [DispId(1)] set; }

        [DispId(2)]
        string CWIMAQHelpFile { [DispId(2)] get; [DispId(2)] set; }

        [DispId(-512)]
        stdole.StdFont Font { [DispId(-512)] get; [DispId(-512)] set; }

        [DispId(-518)]
        string Caption { [DispId(-518)] get; [DispId(-518)] set; }
    }

    /// <summary>
    /// The help button's event source (the interface id its event provider looks up). The tree handles none of its
    /// events, so it lists none.
    /// </summary>
    [ComImport, Guid("03B8F351-A761-4234-B676-BB32665F2402"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DCWIMAQHelpButtonEvents
    {
    }

    [ComVisible(false), ComEventInterface(typeof(_DCWIMAQHelpButtonEvents), typeof(_DCWIMAQHelpButtonEvents_EventProvider))]
    public interface _DCWIMAQHelpButtonEvents_Event
    {
    }
}
