using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Provides conversion from classic Variant to the class represented by
    /// Controls.SourceModel.VariantControlModel.
    /// </summary>
    [ClassIDAttribute(ClassID.StdVariant)]
    public class StdVariant : StdCluster
    {
        /// <summary>
        /// Stores the VisClust, which indicates whether the connected type is a cluster or array of variants.
        /// </summary>
        [HeapTagNameAttribute(HeapTagName.VisClust)]
        [TagDataTypeAttribute(TagDataType.Int32)]
        public int VisClust { get; set; }

        /// <summary>
        /// Stores the VarTypeDesc.
        /// </summary>
        [HeapTagNameAttribute(HeapTagName.VarTypeDesc)]
        [TagDataTypeAttribute(TagDataType.TypeID)]
        public BaseType VarTypeDesc { get; set; }

        /// <summary>
        /// Stores the DdoListList, LabVIEW's list of VariantSettings. Used for logging only.
        /// </summary>
        [HeapTagNameAttribute(HeapTagName.DdoListList)]
        [TagDataTypeAttribute(TagDataType.List)]
        public List<BasicObject> DdoListList { get; } = new List<BasicObject>();

        /// <summary>
        /// Stores the ZPlaneListList, LabVIEW's List to hold ZPlanes. Used for logging only.
        /// </summary>
        [HeapTagNameAttribute(HeapTagName.ZPlaneListList)]
        [TagDataTypeAttribute(TagDataType.List)]
        public List<BasicObject> ZPlaneListList { get; } = new List<BasicObject>();

        /// <summary>
        /// Logic for using the Variant front panel object.
        /// </summary>
        protected override Task<ControlCreationResult> CreateControlAsync(BasicObjectConversionContext context, IControlContext controlContext)
        {
            // A variant data type gets a variant control. Any other type, such as a cluster or
            // array, is handled by the cluster conversion.
            if (controlContext.ControlDataType.IsVariant())
            {
                return Task.FromResult(new ControlCreationResult(VariantControlModel.Create(SourceModel.ElementCreateInfo.ForNew)));
            }
            return base.CreateControlAsync(context, controlContext);
        }
    }
}
