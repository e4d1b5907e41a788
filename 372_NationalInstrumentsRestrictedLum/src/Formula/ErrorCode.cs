namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Formula
{
    // Written new (declared in no file; the formula's controller reports its consumers' errors and the engine's codes by
    // these names): the consumers' errors are the plug-in's custom codes under other names, which the formula's error
    // messages describe; the engine's iteration and rate codes take the next free values (numbers not in the tree).
    /// <summary>
    /// The errors of a formula's consumer channels and of its processing elements.
    /// </summary>
    internal enum ErrorCode
    {
        UnusableBecauseInvalidDataType = CustomErrorCodes.UnsupportedConsumerDataType,
        UnusableBecauseInvalid = CustomErrorCodes.InvalidConsumerSource,
        UnusableBecauseChannelIsDisabled = CustomErrorCodes.DisabledConsumerSource,
        NoChannelInLink = CustomErrorCodes.UnknownConsumerSource,
        UnusableBecauseUnavailable = CustomErrorCodes.UnavailableConsumerSource,
        UnusableBecauseCyclicReference = CustomErrorCodes.CyclicReference,
        IterationsConstrained1,
        IterationsConstrained2,
        UnusableBecauseLargeSamplerateDifference,
    }
}
