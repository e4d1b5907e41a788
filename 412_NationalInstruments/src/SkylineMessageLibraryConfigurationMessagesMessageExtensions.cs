using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.SkylineMessageLibrary.ConfigurationMessages;

/// <summary>
/// A set of extension methods on MessageBus generic messages for converting them into strongly typed messages defined here.
/// </summary>
[SuppressMessage("Microsoft.Design", "CA1050:DeclareTypesInNamespaces")]
public static class SkylineMessageLibraryConfigurationMessagesMessageExtensions
{
    /// <summary>
    /// Converts a MessageBus generic message into a ConfigurationGetKeysRequest.  Will return null if the
    /// MessageBus generic message is not compatible with a ConfigurationGetKeysRequest.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible ConfigurationGetKeysRequest or null.</returns>
    public static ConfigurationGetKeysRequest ToConfigurationGetKeysRequest(this GenericMessage generic)
    {
        // Matching is whole-string equality, never a prefix test. "ConfigurationGetKeys" alone, or
        // a longer name that starts with this one, returns null.
        if (generic.MessageName != "ConfigurationGetKeysRequest") { return null; }
        // Every call builds a new ConfigurationGetKeysRequest, so two calls on the same generic
        // message give two separate objects.
        return new ConfigurationGetKeysRequest(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a ConfigurationGetKeysResponse.  Will return null if the
    /// MessageBus generic message is not compatible with a ConfigurationGetKeysResponse.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible ConfigurationGetKeysResponse or null.</returns>
    public static ConfigurationGetKeysResponse ToConfigurationGetKeysResponse(this GenericMessage generic)
    {
        // The test is ordinal and case-sensitive, so "configurationgetkeysresponse" does not
        // convert.
        if (generic.MessageName != "ConfigurationGetKeysResponse") { return null; }
        return new ConfigurationGetKeysResponse(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a ConfigurationSetKeysRequest.  Will return null if the
    /// MessageBus generic message is not compatible with a ConfigurationSetKeysRequest.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible ConfigurationSetKeysRequest or null.</returns>
    public static ConfigurationSetKeysRequest ToConfigurationSetKeysRequest(this GenericMessage generic)
    {
        // Called on a null reference, this throws NullReferenceException at the MessageName read
        // instead of returning null.
        if (generic.MessageName != "ConfigurationSetKeysRequest") { return null; }
        return new ConfigurationSetKeysRequest(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a ConfigurationSetKeysResponse.  Will return null if the
    /// MessageBus generic message is not compatible with a ConfigurationSetKeysResponse.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible ConfigurationSetKeysResponse or null.</returns>
    public static ConfigurationSetKeysResponse ToConfigurationSetKeysResponse(this GenericMessage generic)
    {
        // This name differs from ConfigurationSetValueResponse only in the middle word. The exact
        // comparison keeps one from converting as the other.
        if (generic.MessageName != "ConfigurationSetKeysResponse") { return null; }
        return new ConfigurationSetKeysResponse(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a ConfigurationGetValueRequest.  Will return null if the
    /// MessageBus generic message is not compatible with a ConfigurationGetValueRequest.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible ConfigurationGetValueRequest or null.</returns>
    public static ConfigurationGetValueRequest ToConfigurationGetValueRequest(this GenericMessage generic)
    {
        // A null MessageName compares unequal to the literal, so the result is null rather than an
        // exception.
        if (generic.MessageName != "ConfigurationGetValueRequest") { return null; }
        return new ConfigurationGetValueRequest(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a ConfigurationGetValueResponse.  Will return null if the
    /// MessageBus generic message is not compatible with a ConfigurationGetValueResponse.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible ConfigurationGetValueResponse or null.</returns>
    public static ConfigurationGetValueResponse ToConfigurationGetValueResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "ConfigurationGetValueResponse") { return null; }
        return new ConfigurationGetValueResponse(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a ConfigurationSetValueRequest.  Will return null if the
    /// MessageBus generic message is not compatible with a ConfigurationSetValueRequest.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible ConfigurationSetValueRequest or null.</returns>
    public static ConfigurationSetValueRequest ToConfigurationSetValueRequest(this GenericMessage generic)
    {
        // The literal is typed out separately from the class name. Renaming
        // ConfigurationSetValueRequest does not change which bus name is accepted here.
        if (generic.MessageName != "ConfigurationSetValueRequest") { return null; }
        return new ConfigurationSetValueRequest(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a ConfigurationSetValueResponse.  Will return null if the
    /// MessageBus generic message is not compatible with a ConfigurationSetValueResponse.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible ConfigurationSetValueResponse or null.</returns>
    public static ConfigurationSetValueResponse ToConfigurationSetValueResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "ConfigurationSetValueResponse") { return null; }
        return new ConfigurationSetValueResponse(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a ConfigurationGetSectionsRequest.  Will return null if the
    /// MessageBus generic message is not compatible with a ConfigurationGetSectionsRequest.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible ConfigurationGetSectionsRequest or null.</returns>
    public static ConfigurationGetSectionsRequest ToConfigurationGetSectionsRequest(this GenericMessage generic)
    {
        if (generic.MessageName != "ConfigurationGetSectionsRequest") { return null; }
        return new ConfigurationGetSectionsRequest(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a ConfigurationGetSectionsResponse.  Will return null if the
    /// MessageBus generic message is not compatible with a ConfigurationGetSectionsResponse.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible ConfigurationGetSectionsResponse or null.</returns>
    public static ConfigurationGetSectionsResponse ToConfigurationGetSectionsResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "ConfigurationGetSectionsResponse") { return null; }
        return new ConfigurationGetSectionsResponse(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a ConfigurationGetSectionKeyValuesRequest.  Will return null if the
    /// MessageBus generic message is not compatible with a ConfigurationGetSectionKeyValuesRequest.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible ConfigurationGetSectionKeyValuesRequest or null.</returns>
    public static ConfigurationGetSectionKeyValuesRequest ToConfigurationGetSectionKeyValuesRequest(this GenericMessage generic)
    {
        // ConfigurationGetSectionsRequest shares the opening "ConfigurationGetSection" with this
        // name, but exact equality keeps it from matching here.
        if (generic.MessageName != "ConfigurationGetSectionKeyValuesRequest") { return null; }
        // Exceptions raised while constructing the typed message are not caught here. They reach
        // the caller instead of turning into a null result.
        return new ConfigurationGetSectionKeyValuesRequest(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a ConfigurationGetSectionKeyValuesResponse.  Will return null if the
    /// MessageBus generic message is not compatible with a ConfigurationGetSectionKeyValuesResponse.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible ConfigurationGetSectionKeyValuesResponse or null.</returns>
    public static ConfigurationGetSectionKeyValuesResponse ToConfigurationGetSectionKeyValuesResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "ConfigurationGetSectionKeyValuesResponse") { return null; }
        // Null means only that the name differed. Callers must check for it before reading any
        // member of the response.
        return new ConfigurationGetSectionKeyValuesResponse(generic);
    }
}
