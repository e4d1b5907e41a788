using System;
using NationalInstruments.Core;
using System.Resources;
using System.ComponentModel.Composition;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// An interface for proving compiler error text instead of an exception stack trace in shipping situation.
    /// Since the resource files are localized, we don't do any localization in the originating code base.
    /// </summary>
    [Foundation.Preserve(AllMembers = true)]
    public interface IProvideCompilerErrorText
    {
        /// <summary>
        /// Provides the dictionary of string translations for connected VI.
        /// </summary>
        ResourceManager Descriptions { get; }

        /// <summary>
        /// Provides the dictionary of string translations for the titles of self-documenting attributes.
        /// </summary>
        ResourceManager AttributeTitles { get; }

        /// <summary>
        /// Provides the a function that can translate self-documenting attribute values where needed (e.g. VI Server).
        /// </summary>
        Func<string, object, string> AttributeValuesTranslator { get; }
    }
}
