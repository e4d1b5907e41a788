/*
 * Connects each data item wrapper with the front panel control wrappers bound to it and with the
 * block diagram data accessor wrappers that use it, setting the link in both directions. Both
 * methods walk the data items of a VIFullContentInformation and resolve each related element in
 * its placed dictionary and in its unplaced one. An element missing from both throws an
 * element-not-found exception carrying its identifier, so all wrappers must already be built
 * before either method is called.
 */
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using System.Collections.Generic;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.Comparison.VICompare.WrapperFactories
{
  /// <summary>
  /// Represents a helper class whose goal is to fix DataItemWrappers coming from Palette and From diagram
  /// </summary>
  public static class DataItemWrapperBuilder
  {
    /// <summary>
    /// Sets the contect data item associated front panel controls.
    /// </summary>
    /// <param name="viInformation">The vi information.</param>
    public static void SetDataItemFrontPanelRelatedInformation(VIFullContentInformation viInformation)
    {
      // Setting DataItem associated front panel control
      foreach (var contentWrapperKeyValue in viInformation.DataItems)
      {
        // Every value in DataItems is expected to be a DataItemWrapper; any other wrapper type
        // makes the cast throw.
        var dataItemWrapper = (DataItemWrapper)contentWrapperKeyValue.Value;
        foreach (DataItemBinding dataItemBinding in dataItemWrapper.SpecificDataItem.DPBindings())
        {
          UIModelWrapper controlWrapper = null;
          UIModel control = dataItemBinding.Bindable.Control;
          var contentWrapperDictionaries = new IDictionary<Content, ContentWrapper>[]
                                           {
                                             viInformation.FrontPanelItems,
                                             viInformation.FrontPanelUnplacedItems,
                                           };
          // Both dictionaries are checked in order, so a control found in both ends up with the
          // unplaced wrapper, because the later match overwrites the earlier one.
          foreach (var contentWrapperDictionary in contentWrapperDictionaries)
          {
            if (contentWrapperDictionary.ContainsKey(control))
            {
              controlWrapper = (UIModelWrapper)contentWrapperDictionary[control];
            }
          }

          // A bound control in neither front panel dictionary aborts the whole pass, and links
          // made for earlier data items stay in place.
          if (controlWrapper == null)
          {
            throw CompareExceptionHelper.ElementNotFoundException(control.Identifier.IdToString());
          }

          dataItemWrapper.LinkedUIModels.Add(controlWrapper);
          controlWrapper.DataItem = dataItemWrapper;
        }
      }
    }

    /// <summary>
    /// Sets the contect data item associated block diagram elements.
    /// </summary>
    /// <param name="viInformation">The vi information.</param>
    public static void SetDataItemForBlockDiagramDataAccessors(VIFullContentInformation viInformation)
    {
      // Setting DataItem associated block diagram element
      foreach (var contentWrapperKeyValue in viInformation.DataItems)
      {
        var dataItemWrapper = (DataItemWrapper)contentWrapperKeyValue.Value;
        foreach (DataAccessor dataAccessor in dataItemWrapper.SpecificDataItem.DataAccessors)
        {
          ContentWrapper bdContentWrapper;
          // Because of the short-circuit, DiagramUnplacedItems is consulted only when the accessor
          // is not among the block diagram items, so a placed wrapper takes precedence.
          if (!viInformation.BlockDiagramItems.TryGetValue(dataAccessor, out bdContentWrapper) && !viInformation.DiagramUnplacedItems.TryGetValue(dataAccessor, out bdContentWrapper))
          {
            throw CompareExceptionHelper.ElementNotFoundException(dataAccessor.Identifier.IdToString());
          }

          // The found wrapper must be a DataAccessorWrapper or the cast throws.
          var dataAccessorWrapper = (DataAccessorWrapper)bdContentWrapper;
          dataItemWrapper.LinkedDataAccessors.Add(dataAccessorWrapper);
          dataAccessorWrapper.DataItem = dataItemWrapper;
        }
      }
    }
  }
}
