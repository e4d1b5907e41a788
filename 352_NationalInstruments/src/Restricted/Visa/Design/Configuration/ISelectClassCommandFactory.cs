/*
 * Declares how to build a class-selection command from its title, id and class name.
 */
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Visa.Design.Configuration
{
    internal interface ISelectClassCommandFactory
    {
        ICommandEx CreateSelectClassCommand(string title, string id, string className);
    }
}
