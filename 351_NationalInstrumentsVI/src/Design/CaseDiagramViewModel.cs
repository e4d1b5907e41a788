/*
 * Exposes one case of a case structure to the designer. Pattern and IsDefault are read from the
 * model and written through named transactions. ModelPropertyChanged forwards those two model
 * changes to bound views. DisableEnableOrDefault mirrors IsDefault, so its change notice is raised
 * alongside IsDefault's.
 */
using System;
using System.Windows;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
  public class CaseDiagramViewModel : ViewElementParentViewModel
  {
    public CaseDiagramViewModel(CaseDiagram diagram)
      : base(diagram)
    {
    }

    public CaseDiagram CaseDiagram
    {
      get
      {
        return (CaseDiagram) this.Element;
      }
    }

    public string Pattern
    {
      get
      {
        return this.CaseDiagram.Pattern;
      }
      set
      {
        // The model normalizes the entered pattern, so the value read back can differ from the
        // text that was set.
        this.TransactionManager.Transact("Set Pattern", TransactionPurpose.Other, (Action) (() => this.CaseDiagram.SetAndNormalizePattern(value)));
      }
    }

    public bool IsDefault
    {
      get
      {
        return this.CaseDiagram.IsDefault;
      }
      // Setting false does nothing. A case stops being the default only when another case is
      // assigned to the structure's single DefaultCase.
      set
      {
        if (!value)
          return;
        this.TransactionManager.Transact("Set Default", TransactionPurpose.Other, (Action) (() => this.CaseDiagram.Structure.DefaultCase = this.CaseDiagram));
      }
    }

    public bool IsRightRailCasesListEditorReadOnly
    {
      get
      {
        return false;
      }
    }

    public bool DisableEnableOrDefault
    {
      get
      {
        return this.IsDefault;
      }
      set
      {
        if (!value)
          return;
        this.IsDefault = true;
      }
    }

    public Thickness Margin
    {
      get
      {
        // The margin follows the parent structure's outer border thickness, not any setting of
        // this case.
        return (Thickness) this.CaseDiagram.Structure.OuterBorderThickness;
      }
    }

    public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
    {
      base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
      if (!(propertyName == "Pattern") && !(propertyName == "IsDefault"))
        return;
      if (propertyName == "IsDefault")
        this.NotifyPropertyChanged("DisableEnableOrDefault");
      this.NotifyPropertyChanged(propertyName);
    }
  }
}
