using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Tells which panel elements travel together: a grouped control (such as a label) follows its owner, and an
    /// element that has grouped controls carries them along.
    /// </summary>
    public interface IGroupedControlInfoService
    {
        /// <summary>Gets the controls grouped with a model, or null when it has none.</summary>
        IHasGroupedControls GetHasGroupedControlsInfo(UIModel model);

        /// <summary>Gets how a model is grouped with its owner, or null when it is no grouped control.</summary>
        IGroupedControl GetGroupedControlInfo(UIModel model);
    }

    /// <summary>
    /// An element whose grouped controls move with it.
    /// </summary>
    public interface IHasGroupedControls
    {
        /// <summary>Gets the grouped controls.</summary>
        IEnumerable<IViewElement> Controls { get; }

        /// <summary>Binds the information to its element.</summary>
        void Initialize(IViewElement element);
    }

    /// <summary>
    /// A control that is grouped with an owner (and keeps its offset from it).
    /// </summary>
    public interface IGroupedControl
    {
        /// <summary>Gets the owner the control is grouped with.</summary>
        IViewElement GroupedControlOwner { get; }

        /// <summary>Gets or sets the control's horizontal offset from its owner.</summary>
        float OffsetX { get; set; }

        /// <summary>Gets or sets the control's vertical offset from its owner.</summary>
        float OffsetY { get; set; }

        /// <summary>Binds the information to its element.</summary>
        void Initialize(IViewElement element);
    }
}
