using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Shell.Launcher.View;

namespace NationalInstruments.Shell.Launcher
{
    // Written new (declared in no part of this generation): the base of a product's launcher setup service and its export
    // (329's setup service derives from it); the welcome page imports the services with their Weight and uses the lightest.

    /// <summary>Exports a launcher setup service with its weight (the service of the lowest weight is used).</summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportSetupServiceAttribute : ExportAttribute, ISetupServiceMetadata
    {
        /// <summary>Initializes a new instance of the <see cref="ExportSetupServiceAttribute"/> class.</summary>
        /// <param name="weight">The weight.</param>
        public ExportSetupServiceAttribute(double weight)
            : base(typeof(ILauncherSetupService))
        {
            Weight = weight;
        }

        /// <inheritdoc />
        public double Weight { get; }
    }

    /// <summary>A launcher setup service that changes nothing: no welcome cards of pages, no application-specific images or
    /// texts. A product's service overrides what it sets up.</summary>
    public abstract class BaseLauncherSetupService : ILauncherSetupService
    {
        /// <inheritdoc />
        public virtual IEnumerable<string> WelcomeMatPageIds => Enumerable.Empty<string>();

        /// <inheritdoc />
        public virtual PlatformImage GetApplicationSpecificImage(LauncherApplicationSpecificImage kind) => PlatformImage.NullImage;

        /// <inheritdoc />
        public virtual string GetLauncherString(Guid welcomeCardIdentifier, LauncherStringType stringType) => null;
    }
}
