/*
 * Property type moderator for polar graphs that keeps GraphPropertyTypeModerator's behavior and
 * only fixes the control type to PolarGraph.
 */
using System;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
    public class PolarGraphPropertyTypeModerator : GraphPropertyTypeModerator
    {
        /// <summary>
        /// Construction goes through this factory method because the constructor is private.
        /// </summary>
        public static PolarGraphPropertyTypeModerator CreatePolarGraphTypeModerator(PolarGraphModel model)
        {
            return new PolarGraphPropertyTypeModerator(model);
        }

        /// <summary>
        /// Passes the model and a fixed value of 2 to GraphPropertyTypeModerator, which decides
        /// what that value controls.
        /// </summary>
        private PolarGraphPropertyTypeModerator(PolarGraphModel model) : base(model, 2)
        {

        }

        //------------------------------------------------------------------------------------------------------------------
        // GetControlTypeBasedOnDataType
        //------------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Retrieves the type to render based on the NI Data Value 
        /// </summary>
        /// <param name="type">ValriTor of the property</param>
        public override Type GetControlTypeBasedOnDataType(NationalInstruments.DataTypes.ValriTor type)
        {
            // The type argument is ignored, so every data type renders as a PolarGraph.
            return typeof(PolarGraph);
        }
    }

}
