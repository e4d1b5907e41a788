using System;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Provides a basic system image filter.
    /// </summary>
    /// <seealso cref="RemoteSystemImageFilterBase" />
    public abstract class RemoteSystemImageFilterBase : IRemoteSystemImageFilter
    {
        /// <inheritdoc />
        public virtual bool IsSystemImageAllowed(RemoteSystemImageMetadata systemImage)
        {
            // Defaults allow everything; subclasses override only the checks they need.
            return true;
        }

        /// <inheritdoc />
        public virtual bool IsSystemImageTypeAllowed(RemoteSystemImageType imageType)
        {
            return true;
        }

        /// <inheritdoc />
        public virtual bool IsProgrammingEnvironmentAllowed(ProgrammingEnvironmentMetadata environmentMetadata)
        {
            return true;
        }

        /// <summary>
        /// Determines whether a system image supports the given product name.
        /// </summary>
        /// <param name="systemImage">The system image.</param>
        /// <param name="productName">The product name.</param>
        /// <returns>
        ///   <c>true</c> if system image supports the given product name; otherwise, <c>false</c>.
        /// </returns>
        /// <remarks>
        /// This doesn't look at the version of the product. It only considers whether the product ships on the image.
        /// </remarks>
        protected bool DoesSystemImageSupportProduct(RemoteSystemImageMetadata systemImage, string productName)
        {
            // The type check uses the virtual IsSystemImageTypeAllowed, so a subclass override
            // also limits product matching.
            if (!IsSystemImageTypeAllowed(systemImage.ImageType))
            {
                return false;
            }

            // A plain case-sensitive substring match on the description; a null Description throws
            // here.
            return systemImage.Description.Contains(productName);
        }
    }
}
