/*
 * Declares the port-checking contract that WebServers implements, and the two application web
 * server bitnesses that WebServers maps to server ids.
 */
using System.Xml.Serialization;

namespace NationalInstruments.WebServerConfiguration
{
    // Interface to handle port/ssl port value validation
    public interface IPortInputValidator
    {
        bool IsPortValid(int value);
        bool DoesPortConflict(int value, SharedWebServerSettings requestor);
    }

    public enum ApplicationWebServerBitness
    {
        ThirtyTwoBit,
        SixtyFourBit,
    };
}
