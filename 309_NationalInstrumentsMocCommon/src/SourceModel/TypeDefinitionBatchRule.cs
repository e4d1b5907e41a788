using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
  /// <summary>
  /// Rule to run after a TypeDefinition has been changed
  /// </summary>
  public class TypeDefinitionBatchRule : BatchRule
  {
    /// <inheritdoc />
    protected override void Execute(TransactionItem item, IRuleExecuteContext context)
    {
      HandleTypeDefinitionTargetChange(item);
    }

    /// <summary>
    /// Detect if the TypeDefinitionTargets property built on A type definition model has changed and change the value of the IsTypeDefinitionTargetChange
    /// </summary>
    private static void HandleTypeDefinitionTargetChange(TransactionItem item)
    {
      if (item.TargetElement is VisualModel model && item.PropertyName == nameof(VisualModel.TypeDefinitionTargets))
      {
        // A parent transaction is optional. Without one, the edit is never treated as a control
        // replacement.
        bool isControlReplacement = item.ParentTransaction != null &&
          TagCollectionHelpers.HasTag(item.ParentTransaction, typeof(PanelCommon.SourceModel.ControlReplacementTag));
          
        //In a control replacement scenario, the TypeDefinitionTarget can be set twice during a transaction - first null then the new type def value. So let's ignore it since most of the time it
        //will just momentarily be null
        if (!isControlReplacement)
        {
          // The connection state is read once at the root and pushed unchanged to every nested
          // model.
          NotifyTypeDefinitionTargetChange(model, model.IsConnectedToTypeDefinition());
        }
      }
    }

    /// <summary>
    /// Recursively notifies changes to the underlying vis that the model can place the icon of the vis or that the user wants to remove it
    /// </summary>
    private static void NotifyTypeDefinitionTargetChange(VisualModel model, bool isConnectedToTypeDefinition)
    {
      //Iterating all the way down to the bottom of the model way (covers all the items in the subpanel aka types within classes)
      foreach (var subModel in model.Components.OfType<Element>().OfType<VisualModel>())
      {
        NotifyTypeDefinitionTargetChange(subModel, isConnectedToTypeDefinition);
      }
        
      // The enlisted old value is the negation of the new one, so each enlist records a real
      // toggle. The callback does nothing, so the item serves only as a notification.
      model.TransactionRecruiter.EnlistPropertyItem(model, "IsTypeDefinitionTargetChange", !isConnectedToTypeDefinition, isConnectedToTypeDefinition, (r, c) => { });
    }
  }
}
