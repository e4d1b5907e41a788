// Types of the imaging controls' type library that this part's files name and no part declares. The coclass
// interfaces come first: each is the coclass's default interface under the coclass's name, with that interface's
// Guid, and `new` on it creates the coclass where the tree holds one. The other interfaces and the enums follow:
// the tree gives no interface ids, members or values for them (it only passes them to the control and back), so
// they are declared with their names alone, the interfaces as dispatch interfaces and the enums without named
// values (their values cross to the control as plain integers).
namespace NationalInstruments.CWIMAQControls
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("CC11D472-8C91-4767-AE0E-03D73453DBD7")]
    public interface CWMVObjectsReport : _CWMVObjectsReport
    {
    }

    [ComImport, Guid("8E856CEC-E6E3-414F-87B1-23EC9FA75971"), CoClass(typeof(CWMachineVisionClass))]
    public interface CWMachineVision : _CWMachineVision, __CWMachineVision_Event
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWMVCommonEdgeOptions
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWMVCoordinateTransformation
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWMVCountAndMeasureObjectsOptions
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWMVFindCTUsingPatternOptions
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWMVFindCTUsingTwoRectsOptions
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWMVFindCircularEdgeOptions
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWMVFindCircularEdgeReport
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWMVFindConcentricEdgeReport
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWMVFindPatternOptions
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWMVFindStraightEdgeReport
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWMVLightMeterLineReport
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWMVLightMeterRectangleReport
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWMVObjectsReportItem
    {
    }

    public enum CWMVAxisDirection
    {
    }

    /// <summary>
    /// The machine-vision object's event source, named by CWMachineVisionClass's ComSourceInterfaces string. The tree
    /// handles none of its events and gives no interface id for it.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface __CWMachineVision
    {
    }

    [ComVisible(false)]
    public interface __CWMachineVision_Event
    {
    }
}
