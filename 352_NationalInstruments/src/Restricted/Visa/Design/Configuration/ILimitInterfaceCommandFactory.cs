/*
 * Declares how to build interface-filter checkbox commands from a title, an id and an
 * instance-data key, optionally gated by a second key.
 */
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Visa.Design.Configuration
{
    internal interface ILimitInterfaceCommandFactory
    {
        ICommandEx CreateFilterCheckbox(string title, string id, string key);

        ICommandEx CreateFilterCheckbox(string title, string id, string key, string dependentKey);
    }
}
