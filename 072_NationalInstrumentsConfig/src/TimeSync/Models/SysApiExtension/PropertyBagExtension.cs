using NationalInstruments.SystemApi;

namespace NationalInstruments.Config.TimeSync.Models.SysApiExtension
{
    /// <summary>
    /// Typed wrappers so callers pass TimeSyncAttribute keys instead of raw numeric property IDs.
    /// Each overload fixes the value type written for the key.
    /// </summary>
    public static class PropertyBagExtension
    {
        /// <summary>
        /// Determines whether the property bag has the specified property.
        /// </summary>
        /// <param name="bag"></param>
        /// <param name="tag"></param>
        /// <returns>true if the specified property exists in the bag; otherwise false.</returns>
        public static bool HasProperty(this SysPropertyBag bag, TimeSyncAttribute tag)
        {
            // The call binds to the bag's own member when one accepts this key type, because
            // instance members win over extension methods.
            return bag.HasProperty((AttributeTagID)tag); 
        }

        /// <summary>
        /// Set property of string type in items
        /// </summary>
        /// <param name="bag"></param>
        /// <param name="tag"></param>
        /// <param name="value"></param>
        public static void SetProperty(this SysPropertyBag bag, TimeSyncAttribute tag, string value)
        {
            bag.SetProperty((AttributeTagID)tag, value);                    
        }

        /// <summary>
        /// Set property of boolean type in items
        /// </summary>
        /// <param name="bag"></param>
        /// <param name="tag"></param>
        /// <param name="value"></param>
        public static void SetProperty(this SysPropertyBag bag, TimeSyncAttribute tag, bool value)
        {
            bag.SetProperty((AttributeTagID)tag, value);                    
        }

        /// <summary>
        /// Set property of unsigned int type in items. Currently no property are unsigned int type.
        /// </summary>
        /// <param name="bag"></param>
        /// <param name="tag"></param>
        /// <param name="value"></param>
        public static void SetProperty(this SysPropertyBag bag, TimeSyncAttribute tag, uint value)
        {
            // Choosing uint rather than int picks a different overload. The value type, not the
            // key, decides which SetProperty of the bag is reached.
            bag.SetProperty((AttributeTagID)tag, value);                    
        }

        /// <summary>
        /// Set property of int type in items
        /// </summary>
        /// <param name="bag"></param>
        /// <param name="tag"></param>
        /// <param name="value"></param>
        public static void SetProperty(this SysPropertyBag bag, TimeSyncAttribute tag, int value)
        {
            bag.SetProperty((AttributeTagID)tag, value);                    
        }

        /// <summary>
        /// Set property of DateTime type in items
        /// </summary>
        /// <param name="bag"></param>
        /// <param name="tag"></param>
        /// <param name="timestamp"></param>
        public static void SetProperty(this SysPropertyBag bag, TimeSyncAttribute tag, System.DateTime timestamp)
        {
            // The DateTime is passed as given, so its Kind is whatever the caller set.
            bag.SetProperty((AttributeTagID)tag, timestamp);                    
        }

        /// <summary>
        /// T must match the type stored for the tag. The bag decides what happens on a mismatch or
        /// a missing key.
        /// </summary>
        public static T GetProperty<T>(this SysPropertyBag bag, TimeSyncAttribute tag)
        {
            return bag.GetProperty<T>((AttributeTagID)tag); 
        }
    }
}
