using System;
using System.Text;
using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Abstract class representing a single segment of path.
    /// </summary>
    public abstract class SMPathSegment
    {
        /// <summary>
        /// Returns new segment with copy of the end-point scaled by <see cref="scaleX"/> and <see cref="scaleY"/>.
        /// </summary>
        /// <param name="scaleX">horizontal scale</param>
        /// <param name="scaleY">vertical scale</param>
        /// <returns></returns>
        public abstract SMPathSegment Scale(float scaleX, float scaleY);

        /// <summary>
        /// Returns new copy of segment with flipped end-point inside it.
        /// </summary>
        /// <param name="horizontalFlip">mirror in horizontal direction</param>
        /// <param name="verticalFlip">mirror in vertical direction</param>
        /// <param name="origin">point of origin</param>
        /// <returns></returns>
        public abstract SMPathSegment Flip(bool horizontalFlip, bool verticalFlip, SMPoint origin);

        /// <summary>
        /// Method which represents deep-comparison 
        /// </summary>
        /// <param name="other">comparison-to object</param>
        /// <returns>boolean representation about deep-equality</returns>
        public abstract bool DeepEquals(object other);

        /// <summary>
        /// Serialize segment into desired string.
        /// </summary>
        /// <param name="builder">Object to make string</param>
        public abstract void WriteTo(StringBuilder builder);

        /// <summary>
        /// Get a string value representing current segment based of the <see cref="WriteTo"/> method.
        /// </summary>
        /// <returns>String representing</returns>
        public override string ToString()
        {
            // A new builder is made per call, so the text holds just this segment.
            var builder = new StringBuilder();
            WriteTo(builder);
            return builder.ToString();
        }
    }
}
