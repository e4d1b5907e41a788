using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Implementation of <see cref="IModelPropertyInfo"/> for <see cref="BooleanControlModel"/>.
    /// </summary>
    [ExportModelPropertyInfo(typeof(BooleanControlModel))]
    public class BooleanControlPropertyInfo : IModelPropertyInfo
    {
        /// <summary>
        /// These four are configuration settings; Value and the colour and content properties are
        /// left open for binding.
        /// </summary>
        private static readonly PropertySymbol[] _nonBindableProperties = new[]
        {
            BooleanControlModel.ClickModeSymbol,
            BooleanControlModel.ContentVisibilitySymbol,
            BooleanControlModel.IsMomentarySymbol,
            BooleanControlModel.IsReadOnlySymbol
        };

        /// <summary>
        /// <see cref="BooleanControlModel.Value"/> is the default bindable property.
        /// </summary>
        public PropertySymbol DefaultBindableProperty
        {
            // Binding a control without naming a property targets Value.
            get { return BooleanControlModel.ValueSymbol; }
        }

        /// <summary>
        /// <see cref="BooleanControlModel.ClickMode"/>,
        /// <see cref="BooleanControlModel.ContentVisibility"/>,
        /// <see cref="BooleanControlModel.IsMomentary"/>, and <see cref="BooleanControlModel.IsReadOnly"/> are non bindable.
        /// </summary>
        public IEnumerable<PropertySymbol> NonBindableProperties
        {
            get { return _nonBindableProperties; }
        }
    }
}
