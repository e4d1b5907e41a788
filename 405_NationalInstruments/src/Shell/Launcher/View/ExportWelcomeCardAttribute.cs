using System;
using System.ComponentModel.Composition;

// Written new from its caller (341's discovered system welcome card) and its importer (the welcome mat imports the
// cards with IWelcomeCardMetadata): no part holds it.
namespace NationalInstruments.Shell.Launcher.View
{
    /// <summary>
    /// Exports a card of the launcher's welcome mat; the weight orders the cards.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportWelcomeCardAttribute : ExportAttribute, IWelcomeCardMetadata
    {
        /// <summary>Initializes a new instance of the <see cref="ExportWelcomeCardAttribute"/> class.</summary>
        /// <param name="weight">The weight ordering the card among the others.</param>
        public ExportWelcomeCardAttribute(double weight)
            : base(typeof(IWelcomeCardViewModel))
        {
            Weight = weight;
        }

        /// <inheritdoc />
        public double Weight { get; }
    }
}
