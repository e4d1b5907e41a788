using System;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design
{
    /// <summary>
    /// Property type moderator for the NationalInstruments.Controls.PolarGraph.
    /// </summary>
    public class PolarGraphPropertyTypeModerator : GraphPropertyTypeModerator
    {
        /// <overloads>
        /// <summary>
        /// Initializes a new instance of the <see cref="PolarGraphPropertyTypeModerator"/> class.
        /// </summary>
        /// </overloads>
        /// <summary>
        /// Initializes a new instance of the <see cref="PolarGraphPropertyTypeModerator"/> class.
        /// </summary>
        /// <param name="model">The <see cref="NationalInstruments.Controls.SourceModel.PolarGraphModel"/> being moderated.</param>
        /// <returns>Instance of the property type moderator.</returns>
        public static PolarGraphPropertyTypeModerator CreatePolarGraphTypeModerator(NationalInstruments.Controls.SourceModel.PolarGraphModel model)
        {
            // Polar graphs reuse the graph rules with a rank limit of 2.
            return new PolarGraphPropertyTypeModerator(model);
        }

        /// <summary>
        /// The base detects PolarGraphModel from the model type and defaults DataSource to a 1D
        /// complex double array instead of a real one.
        /// </summary>
        private PolarGraphPropertyTypeModerator(NationalInstruments.Controls.SourceModel.PolarGraphModel model)
        : base(model, 2)
        {
        }

        /// <inheritdoc />
        public override Type GetControlTypeBasedOnDataType(ValriTor type) => typeof(NationalInstruments.Controls.PolarGraph);
    }
}
