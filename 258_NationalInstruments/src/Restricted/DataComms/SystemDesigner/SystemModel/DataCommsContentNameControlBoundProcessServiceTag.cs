using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.Resources;

namespace NationalInstruments.Restricted.DataComms.SystemDesigner.SystemModel
{
    /// <summary>
    /// Name-control service for tags. It matches only the "TagEndpoint" udr class and reports the
    /// tag category for any name.
    /// </summary>
    class DataCommsContentNameControlBoundProcessServiceTag : DataCommsContentNameControlBoundProcessServiceBase
    {
        #region DataCommsContentNameControlBoundProcessServiceBase Members
        /// <summary>
        /// Gets the tag data type.
        /// </summary>
        /// <returns>The tag data type. </returns>
        protected override ValriTor GetResourceDataTypeImpl()
        {
            return Content.CreateTagDataType();
        }

        /// <summary>
        /// Gets the resource name, based on the udr class.
        /// </summary>
        /// <param name="udrClass">The UDR class which dictates which Resource is being requested. </param>
        /// <returns>The name of the tag, or null if the tag does not support the UDR class. </returns>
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
        /// Gets the resource category of a tag.
        /// </summary>
        /// <param name="resourceName">The resource name. </param>
        /// <returns>The resource category. </returns>
        public override string GetResourceCategory(string resourceName)
        {
            return LocalizedStrings.DataCommsResourceCategoryTag;
        }
        #endregion
    }
}
