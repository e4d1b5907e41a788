/*
 * Delegate type that returns the pairing PIN for a transport and a device serial.
 */
namespace NationalInstruments.Casper
{
	public delegate string AuthenticateTransport(string transport, string serial);
}
