/*
 * Wraps packages JSON; data maps each outer string key to an inner map of string keys to values.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SystemsManagement.Json
{
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    internal class PackagesJson
    {
        public Dictionary<string, Dictionary<string, object>> data { get; set; }
    }
}
