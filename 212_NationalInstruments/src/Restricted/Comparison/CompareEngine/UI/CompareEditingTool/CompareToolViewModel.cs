using NationalInstruments.Design;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.CompareEditingTool
{
    using System;
    using System.Windows;
    using NationalInstruments.Comparison.ViewModel;
    using NationalInstruments.Core;

    /// <summary>
    /// View model for the read-only compare tool. Each created tool is bound to the owner given
    /// here.
    /// </summary>
    public class CompareToolViewModel : DesignerToolViewModel
    {
        private readonly UIElement _owner;

        public CompareToolViewModel(UIElement owner)
        {
            _owner = owner;
            // The navigate tool is created once and kept for the life of this view model.
            NavigateTool = new NavigateToolViewModel {PanOnModifier = true};
        }

        #region Public Properties
        /// <summary>
        /// Gets the NavigateToolViewModel
        /// </summary>
        public NavigateToolViewModel NavigateTool { get; private set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Is edit tool
        /// </summary>
        public override bool IsEditTool => false;

        /// <summary>
        /// Activates the compare tool.
        /// </summary>
        /// <param name="designer">The designer edit control view model.</param>
        /// <param name="isAggregate">if set to <c>true</c>
        /// the tool is in aggregate editor mode.</param>
        public override void Activate(DesignerEditControlViewModel designer, bool isAggregate)
        {
            base.Activate(designer, isAggregate);
            // The navigate tool needs the active designer before CompareTool can start a pan
            // through it.
            NavigateTool.Designer = designer;
        }
        #endregion

        protected override IDesignerTool CreateTool()
        {
            return new CompareTool(this, _owner);
        }
    }
}
