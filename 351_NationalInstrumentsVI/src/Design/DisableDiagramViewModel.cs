/*
 * Wraps a DisableDiagram model element so a view can bind to its pattern and its default and
 * enabled state. Each setter that edits the model runs inside a TransactionManager transaction
 * marked as a user action. The getters read the model directly and store no state of their own.
 * ModelPropertyChanged forwards the model's change notifications to the view's properties,
 * including the combined DisableEnableOrDefault property.
 */
using System.Linq;
using NationalInstruments.Design;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.SourceModel;
using System.Windows;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.VI.Design;
using NationalInstruments.MocCommon;
using System.Windows.Automation;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View-specific source Element for a disable diagram.
    /// </summary>
    public class DisableDiagramViewModel : ViewElementParentViewModel
    {
        /// <summary>
        /// The IsEnabled setter compares the pattern to this exact text before it rebuilds the
        /// enable/disable diagrams.
        /// </summary>
        private const string DisabledString = "Disabled";

        /// <summary>
        /// DisableDiagramViewModel constructor
        /// </summary>
        /// <param name="diagram">DisableDiagram model element</param>
        public DisableDiagramViewModel(DisableDiagram diagram)
            : base(diagram)
        {
        }
        
        ///<summary>
        /// Get the DisableDiagram associated with this viewmodel.
        /// </summary>
        public DisableDiagram DisableDiagram
        {            
            get { return (DisableDiagram)Element; }
        }

        ///<summary>
        /// Get the pattern belonging to this DisableDiagram.
        /// </summary>
        public string Pattern
        {
            get
            {
                // A default diagram in advanced mode shows a ",Default" suffix. For example,
                // pattern "1..3" reads as "1..3,Default", and a null or empty pattern reads as
                // just "Default". In every other case the raw model pattern is returned.
                if (DisableDiagram.Structure.AdvancedMode && DisableDiagram.IsDefault)
                {
                    if (!string.IsNullOrEmpty(DisableDiagram.Pattern))
                        return DisableDiagram.Pattern + ",Default";
                    else
                        return "Default";
                }
                else
                    return DisableDiagram.Pattern;
            }
            set
            {
                // The whole value, including any "Default" text the getter added, goes to
                // SetAndNormalizePattern in a single "Set Pattern" transaction.
                TransactionManager.Transact("Set Pattern", TransactionPurpose.User, () => { DisableDiagram.SetAndNormalizePattern(value); });
            }
        }

        public bool IsDefault
        {
            get { return DisableDiagram.IsDefault; }
            set
            {
                // Only true has an effect: it makes this diagram the structure's DefaultDiagram.
                // Assigning false does nothing.
                if (value)
                {
                    TransactionManager.Transact("Set Default", TransactionPurpose.User, () => { DisableDiagram.Structure.DefaultDiagram = DisableDiagram; });
                }
            }
        }		

        public bool IsEnabled
        {
            get { return DisableDiagram.IsEnabled; }
            set
            {
                // This acts only when the value is true and the pattern is exactly DisabledString.
                // Any other assignment leaves the model unchanged.
                if (value && DisableDiagram.Pattern == DisabledString)
                {
                    using (IActiveTransaction transaction = TransactionManager.BeginTransaction("Change Enable/Disable Diagram", TransactionPurpose.User))
                    {
                        DisableDiagram.Structure.MakeEnableDisableDiagrams(DisableDiagram);
                        // Commit runs only after MakeEnableDisableDiagrams has returned.
                        transaction.Commit();
                    }
                }
            }
        }

        public bool IsRightRailCasesListEditorReadOnly
        {
            // Always true; this getter has no setter.
            get { return true; }
        }

	    public bool DisableEnableOrDefault
	    {
	        get
	        {
                // Advanced mode tracks the default diagram, and other modes track the enabled one.
                if (DisableDiagram.Structure.AdvancedMode)
	                return IsDefault;
                else
                    return IsEnabled;
	        }
	        set
	        {
	            // Only true is handled. It goes through the IsDefault or IsEnabled setter, so the
	            // conditions in those setters still apply.
	            if (value)
	            {
                    if (DisableDiagram.Structure.AdvancedMode)
                        IsDefault = true;
                    else
                        IsEnabled = true;
	            }
	        }
	    }

        public Thickness Margin
        {
            get
            {
                // Read straight from the structure on each get.
                return DisableDiagram.Structure.OuterBorderThickness;
            }
        }

        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // The base handler runs first. Only these four model property names are forwarded to
            // the view.
            if (propertyName == "Pattern" || propertyName == "IsActive" || propertyName == "IsDefault" || propertyName == "IsEnabled")
            {
                // These two feed DisableEnableOrDefault, so a binding to it must be told to
                // re-read.
                if (propertyName == "IsDefault" || propertyName == "IsEnabled")
                    NotifyPropertyChanged("DisableEnableOrDefault");
                NotifyPropertyChanged(propertyName);

                // Because IsEnabled is overloaded to indicate which DD is currently 'active' from the user's perspective,
                // it's necessary to propagate the property change to IsEnabled on the xaml bindings, since that
                // is the property to re-evaluate in order to know if a given frame should be colored 'active' or not.
                if (propertyName != "IsEnabled")
                    NotifyPropertyChanged("IsEnabled");
            }
        }

	}
}
