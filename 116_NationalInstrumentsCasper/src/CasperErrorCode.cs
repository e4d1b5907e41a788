/*
 * Result codes returned by transport connect and send calls; zero is success.
 */
namespace NationalInstruments.Casper
{
	public enum CasperErrorCode
	{
		NoError = 0,
		TransportUnavailable,
		MessageTooLarge,
		NoTransportsAvailable,
		NotConnected,
		AuthenticationNeeded,
	}
}
