using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure.Descriptors;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Declares a set of divisions which dynamically arranges a set in accordance with defined rules.
    /// </summary>
    public partial class RangeDivisions : ScaleDivisions
    {
        /// <summary>
        /// One shared maker builds the generic minor-divisions presenter closed over a data type,
        /// so the presenter matches whatever type the scale maps.
        /// </summary>
        private static readonly IGenericMaker<Func<RangeDivisions, DependencyProperty, ScaleDivisionsPresenter>> 
            _tickPresenterMaker = GenericMemberUtility.CreateTypeMaker<RangeDivisions, DependencyProperty, ScaleDivisionsPresenter>(typeof(RangeMinorDivisionsPresenter<>));

        /// <summary>Creates the presenter for these divisions in a scale host.</summary>
        /// <param name="host">The scale host.</param>
        /// <param name="scale">The associated scale.</param>
        /// <param name="sourceProperty">The property the divisions were assigned from.</param>
        protected override IScalePresenter CreateDivisionsPresenterCore(ScaleHost host, IScale scale, DependencyProperty sourceProperty)
        {
            IDataMapper mapper = scale.GetDataMapper(host);
            // The presenter's type argument comes from the mapper's data type for this host, so
            // the same divisions can serve scales of different data types.
            return _tickPresenterMaker.Make(mapper.DataType)(this, sourceProperty);
        }
    }
}
