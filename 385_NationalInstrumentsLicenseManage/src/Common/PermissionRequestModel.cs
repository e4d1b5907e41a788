/*
 * Gathers a server's display name, groups, user fields and computer fields into one permission
 * request, then submits it through PermissionRequestHelper and records the outcome. The
 * constructor takes a snapshot of the data and decides whether user and computer information start
 * out shared. TrySubmitPermissionRequestsAsync sends the user fields in both places while sharing
 * is on. Dispose releases the server connection that the model holds.
 */
using NationalInstruments.LicenseManagement.EngineInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.LicenseManagement.UI.Common
{
    internal class PermissionRequestModel : IPermissionRequestModel, IDisposable
    {
        #region Members

        private TemporaryServerConnection _server;
        private bool _disposed;

        #endregion

        #region Constructors

        public PermissionRequestModel(TemporaryServerConnection server)
        {
            _server = server;

            ServerDisplayName = server.Server.DisplayName;
            GroupInfo = server.Server.Groups.Select(group => new DisplayGroup(group)).ToList();
            // The `as` cast yields null for any clone that is not an ICustomField.
            UserInfo = server.Server.UserInfo.Select(userInfo => userInfo.Clone() as ICustomField).ToList();
            ComputerInfo = server.Server.ComputerInfo.Select(computerInfo => computerInfo.Clone() as ICustomField).ToList();

            // Sharing starts on only when both lists match value by value in order, so two empty
            // lists also start shared.
            UseSameInformationForComputerAndUser = ComputerAndUserHaveSameInformation();
        }

        #endregion

        #region Functions

        public async Task TrySubmitPermissionRequestsAsync()
        {
            var result = await PermissionRequestHelper.SubmitPermissionRequestsToServerAsync(
                _server.Server,
                UserInfo,
                UseSameInformationForComputerAndUser ? UserInfo : ComputerInfo,
                GroupInfo);

            // With the nullable result, null leaves both flags false, true sets only
            // RequestSubmitted, and false sets both flags.
            RequestSubmitted = result.HasValue;
            RequestSubmissionFailed = (result == false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The _disposed flag makes repeated calls dispose the connection only once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _server.Dispose();
                }

                _disposed = true;
            }
        }

        private bool ComputerAndUserHaveSameInformation()
        {
            var userValues = UserInfo.Select(userInfo => userInfo.Value);
            var computerValues = ComputerInfo.Select(computerInfo => computerInfo.Value);

            // Values are compared pairwise by default equality, so equal fields in a different
            // order give false.
            return userValues.SequenceEqual(computerValues);
        }

        #endregion

        #region Properties

        public string ServerDisplayName { get; }

        public IEnumerable<DisplayGroup> GroupInfo { get; }

        public IEnumerable<ICustomField> UserInfo { get; }

        public IEnumerable<ICustomField> ComputerInfo { get; }

        public bool RequestSubmitted { get; private set; }

        public bool RequestSubmissionFailed { get; private set; }

        /// <summary>
        /// Indicates whether the computer and the user information are the same.
        /// This will share the text boxes for the two sets of data, and at submission
        /// time will share the underlying data as well.
        /// </summary>
        public bool UseSameInformationForComputerAndUser { get; set; }

        #endregion
    }
}
