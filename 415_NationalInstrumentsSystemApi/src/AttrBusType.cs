// Written new: no part holds this version's bus types (414's and 174's are the older System API's, in other
// assemblies and without Unknown, Pxi or Lan); 353's VISA resource filter reads ConnectsToBusType and ProvidesBusType
// through it. The tree gives no values: a bus the older enum names keeps its number there, Unknown is 0; ModuleLink
// (named by 339, not by the older enum) takes the next free number.
namespace NationalInstruments.SystemApi {

  /// <summary>
  /// The bus an item connects to or provides (AttributeTag.ConnectsToBusType, AttributeTag.ProvidesBusType).
  /// </summary>
  public enum AttrBusType : uint {

    Unknown = 0,

    Pxi = 1,

    Usb = 2,

    Gpib = 3,

    Vxi = 4,

    Serial = 5,

    Lan = 6,

    ModuleLink = 16,

    // A plain value: a PXI module (embedded controller), named by 339's resource change service.
    PxiModule = 17,

    // Plain values named by 406's PXI bag tests: a generic chassis connects to the root bus, a peripheral module to the computer bus.
    Root,

    ComputerBus,

    // Named by 285's C Series discovery creation service and DAQ network-device helpers: a bus the older enum names keeps
    // its number there (cRio 7, cDaq 9).
    CompactRIO = 7,

    CompactDaq = 9,

    // The backplanes a CompactDAQ module reserved by 368's DAQmx resource change service connects to (in a DAQ chassis, or
    // else): plain values, the next free numbers after ComputerBus (not in the tree; the older enum names neither).
    DaqmxBackplane = 20,

    SystemDesignerBackplane = 21,
  }
}
