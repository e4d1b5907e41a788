/*
 * Supplies the item-class attribute tag, built fresh from a fixed numeric identifier on each read.
 */
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.cDAQSync
{
    public class DaqTag
    {
        public static AttributeTag ItemClass
        {
            get
            {
                return new AttributeTag(33558528);
            }
        }
    }
}
