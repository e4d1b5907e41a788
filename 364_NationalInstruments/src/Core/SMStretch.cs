using System;
using System.Xml.Serialization;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Describes how an image stretching
    /// </summary>
    [Serializable]
    public enum SMStretch
    {
        /// <summary>
        /// Do not scale the image.
        /// </summary>
        [XmlEnum("None")]
        None = 0,

        /// <summary>
        /// Scale the image to fit the destination rectangle exactly while preserving NO aspect ratio.
        /// </summary>
        [XmlEnum("Fill")]
        Fill = 1,

        /// <summary>
        /// Scale the image to fit within the destination rectangle (does not exceed the height or width) while preserving the aspect ratio.
        /// </summary>
        [XmlEnum("Uniform")]
        Uniform = 2,

        /// <summary>
        /// Scale the image to exactly fit the given destination rectangle either by cropping or stretching the image while preserving the aspect ratio.
        /// </summary>
        [XmlEnum("UniformToFill")]
        UniformToFill = 3,
    }
}
