using NationalInstruments.Config.Data;
using NationalInstruments.SystemApi;

namespace NationalInstruments.Config.TimeSync.Models.SysApiExtension
{    
    /// <summary>
    /// Every method here runs the static constructor first, so the enum aliases exist before any
    /// key reaches the bag.
    /// </summary>
    public static class BindablePropertyBagExtension
    {
        /// <summary>
        /// Runs once per app domain. PropertyBagExtension has no such constructor, so calling only
        /// its methods never triggers this aliasing.
        /// </summary>
        static BindablePropertyBagExtension()
        {
            // generate alias for enum
            BindablePropertyBag.GenerateAliasesForEnum(typeof(TimeSyncAttribute));
        }

        /// <summary>
        /// Displays the schema for a property asynchronously. The property is displayed only if enough information was provided
        /// to generate a description for the property.
        /// </summary>
        /// <param name="bindableBag"></param>
        /// <param name="propertyKeys"></param>
        public static void ShowProperty(this BindablePropertyBag bindableBag, params TimeSyncAttribute[] propertyKeys)
        {
            // Keys are applied in the order given. An empty list does nothing, and a null array
            // throws in the foreach.
            foreach (TimeSyncAttribute attr in propertyKeys)
                bindableBag.ShowProperty((AttributeTagID)attr);
        }

        /// <summary>
        /// Hides the schema for a property asynchronously.
        /// </summary>
        /// <param name="bindableBag"></param>
        /// <param name="propertyKeys"></param>
        public static void HideProperty(this BindablePropertyBag bindableBag, params TimeSyncAttribute[] propertyKeys)
        {
            // Same rule as ShowProperty: applied in order, nothing happens on empty, and null
            // throws.
            foreach (TimeSyncAttribute attr in propertyKeys)
                bindableBag.HideProperty((AttributeTagID)attr);
        }

        /// <summary>
        /// Makes properties readonly
        /// </summary>
        /// <param name="bindableBag"></param>
        /// <param name="propertyKeys"></param>
        public static void SetPropertyReadonly(this BindablePropertyBag bindableBag, params TimeSyncAttribute[] propertyKeys)
        {
            // Keys are locked one by one in argument order. A duplicate key is simply applied
            // again.
            foreach (TimeSyncAttribute attr in propertyKeys)
                bindableBag.SetPropertyReadonly((AttributeTagID)attr);
        }

        /// <summary>
        /// Makes properties writable
        /// </summary>
        /// <param name="bindableBag"></param>
        /// <param name="propertyKeys"></param>
        public static void SetPropertyWritable(this BindablePropertyBag bindableBag, params TimeSyncAttribute[] propertyKeys)
        {
            foreach (TimeSyncAttribute attr in propertyKeys)
                bindableBag.SetPropertyWritable((AttributeTagID)attr);
        }
    }
}
