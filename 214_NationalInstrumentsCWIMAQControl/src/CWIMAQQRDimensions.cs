/*
 * Symbol sizes in modules, where each value is the side length itself, so 0x65 is 101 for 101x101.
 * Sizes 11 to 17 step by 2, as in Micro QR, and sizes 21 to 177 step by 4, as in QR versions 1 to
 * 40, where side = 17 + 4 × version. AutoDetect is 0 and is the default.
 */
namespace NationalInstruments.CWIMAQControls
{
    using System.Windows.Forms;

    public enum CWIMAQQRDimensions
    {
        /// <summary>
        /// Members are listed in text order of their names, not by value, so Enum.GetValues, which
        /// sorts by value, returns 0, 11, 13, 15, 17, then 21 up to 177.
        /// </summary>
        cwimaqQRDimensions101x101 = 0x65,
        cwimaqQRDimensions105x105 = 0x69,
        cwimaqQRDimensions109x109 = 0x6d,
        cwimaqQRDimensions11x11 = 11,
        cwimaqQRDimensions113x113 = 0x71,
        cwimaqQRDimensions117x117 = 0x75,
        cwimaqQRDimensions121x121 = 0x79,
        cwimaqQRDimensions125x125 = 0x7d,
        cwimaqQRDimensions129x129 = 0x81,
        cwimaqQRDimensions13x13 = 13,
        cwimaqQRDimensions133x133 = 0x85,
        cwimaqQRDimensions137x137 = 0x89,
        cwimaqQRDimensions141x141 = 0x8d,
        cwimaqQRDimensions145x145 = 0x91,
        cwimaqQRDimensions149x149 = 0x95,
        cwimaqQRDimensions15x15 = 15,
        cwimaqQRDimensions153x153 = 0x99,
        cwimaqQRDimensions157x157 = 0x9d,
        cwimaqQRDimensions161x161 = 0xa1,
        cwimaqQRDimensions165x165 = 0xa5,
        cwimaqQRDimensions169x169 = 0xa9,
        cwimaqQRDimensions17x17 = 0x11,
        cwimaqQRDimensions173x173 = 0xad,
        cwimaqQRDimensions177x177 = 0xb1,
        cwimaqQRDimensions21x21 = 0x15,
        cwimaqQRDimensions25x25 = 0x19,
        cwimaqQRDimensions29x29 = 0x1d,
        cwimaqQRDimensions33x33 = 0x21,
        cwimaqQRDimensions37x37 = 0x25,
        cwimaqQRDimensions41x41 = 0x29,
        cwimaqQRDimensions45x45 = 0x2d,
        cwimaqQRDimensions49x49 = 0x31,
        cwimaqQRDimensions53x53 = 0x35,
        cwimaqQRDimensions57x57 = 0x39,
        cwimaqQRDimensions61x61 = 0x3d,
        cwimaqQRDimensions65x65 = 0x41,
        cwimaqQRDimensions69x69 = 0x45,
        cwimaqQRDimensions73x73 = 0x49,
        cwimaqQRDimensions77x77 = 0x4d,
        cwimaqQRDimensions81x81 = 0x51,
        cwimaqQRDimensions85x85 = 0x55,
        cwimaqQRDimensions89x89 = 0x59,
        cwimaqQRDimensionsAutoDetect = 0,
        cwimaqQRDimensions93x93 = 0x5d,
        cwimaqQRDimensions97x97 = 0x61
    }
}
