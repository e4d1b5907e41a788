using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Dfir.Component
{
    /// <summary>
    /// Represents an Application Component.
    /// </summary>
    public sealed class ApplicationRoot : BuildableComponentRoot
    {
        /// <summary>
        /// Kept as a materialized list, never null after construction.
        /// </summary>
        private IEnumerable<string> _additionalBinaryLoadingLocations;

        /// <summary>
        /// Gets or sets a value indicating whether to produce a warning that the application should be
        /// executed in the foreground.
        /// </summary>
        public bool EnableBackgroundExecutionWarning { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to display a splash screen.
        /// </summary>
        public bool EnableSplashScreenOnLaunch { get; set; }

        /// <summary>
        /// Gets or sets the additional directories which will be searched for assemblies and native libraries
        /// on application start.
        /// </summary>
        public IEnumerable<string> AdditionalBinaryLoadingLocations
        {
            get => _additionalBinaryLoadingLocations;
            // Setting null stores an empty sequence; any other value is copied with ToList, so
            // later changes to the source do not show here.
            set => _additionalBinaryLoadingLocations = value?.ToList() ?? Enumerable.Empty<string>();
        }

        private ApplicationRoot(DfirRoot dfirRoot, XName targetedPlatform) : base(dfirRoot, targetedPlatform)
        {
            // New applications start with both launch options on.
            EnableBackgroundExecutionWarning = true;
            EnableSplashScreenOnLaunch = true;
            AdditionalBinaryLoadingLocations = Enumerable.Empty<string>();
        }
        
        private ApplicationRoot(ApplicationRoot applicationRootToCopy, NodeCopyInfo copyInfo)
            : base(applicationRootToCopy, copyInfo)
        {
            EnableBackgroundExecutionWarning = applicationRootToCopy.EnableBackgroundExecutionWarning;
            EnableSplashScreenOnLaunch = applicationRootToCopy.EnableSplashScreenOnLaunch;
            // Goes through the setter, so the copy gets its own list.
            AdditionalBinaryLoadingLocations = applicationRootToCopy.AdditionalBinaryLoadingLocations;
        }
        
        /// <summary>
        /// Creates a new <see cref="ApplicationRoot"/> instance.
        /// Forces the use of SetParentReference during construction to ensure parentless ApplicationRoot's cannot escape this method.
        /// </summary>
        /// <param name="dfirRoot">The <see cref="DfirRoot"/> instance that owns this instance.</param>
        /// <param name="targetedPlatform">The component's targeted platform name.</param>
        /// <returns>A new <see cref="ApplicationRoot"/> instance.</returns>
        public static ApplicationRoot Create(DfirRoot dfirRoot, XName targetedPlatform)
        {
            // The constructor is private, so every new instance is made through this method or
            // Copy.
            return new ApplicationRoot(dfirRoot, targetedPlatform);
        }

        /// <inheritdoc />
        public override NonDiagramNode Copy(NodeCopyInfo copyInfo)
        {
            return new ApplicationRoot(this, copyInfo);
        }
    }
}
