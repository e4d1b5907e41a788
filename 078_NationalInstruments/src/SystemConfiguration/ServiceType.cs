/*
 * Service kinds numbered 0 to 10 in order, so inserting a member renumbers all later ones.
 */
namespace NationalInstruments.SystemConfiguration
{
	public enum ServiceType
	{
		mDnsNiTcp,
		mDnsNiRealtime,
		mDnsNiSystemConfiguration,
		mDnsNiHttp,
		LocalSystem,
		LocalNetInterface,
		LocalTimeKeeper,
		LocalTimeSource,
		mDnsLxi,
		LocalFpga,
		DeviceNetInterface
	}
}
