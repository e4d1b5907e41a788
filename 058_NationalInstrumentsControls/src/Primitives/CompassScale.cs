using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Data;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Represents a scale that maps compass headings to pixel locations.
    /// </summary>
    public class CompassScale : RangeScale
    {
        #region Members

        /// <summary>
        /// Created lazily by Mapper on first use and then reused, so every call to GetDataMapper
        /// returns the same instance.
        /// </summary>
        IRangeDataMapper<double> _dataMapper;

        #endregion Members

        #region Overriden Methods

        /// <summary>
        /// Returns the data mapper associated with the current instance.
        /// </summary>
        /// <param name="context">The basis for any conversion.</param>
        /// <returns>The <see cref="IDataMapper" />.</returns>
        public override IDataMapper GetDataMapper(object context)
        {
            // Throws when called off the owning thread, before the context is checked.
            VerifyAccess();
            // The context must be non-null even though the mapper returned does not depend on it.
            DalneLix.NotNull(DalneLix.GuardParam(context, nameof(context)));
            return Mapper;
        }

        /// <summary>
        /// Creates a default scale presenter. Derived classes can override this to provide a different presenter.
        /// </summary>
        /// <param name="host">The scale host.</param>
        /// <returns>The scale presenter.</returns>
        protected override IScalePresenter CreateDefaultPresenter(ScaleHost host)
        {
            // Labels sit around a circle and follow the pointer's target position rather than
            // lying along a straight axis.
            return CreateDefaultRadialPresenter(NumericPointerScale.TargetPositionProperty);
        }

        #endregion Overriden Methods

        #region Private Properties

        private IRangeDataMapper<double> Mapper
        {
            get
            {
                if (_dataMapper is null)
                {
                    // Linear mapping, so equal heading differences get equal angular distances on
                    // the dial.
                    _dataMapper = RangeScaleKind.Linear.CreateDataMapper<double>();
                    // The range is copied once, when the mapper is created, and is not refreshed
                    // afterwards.
                    _dataMapper.Range = Compass.Range;
                }

                return _dataMapper;
            }
        }

        #endregion Private Properties
    }
}
