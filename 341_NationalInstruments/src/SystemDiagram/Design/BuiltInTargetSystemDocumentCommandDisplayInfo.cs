using System;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Provider for the root command string.
    /// This class is intended to be shared by the root level handlers of system visual types that are not yet supported.
    /// </summary>
    public class BuiltInTargetSystemDocumentCommandDisplayInfo : ISystemDocumentCommandDisplayInfo
    {
        /// <summary>
        /// Constructor for BuiltInTargetSystemDocumentCommandDisplayInfo.
        /// </summary>
        /// <param name="iconUri">Location of the icon for this command.</param>
        public BuiltInTargetSystemDocumentCommandDisplayInfo(Uri iconUri)
        {
            IconUri = iconUri;
        }

        /// <inheritdoc />
        public string DisplayName => null;

        /// <inheritdoc />
        public Uri IconUri { get; }

        /// <inheritdoc />
        public bool StretchIconToFit => false;
    }
}
