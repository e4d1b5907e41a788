using System;
using System.ComponentModel;
using NationalInstruments.CommonModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Moderates the behavior of the digital table.
    /// </summary>
    public class DigitalTablePropertyTypeModerator : PropertyTypeModerator
    {
        /// <summary>
        /// Creates a new instance of the <see cref="DigitalTablePropertyTypeModerator"/>.
        /// </summary>
        /// <param name="model">The backing model for the property moderator.</param>
        public DigitalTablePropertyTypeModerator(DigitalTableModel model)
            :base(model)
        {
        }

        #region PropertyTypeModerator Members
        /// <summary>
        /// Returns the name of the default property on this control.
        /// </summary>
        public override string DefaultProperty => "DigitalData";

        /// <summary>
        /// Returns the default property binding behavior for DigitalTable control.
        /// </summary>
        protected override PropertyBindingBehavior DefaultPropertyBindingBehavior => new PropertyBindingBehavior(PFTypes.DigitalTable, true);

        /// <inheritdoc />
        protected override PropertyTypeCompatibilityResult IsCompatibleBehaviorCore(string propertyName, PropertyBindingBehavior newBehavior)
        {
            // Only DigitalData must be a digital table. All other properties accept any type.
            if (propertyName == DefaultProperty && !newBehavior.DataType.IsDigitalTable())
                return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Incompatible);
            // The result is Compatible, not CanCompile as in the graph moderators.
            return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Compatible);
        }

        /// <summary>
        /// Cache of control types based on the data type of the element in the collection
        /// </summary>
        /// <param name="type">The data type of the element in the collection</param>
        /// <returns>The digital table control type</returns>
        public override Type GetControlTypeBasedOnDataType(ValriTor type)
        {
            return typeof(DigitalTable);
        }
        #endregion Public Methods
}
}
