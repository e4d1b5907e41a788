namespace NationalInstruments.TextCode.Resources
{
    // Written new (the tree holds neither the tables nor their classes): the string tables of the text node's messages that
    // ErrorMessageProvider reads by type, the descriptions by message key (TextNodeMessageId) and the titles by attribute
    // name (TextNodeMessageKeys); ErrorDescriptions.resx and ErrorAttributeTitles.resx, texts from the names.

    /// <summary>The descriptions of the text node's messages.</summary>
    internal static class ErrorDescriptions
    {
    }

    /// <summary>The titles of the text node's message attributes.</summary>
    internal static class ErrorAttributeTitles
    {
    }
}
