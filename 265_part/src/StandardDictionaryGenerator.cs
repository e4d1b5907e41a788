using System.Collections.Generic;

/// <summary>
/// The dictionary that NationalInstruments.PanelRuntime.Programmatic.Generated.cs fills with collection initializers
/// for its cached import descriptions (written new: the cache names it and no file holds it): a string-keyed
/// dictionary of the description's entries.
/// </summary>
internal sealed class StandardDictionaryGenerator : Dictionary<string, object>
{
}
