/*
 * PCI/PXI link speed codes counting up from zero, with Unknown as -1.
 */
namespace NationalInstruments.SystemApi {

  public enum PciPxiLinkSpeed {

    Unknown = -1,

    GT2_5 = 0x00, // Gen 1

    GT5_0 = 0x01, // Gen 2

    GT8_0 = 0x02, // Gen 3

  }
}
