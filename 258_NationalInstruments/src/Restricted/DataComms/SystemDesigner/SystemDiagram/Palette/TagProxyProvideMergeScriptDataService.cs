/*
 * Supplies the merge script data for a tag proxy, filling the same three hooks the base class
 * calls while building the merge script.
 */
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.SystemModel;

namespace NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.Palette
{
    /// <summary>
    /// Class used to generate merge script of a DataComms tag proxy
    /// </summary>
    internal class TagProxyProvideMergeScriptDataService : DataCommsProvideMergeScriptDataService
    {
        protected override ValriTor GetResourceDataType()
        {
            // Read access is always present; write access depends on SupportsRemoteWrite, unlike
            // the owner, which always gets it.
            DataCommsTypeBuilderBase builder = TagRefnumTypes.DefineTagEndpointGeneric().AddReadAccess();

            if (Content.GetValue(DataCommsResourceSymbols.SupportsRemoteWrite))
            {
                builder.AddWriteAccess();
            }

            if (Content.GetValue(DataCommsResourceSymbols.HasTimestamps))
            {
                builder.AddTimestamps();
            }
            if (Content.GetValue(DataCommsResourceSymbols.HasDeterministicAccess))
            {
                builder.AddDeterministicAccess();
            }
            // The content's DataType becomes the endpoint's generic parameter only after every
            // access flag has been added to the builder.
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
