/*
 * A category view model named with the localized unknown hardware group string, which never allows
 * adding resources and is shown only while it holds at least one card.
 */
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;
using Restricted = NationalInstruments.Restricted.SystemDesigner.Resources;

namespace NationalInstruments.SharedResourceCollections.Design
{
  internal class UnknownCategoryViewModel : CategoryViewModel
  {
    public UnknownCategoryViewModel(IEnumerable<KindName> kinds, IFacade facade, SharedResourceCollectionRootViewModel parent)
      : base(kinds, facade, parent)
    {
      this.Name = Restricted.SystemDesigner.Resources.LocalizedStrings.SystemHardwareGroup_Unknown;
    }

    public override bool CanAddResource
    {
      get
      {
        return false;
      }
    }

    public override bool ShowCategory
    {
      get
      {
        return this.Cards.Any<CardViewModel>();
      }
    }

    /// <summary>
    /// After the base handles the removal, raising ShowCategory lets bound views such as
    /// CategoryControl hide the category once its last card is gone.
    /// </summary>
    public override void OnCardRemoved()
    {
      base.OnCardRemoved();
      this.OnPropertyChanged("ShowCategory");
    }
  }
}
