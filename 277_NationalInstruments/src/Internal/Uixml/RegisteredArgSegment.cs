/*
 * Resolves a launch argument by asking the launch strategy given at construction for the named
 * parameter of an app. The property bag is not used; an empty app ID or name, a missing strategy,
 * or a null lookup result each throw an exception instead of returning a value.
 */
using System;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Internal.Uixml
{
    /// <summary>
    /// Defines an argument segment from an app registration
    /// </summary>
    public class RegisteredArgSegment : ArgSegmentDefinition
    {
        /// <summary>
        /// May be null, in which case GetValue throws InvalidOperationException.
        /// </summary>
        private ILaunchStrategy _launchStrategy;

        internal RegisteredArgSegment(ILaunchStrategy launchStrategy)
        {
            _launchStrategy = launchStrategy;
        }

        /// <summary>
        /// Gets the value of this launch segment
        /// </summary>
        public override string GetValue(string appID, PropertyBag bag)
        {
            if (string.IsNullOrEmpty(appID) || string.IsNullOrEmpty(Name))
            {
                throw new ArgumentException("Either the app ID or the param name is empty");
            }

            if (_launchStrategy == null)
            {
                throw new InvalidOperationException("Launching registered apps is not supported");
            }

            var paramValue = _launchStrategy.LookupAppParameter(appID, Name);
            if (paramValue == null)
            {
                throw new ArgumentException("Look up for registered param failed.", Name);
            }

            return paramValue;
        }
    }
}
