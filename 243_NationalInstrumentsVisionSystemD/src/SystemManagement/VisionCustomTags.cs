using System;
using NationalInstruments.SystemApi;

// ReSharper disable once CheckNamespace - Vision standard namespace
namespace NationalInstruments.Vision.SystemDesigner.Plugin.SystemManagement
{
    /// <summary>
    /// A class that defines custom tags
    /// </summary>
    internal class VisionCustomTags
    {
        /// <summary>
        /// IMAQdx bus type
        /// </summary>
        public static readonly AttributeTag ImaqDxBusType = (AttributeTag)0x07009000;

        /// <summary>
        /// Signal Type that is applicable for frame grabbers
        /// </summary>
        public static readonly AttributeTag SignalType = (AttributeTag)0x0700E000;

        /// <summary>
        /// Onboard memory
        /// </summary>
        public static readonly AttributeTag OnBoardMemory = (AttributeTag)0x0700F000;

        /// <summary>
        /// Max supported PCIe Lane width
        /// </summary>
        public static readonly AttributeTag MaxPcieLaneWidth = (AttributeTag)0x07010000;

        /// <summary>
        /// Current PCIe Lane width
        /// </summary>
        public static readonly AttributeTag CurrentPcieLaneWidth = (AttributeTag)0x07011000;

        /// <summary>
        /// Max supported PCIe Link speed
        /// </summary>
        public static readonly AttributeTag MaxPcieLinkSpeed = (AttributeTag)0x07012000;

        /// <summary>
        /// Current PCIe link speed
        /// </summary>
        public static readonly AttributeTag CurrentPcieLinkSpeed = (AttributeTag)0x07013000;
    }
}
