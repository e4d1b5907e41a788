/*
 * Supplies a tooltip with fixed text: the description is stored as given, and when the title is
 * null or empty, as with the one-argument constructor, only the description is used.
 */
using NationalInstruments.ContextualHelp;

namespace NationalInstruments.SystemDiagram.Design
{
    internal sealed class ExplicitTooltipProvider : InfoTipProvider
    {
        public ExplicitTooltipProvider(string title, string description)
            : base(title, null, InfoTipBehavior.Default)
        {
            Description = description;
            UseOnlyDescription = string.IsNullOrEmpty(title);
        }

        public ExplicitTooltipProvider(string description)
            : this(string.Empty, description)
        {
        }

        public override string Description { get; }
    }
}
