using System;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Represents metadata describing a deployable image for a Remote System.
    /// Includes the identifier of the image, the version and the CPU architecture of the image.
    /// </summary>
    public struct RemoteSystemImageMetadata : IEquatable<RemoteSystemImageMetadata>
    {
        /// <summary>
        /// Gets or sets the identifier of the deployment.
        /// </summary>
        public string Identifier { get; set; }

        /// <summary>
        /// Gets or sets the type of deployable image.
        /// </summary>
        public RemoteSystemImageType ImageType { get; set; }

        /// <summary>
        /// Gets or sets the title of the deployment.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the version of the deployment.
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// Gets or sets the description of the deployment.
        /// </summary>
        public string Description { get; set; }

        /// <inheritdoc />
        public bool Equals(RemoteSystemImageMetadata other)
        {
            // Title and Description are ignored, so two images differing only in text compare
            // equal.
            return ImageType == other.ImageType && Identifier == other.Identifier && Version == other.Version;
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return obj is RemoteSystemImageMetadata otherMetadata && Equals(otherMetadata);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // The hash uses the same three fields as Equals; a null Identifier or Version throws
            // here, unlike Equals.
            return Core.HashCodeHelper.CombineHashCodes(ImageType.GetHashCode(), Identifier.GetHashCode(), Version.GetHashCode());
        }

        /// <summary>
        /// Determines whether two instances of <see cref="T:NationalInstruments.SystemManagement.RemoteSystemImageMetadata" /> are equal.
        /// </summary>
        public static bool operator ==(RemoteSystemImageMetadata left, RemoteSystemImageMetadata right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Determines whether two instances of <see cref="T:NationalInstruments.SystemManagement.RemoteSystemImageMetadata" /> are not equal.
        /// </summary>
        public static bool operator !=(RemoteSystemImageMetadata left, RemoteSystemImageMetadata right)
        {
            return !(left == right);
        }
    }
}
