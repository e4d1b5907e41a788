using System;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Converters
{
    /// <summary>
    /// Generalized converter for all types of plots. This class is the root of all
    /// converters for all plot types, and provides little functionality for its own. This
    /// converter is suitable for any plot type that has need of neither extended context information,
    /// nor index arguments for plot collectin retrieval functions.
    /// </summary>
    class PlotConverter : ControlEntityConverter
    {
        private static readonly Type ComponentType = typeof(Plot);

        /// <summary>
        /// The parameterless form targets Plot itself; the typed form lets subclasses narrow the
        /// component type.
        /// </summary>
        public PlotConverter() : base(ComponentType) { }

        public PlotConverter(Type componentType) : base(componentType) { }

        #region CollectionName Property

        /// <summary>
        /// Inherited by every derived plot converter that does not override it, so changing this
        /// value affects all of them.
        /// </summary>
        protected override string CollectionName
        {
            get
            {
                return "Plots";
            }
        }

        #endregion

        #region Type Property
        protected override Type Type
        {
            get
            {
                return PlotConverter.ComponentType;
            }
        }
        #endregion
    }
}
