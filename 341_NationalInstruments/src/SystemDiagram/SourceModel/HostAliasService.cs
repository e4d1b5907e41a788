using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Net;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// This is the ExtensibleAlias Service for RT controller systems.
    /// </summary>
    public class HostAliasService : HardwareAliasService
    {
        /// <summary>
        /// This 63-character limit applies only to system controller names; other content uses the
        /// base limit.
        /// </summary>
        private const int MaximumLabelLength = 63;

        /// <summary>
        /// Gets the maximum alias length for the given system model content.
        /// </summary>
        /// <param name="content">Content for which to get the maximum alias length.</param>
        protected override int GetMaximumAliasLengthCore(ISystemModelContent content)
        {
            if (content.IsSystemController())
            {
                return MaximumLabelLength;
            }

            return base.GetMaximumAliasLengthCore(content);
        }

        /// <summary>
        /// Returns whether or not the given system target alias renaming is valid.
        /// </summary>
        /// <param name="hardwareAlias">System target name to validate.</param>
        /// <param name="content">Content being renamed.</param>
        /// <param name="message">If the name is not valid and a message is provided as to why.</param>
        public override bool ValidateHardwareAlias(string hardwareAlias, ISystemModelContent content, out string message)
        {
            // Hostname rules are enforced only for system controllers; everything else goes
            // straight to base validation.
            if (content.IsSystemController() && IsInvalidHostname(hardwareAlias))
            {
                message = LocalizedStrings.UpdateControllerDialog_NameInvalidMessage;
                return false;
            }
            return base.ValidateHardwareAlias(hardwareAlias, content, out message);
        }

        private bool IsInvalidHostname(string hardwareAlias)
        {
            // Names containing dots are rejected even if they are valid DNS names, so only a
            // single label such as "rt-01" passes. IP addresses fail because they are not
            // classified as DNS.
            return hardwareAlias.Contains('.') || Uri.CheckHostName(hardwareAlias) != UriHostNameType.Dns;
        }
    }
}
