/*
 * Wraps one usage-data string fixed at construction and returns it unchanged through UsageData; a
 * null string is kept as given.
 */
namespace NationalInstruments.UsageDataLogging
{
    public class DefaultUsageDataObject : IUsageDataObject
    {
        private string _usageData;

        public DefaultUsageDataObject(string usageData)
        {
            _usageData = usageData;
        }

        public string UsageData
        {
            get
            {
                return _usageData;
            }
        }
    }
}
