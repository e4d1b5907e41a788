using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Our implementation of Binding parameters for the TabOrderSetCommand.
    /// See base class documentation for more info.
    /// </summary>
    public class TabOrderSetCommandParameter : BaseCommandParameter
    {
        #region Bind model element

        /// <summary>
        ///  Gets and sets the <see cref="LayoutControlModel"/> to use when initializing the TabOrderItemsEditControl.
        /// </summary>
        public LayoutControlModel Owner { get; set; }

        /// <summary>
        /// Used to initialize parameter with data from another command parameter. 
        /// </summary>
        /// <param name="commandParameter">Shared data used to initialize parameter</param>
        /// <remarks> This method is called from the associated dialog box. </remarks>
		protected override void Initialize(ICommandParameter commandParameter)
        {
            base.Initialize(commandParameter);
			// Owner is copied only from another TabOrderSetCommandParameter. Any other parameter
			// type leaves Owner unchanged.
			if (commandParameter is TabOrderSetCommandParameter parameter)
			{
				Owner = parameter.Owner;
			}
        }
        #endregion

        /// <summary>
        /// Sets fields to null.
        /// </summary>
        public override void Reset()
        {
            // Owner is cleared before the base reset runs.
            Owner = null;
            base.Reset();
        }
    }
}
