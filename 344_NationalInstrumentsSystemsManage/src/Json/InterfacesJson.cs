/*
 * Top-level JSON object whose interfaces array holds every interface's details.
 */
namespace NationalInstruments.SystemsManagement.Ip.Json
{
    internal class InterfacesJson
    {
        public InterfaceDetailsJson[] interfaces { get; set; }
    }
}
