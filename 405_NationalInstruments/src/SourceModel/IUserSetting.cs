using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A setting of a user, kept apart from the model: its name and, for a setting of one element, that element's
    /// identifier.
    /// </summary>
    public interface IUserSetting
    {
        /// <summary>Gets the name of the setting.</summary>
        string Name { get; }

        /// <summary>Gets the identifier of the element the setting is for, or the default identifier.</summary>
        ContentId ElementIdentifier { get; }

        /// <summary>Gets the element the setting is for, or null (309's debugging tool reads its breakpoints' and probes').</summary>
        Element Element { get; }
    }
}
