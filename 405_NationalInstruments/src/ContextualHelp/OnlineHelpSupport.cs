using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.ContextualHelp
{
    // Written new (no part declares them): the online help an application points its help at. 212's compare application
    // and 329's comms suite export one each (ExportOnlineHelpSupport with its weight, which 143's generated cache lists as
    // the export's "Weight" metadata of contract IOnlineHelpSupport); 212's feature set admits the contract.

    /// <summary>The online help of an application: the version and product namespace its help pages stand under.</summary>
    public interface IOnlineHelpSupport
    {
        /// <summary>Gets the version of the online help.</summary>
        string OnlineHelpVersion { get; }

        /// <summary>Gets the namespace of the online help's product.</summary>
        string OnlineHelpNamespace { get; }
    }

    /// <summary>Exports an <see cref="IOnlineHelpSupport"/>; of several, the one of the greatest weight is used.</summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportOnlineHelpSupportAttribute : ExportAttribute
    {
        /// <summary>Initializes a new instance of the <see cref="ExportOnlineHelpSupportAttribute"/> class.</summary>
        /// <param name="weight">The weight of the export.</param>
        public ExportOnlineHelpSupportAttribute(double weight)
            : base(typeof(IOnlineHelpSupport))
        {
            Weight = weight;
        }

        /// <summary>Gets the weight of the export.</summary>
        public double Weight { get; }
    }

    /// <summary>The base of an application's online help support: each application names its help's version and namespace.</summary>
    public abstract class DefaultOnlineHelpSupport : IOnlineHelpSupport
    {
        /// <inheritdoc />
        public abstract string OnlineHelpVersion { get; }

        /// <inheritdoc />
        public abstract string OnlineHelpNamespace { get; }
    }
}
