using System;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Defines a custom source model leaf content that allows customizing the name and icon in any context (designer, properties, etc.)
    /// </summary>
    public class SystemHardwareCustomLeafContent
    {
        /// <summary/>
        public SystemHardwareCustomLeafContent(string name, Uri iconPath)
        {
            // Both values are stored as given, with no check for null.
            Name = name;
            IconPath = iconPath;
        }

        /// <summary/>
        public string Name { get; }

        /// <summary/>
        public Uri IconPath { get; }
    }
}
