using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new: the wire's tool tip as its view model gives it (the wire control shows it; 351's VI wire view model adds
    // its probe's value to the text and watches the probe while the tip is open).

    /// <summary>The tool tip of a wire.</summary>
    public partial class WireViewModel
    {
        /// <summary>Called as the wire's tool tip opens: nothing to prepare by default.</summary>
        public virtual void InitializeToolTip()
        {
        }

        /// <summary>Gets the text of the wire's tool tip: the long name of its data type (none while the type is unset).</summary>
        /// <returns>The text, or null.</returns>
        public virtual string GetToolTipText()
        {
            var type = DataType;
            return type.IsUnset() ? null : type.GetTypeAssets(Host, Wire).GetLongName(type);
        }

        /// <summary>The name of the change <see cref="UpdateToolTipText"/> tells of.</summary>
        public const string ToolTipTextPropertyName = "ToolTipText";

        /// <summary>Tells the wire's view that the tool tip's text changed (351's VI wire, when its probe's value changes): the
        /// wire control shows <see cref="GetToolTipText"/> again.</summary>
        protected void UpdateToolTipText()
        {
            NotifyPropertyChanged(ToolTipTextPropertyName);
        }

        /// <summary>Called as the wire's tool tip closes: nothing to release by default.</summary>
        public virtual void UninitializeToolTip()
        {
        }
    }
}
