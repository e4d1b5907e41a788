using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.ExecutionFramework.Interfaces
{
    /// <summary>
    /// Interface to enable the FP to set/get properties on controls
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "RunTime", Justification = "TODO")]
    public interface IFrontPanelRunTimeSupport
    {
        /// <summary>
        /// Sets a specific property
        /// </summary>
        /// <param name="name">property name</param>
        /// <param name="value">property value</param>
        void SetProperty(string name, object value);

        /// <summary>
        /// Gets a named property
        /// </summary>
        /// <param name="name">name of property</param>
        /// <returns>value</returns>
        object GetProperty(string name);

        /// <summary>
        /// Gets the color listed
        /// </summary>
        /// <param name="name">name of a color in the skin, currently listed in Window class of VI example editor</param>
        /// <returns>color value</returns>
        object Color(string name);

        /// <summary>
        /// Begins an animation
        /// </summary>
        /// <param name="name">name of animation</param>
        void StartAnimation(string name);

        /// <summary>
        /// Stops an animation
        /// </summary>
        /// <param name="name">name of animation</param>
        void StopAnimation(string name);
    }
}
