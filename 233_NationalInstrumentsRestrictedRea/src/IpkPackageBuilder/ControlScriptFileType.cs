/*
 * Control file kinds: the install and removal script stages are numbered 0 to 3, and the
 * configuration file is 4.
 */
namespace NationalInstruments.Restricted.RealTime.IpkPackageBuilder
{
    public enum ControlScriptFileType
    {
        PreInstallation = 0,
        PostInstallation = 1,
        PreRemoval = 2,
        PostRemoval = 3,
        ConfigurationFile = 4,
    }
}
