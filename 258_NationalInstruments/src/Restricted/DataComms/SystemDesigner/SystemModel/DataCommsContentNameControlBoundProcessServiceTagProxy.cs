using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.Resources;

namespace NationalInstruments.Restricted.DataComms.SystemDesigner.SystemModel
{
    /// <summary>
    /// Name-control service for tag proxies. It matches udr classes exactly as the tag service does
    /// and differs only in its data type and category.
    /// </summary>
    class DataCommsContentNameControlBoundProcessServiceTagProxy : DataCommsContentNameControlBoundProcessServiceBase
    {
        #region DataCommsContentNameControlBoundProcessServiceBase Members
        /// <summary>
        /// Gets the tag proxy data type. 
        /// </summary>
        /// <returns>The tag proxy data type. </returns>
        protected override ValriTor GetResourceDataTypeImpl()
        {
            return Content.CreateTagProxyDataType();
        }

        /// <summary>
        /// Gets the resource name, based on the udr class.
        /// </summary>
        /// <param name="udrClass">The UDR class which dictates which Resource is being requested. </param>
        /// <returns>The name of the tag, or null if the tag type does not support the UDR class. </returns>
        protected override string GetResourceNameImpl(string udrClass)
        {
            var resourceName = GetPrefixedNameOfContent;

            // The comparison is exact and case-sensitive. Any other udr class, including null,
            // returns null, which ends the base lookup.
            if (udrClass == "TagEndpoint")
            {
                return resourceName;
            }

            return null;
        }

        /// <summary>
        /// Gets the resource category of a tag proxy.
        /// </summary>
        /// <param name="resourceName">The resource name. </param>
        /// <returns>The resource category. </returns>
        public override string GetResourceCategory(string resourceName)
        {
            // Returned whatever the name is; the base lookup has already filtered by name.
            return LocalizedStrings.DataCommsResourceCategoryTagProxy;
        }
        #endregion
    }
}
