namespace NationalInstruments.RemoteNativeTarget.SystemModel
{
    using System.Collections.Generic;
    using DataTypes;
    using SourceModel;

    /// <summary>
    /// A read-write interface for remote native target.
    /// </summary>
    public interface IMutableTargetInformation
    {
        /// <summary>
        /// Updates the target information.
        /// </summary>
        /// <param name="processor">The processor type.</param>
        /// <param name="operatingSystem">The operating system.</param>
        void UpdateTargetInformation(TargetProcessor processor, TargetOperatingSystem operatingSystem);

        /// <summary>
        /// Update the target addresses.
        /// </summary>
        /// <param name="addresses">The addresses of target.</param>
        void UpdateTargetAddresses(IEnumerable<string> addresses);

        /// <summary>
        /// Updates the target user name and password
        /// </summary>
        /// <param name="userName">The user name</param>
        /// <param name="password">The password</param>
        void UpdateTargetUserNameAndPassword(string userName, string password);
    }
}
