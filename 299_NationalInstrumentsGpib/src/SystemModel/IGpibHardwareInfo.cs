/*
 * Declares an internal, read-only contract exposing four string names for GPIB hardware: short,
 * discovery, product family and display.
 */
namespace NationalInstruments.Gpib.SystemModel
{
    internal interface IGpibHardwareInfo
    {
        string ShortName
        {
            get;
        }

        string DiscoveryName
        {
            get;
        }

        string ProductFamilyName
        {
            get;
        }

        string DisplayName
        {
            get;
        }
    }
}
