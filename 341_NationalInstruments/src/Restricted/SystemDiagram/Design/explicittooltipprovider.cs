/*
 * Tooltip provider with fixed text and no image; it returns the given description and shows only
 * that when the title is null or empty, as with the one-argument constructor.
 */
using NationalInstruments.ContextualHelp;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
  internal class ExplicitTooltipProvider : InfoTipProvider
  {
    public ExplicitTooltipProvider(string title, string description)
      : base(title, (System.Windows.Media.ImageSource) null, InfoTipBehavior.None)
    {
      this.Description = description;
      this.UseOnlyDescription = string.IsNullOrEmpty(title);
    }

    public ExplicitTooltipProvider(string description)
      : this(string.Empty, description)
    {
    }

    public override string Description { get; }
  }
}
