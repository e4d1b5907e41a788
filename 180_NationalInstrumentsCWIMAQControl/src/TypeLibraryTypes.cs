// Types of the imaging controls' type library that this part's files name and no part declares. The coclass
// interfaces come first: each is the coclass's default interface under the coclass's name, with that interface's
// Guid, and `new` on it creates the coclass where the tree holds one. The other interfaces and the enums follow:
// the tree gives no interface ids, members or values for them (it only passes them to the control and back), so
// they are declared with their names alone, the interfaces as dispatch interfaces and the enums without named
// values (their values cross to the control as plain integers).
namespace NationalInstruments.CWIMAQControls
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("BACAF6CC-2F88-4B94-A02F-83C8A8644FA6")]
    public interface NIOCRCharInfo : _NIOCRCharInfo
    {
    }

    [ComImport, Guid("D444D018-FD09-49F2-8707-B0766164418A")]
    public interface NIOCRCharSetInfo : _NIOCRCharSetInfo
    {
    }

    [ComImport, Guid("CFFEE8D7-F46A-4EC4-A71D-CE2432E5D2CA")]
    public interface NIOCRProcessingOptions : _NIOCRProcessingOptions
    {
    }

    [ComImport, Guid("F363939E-363B-4745-BCF2-88117F74BC71"), CoClass(typeof(NIOCRSizeAndSpacingOptionsClass))]
    public interface NIOCRSizeAndSpacingOptions : _NIOCRSizeAndSpacingOptions
    {
    }

    [ComImport, Guid("6D371D3F-4C9D-4232-B4DC-CCCB70FD2A7C"), CoClass(typeof(NIOCRValidCharsClass))]
    public interface NIOCRValidChars : _NIOCRValidChars
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface NIOCRCharReportItem
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface NIOCRReadOptions
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface NIOCRValidCharsForPos
    {
    }
}
