using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    public static class DirectionalityHelper
    {
        /// <summary>
        /// Method to ask the control's data item for its directionality, and if that isn't
        /// available, ask the actual IDirectionalControl
        /// </summary>
        /// <param name="control">Control to ask</param>
        /// <returns>Directionality, which may be none</returns>
        public static Directionality GetDirection(this UIModel control)
        {
            // Without the flag, a directional control's own value is returned even when it is
            // None.
            return GetDirection(control, false);
        }
       
        /// <summary>
        /// Method to ask the control's data item for its directionality, and if that isn't
        /// available, ask the actual IDirectionalControl
        /// </summary>
        /// <param name="control">Control to ask</param>
        /// <param name="checkDataItemIfNeither"> Flag to indicate whether to check data item for directionality also if UI element says
        /// that it has no directionality</param>
        /// <returns>Directionality, which may be none</returns>
        public static Directionality GetDirection(this UIModel control, bool checkDataItemIfNeither)
        {
            // This method checks the directionality of a control in two places:
            // 1. The primary source is from the control directly if it has a directionality property (more recent controls and clusters)
            // 2. The secondary source is from the data item: This is important for several reason:
            //   a. The MocPanelDirectionalityManager class is the main driver of setting directionality on controls and clusters. If the directionality
            //      has changed, the manager will set that property on the view model which will then fire a transaction so the UI can update, and the design
            //      model will update when NDA exports. Since NDA is the only path, this is the only place where we are guarenteed for the ControlModel.Directionality
            //      and ClusterModel.Directionality properties to exist before compile, but we will not find out about it without the checkDataItemIfNeither flag.
            //   b. For old panels controls or clusters obviously are not guarenteed to have a directionality property, so we check the data item
            //   c. If a control is moved or a cluster is dragged with new members, we must check data item because the UI flags will have been created with the cluster
            //      at a time when they were different from their new parent.
            IDirectionalControl directional = control as IDirectionalControl;
            if (directional != null)
            {
                // With the flag set, a None on the control falls through to the data item, as
                // described above.
                if(checkDataItemIfNeither == false  || directional.Directionality != Directionality.Unset) 
                    return directional.Directionality;
            }
          
            DataItem item = control.ToBindable().GetDefaultPropertyDataItem();
            if (item != null)
            {
                return GetDirectionalityFromDataItem(item);
            }

            // Neither a directional control nor a data item gave a value.
            return Directionality.Unset;
        }

        /// <summary>
        /// Call direction wins; otherwise a single data accessor decides, and anything else yields
        /// None.
        /// </summary>
        public static Directionality GetDirectionalityFromDataItem(this DataItem dataItem)
        {
            Directionality controlDir = Directionality.Unset;

            // If call direction is set, we use this over anything else
            if (dataItem.CallDirection == ParameterCallDirection.InputOnly)
            {
                controlDir = Directionality.Input;
            }
            else if (dataItem.CallDirection == ParameterCallDirection.OutputOnly)
            {
                controlDir = Directionality.Output;
            }
            else
            {
                // Next check the data accessors are directional
                DataAccessor singleAccessor;
                // With zero or several accessors there is no single direction, so the result stays
                // None.
                if (dataItem.DataAccessors.TryGetSingleElement(out singleAccessor))
                {
                    // The mapping is reversed: a data item that outputs feeds the control, so the
                    // control counts as In, and vice versa.
                    if (singleAccessor.Direction == Direction.Output)
                    {
                        controlDir = Directionality.Input;
                    }
                    else if (singleAccessor.Direction == Direction.Input)
                    {
                        controlDir = Directionality.Output;
                    }
                }
            }

            return controlDir;
        }
    }
}
