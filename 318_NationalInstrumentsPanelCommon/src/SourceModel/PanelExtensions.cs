using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Provides extensions for Panel models
    /// </summary>
    public static class PanelExtensions
    {
        /// <summary>
        /// Designer alias for the NationalInstruments.PanelCommon assembly with the Design sub-namespace
        /// </summary>
        public const String PanelCommonNamespace = "clr-namespace:NationalInstruments.PanelCommon.Design;assembly=NationalInstruments.PanelCommon";
        
        /// <summary>
        /// Fetches the base name associated with a control.  Base name is the root of the control's original name.  
        /// For example, a control originally named 'Simple Numeric' would receive the base name 'Simple'.  When
        /// attempting a new unique name, the object will first pluralize the base name.
        /// </summary>
        /// <value>The base name for this control.</value>
        public static string ControlBaseName(this UIModel control)
        {
            // ControlBaseName does not guard against a null result here, unlike RemoveLabel, so
            // callers must pass a model that converts to a panel control.
            var panelModel = control.ToPanelControl();

            // An empty base name is treated like a missing one, so the fallback is the XML
            // element's local name rather than an empty string.
            if (!String.IsNullOrEmpty(panelModel.BaseName))
                return panelModel.BaseName;
            return control.XmlElementName.LocalName;
        }

        /// <summary>
        /// Creates a unique name for a Control instance inside a given model.
        /// </summary>
        /// <param name="desiredName">The name the control would like.</param>
        /// <param name="within">The model within which the control will reside.</param>
        /// <param name="forModel">The model requesting to find a unique name.</param>
        public static string CreateUniqueName(this string desiredName, ControlPanelModel within, UIModel forModel)
        {
            // Collect all the names of existing bindable controls
            var existingNames = within.GetDescendantsBreadthFirst(descendant => !(descendant is IUIModelContext)).OfType<UIModel>()
                                  .Where(control => control != forModel)
                                  .Select(fpc => fpc.ToPanelControl() == null ? null : fpc.ToBindable()?.Name)
                                  .Where(name => name != null);

            // The request's own model is excluded from the collected names, so renaming a control
            // to its current name does not count as a clash with itself.
            return NationalInstruments.Core.UniqueNameHelpers.CreateUniqueName(existingNames, desiredName);
        }

        /// <summary>
        /// Removes the label of a control from beneath
        /// the control's hierarchy and reparents it beneath
        /// the control itself.  It will NOT draw the label
        /// as a child of the control.
        /// </summary>
        public static void RemoveLabel(this UIModel forModel)
        {
            // Batch decancellation. Decancellation may be deferred dues to other processes active in the session.
            // To avoid creating warning message in the event log that a decancellation message could not be deferred,
            // we'll only attempt to reparent the label if we're sure the addition to the Session will be immediate.
            if (forModel.State != ElementState.Alive)
                return;

            // Models that are not panel controls have no label to move and are left unchanged.
            var panel = forModel.ToPanelControl();
            if (panel != null)
            {
                // The cast assumes any label present is a LabelModel; a null label passes the cast
                // and is skipped by the check that follows.
                var label = (LabelModel) panel.Label;
                if (label != null)
                {
                    // The flag is cleared before reparenting so the label stays out of the
                    // control's visual children once it moves under the control.
                    label.IsVisualChild = false;
                    label.ReparentUnder(forModel);
                }
            }
        }
    }
}
