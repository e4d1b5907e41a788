using System;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// A <see cref="PreserveAttribute"/>, used by the Xamarin preprocessor.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class PreserveAttribute : Attribute
    {
        /// <summary>Gets or sets a flag indicating whether to preserve all
        /// members.</summary>
        /// <value><see langword="true"/> to preserve all members;
        /// otherwise, <see langword="false"/> to preserve only what is
        /// explicitly referenced.
        /// The default is <see langword="false"/>.</value>
        public bool AllMembers { get; set; }

        /// <summary>Gets or sets a flag indicating whether to preserve the
        /// annotated member conditionally or unconditionally.</summary>
        /// <value><see langword="true"/> to enable a member to be
        /// preserved conditionally, or <see langword="false"/> to
        /// preserve a member unconditionally.
        /// The default is <see langword="false"/>.</value>
        public bool Conditional { get; set; }
    }
}
