/*
 * Supplies the merge script data for a tag owner; the base class builds the palette merge script
 * and calls back here for the endpoint type, the UDR class name and the label text.
 */
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.SystemModel;

namespace NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.Palette
{
    /// <summary>
    /// Class used to generate merge script of a DataComms shared variable owner
    /// </summary>
    internal class TagOwnerProvideMergeScriptDataService : DataCommsProvideMergeScriptDataService
    {
        protected override ValriTor GetResourceDataType()
        {
            // Owners always get both read and write access; timestamp and deterministic access are
            // added only when the content's matching flags are set.
            DataCommsTypeBuilderBase builder = TagRefnumTypes.DefineTagEndpointGeneric().AddReadAccess().AddWriteAccess();
            if (Content.GetValue(DataCommsResourceSymbols.HasTimestamps))
            {
                builder.AddTimestamps();
            }
            if (Content.GetValue(DataCommsResourceSymbols.HasDeterministicAccess))
            {
                builder.AddDeterministicAccess();
            }
            return builder.SetGenericParameter(GetElementDataType()).CreateType();
        }

        protected override string GetResourceUdrClass()
        {
            return "TagEndpoint";
        }

        protected override string UserVisibleResourceName
        {
            get { return Content.AliasName; }
        }
    }
}
