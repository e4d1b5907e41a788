/*
 * A card view model that wraps an element like its base but always reports that the card can be
 * neither copied nor renamed.
 */
using NationalInstruments.SourceModel;

namespace NationalInstruments.SharedResourceCollections.Design
{
  internal class UnknownCardViewModel : CardViewModel
  {
    public UnknownCardViewModel(Element content)
      : base(content)
    {
    }

    public override bool CanCopy
    {
      get
      {
        return false;
      }
    }

    public override bool CanRename()
    {
      return false;
    }
  }
}
