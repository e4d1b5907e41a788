/*
 * Holds a registry path, a key name and a path to append, all set only in the constructor and
 * exposed read-only. The shorter constructors chain to the three-argument one and pass
 * String.Empty for the parts they omit.
 */
using System;
namespace NationalInstruments.Internal
{
    internal class RegistryPathEntry
    {
        public RegistryPathEntry(string registryPath) : this(registryPath, String.Empty) { }
        public RegistryPathEntry(string registryPath, string keyName) : this(registryPath, keyName, String.Empty) { }
        public RegistryPathEntry(string registryPath, string keyName, string appendFilePath) { this.registryPath = registryPath; this.keyName = keyName; this.appendFilePath = appendFilePath; }
        public string RegistryPath { get { return this.registryPath; } }
        public string KeyName { get { return this.keyName; } }
        public string AppendFilePath { get { return this.appendFilePath; } }
        string registryPath;
        string keyName;
        string appendFilePath;
    }
}
