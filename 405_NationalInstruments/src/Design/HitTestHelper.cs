using System.Windows.Media;

namespace NationalInstruments.Design
{
    /// <summary>
    ///  This class provide the support required for the VisualTreeWalker to
    /// serch topmost panel recursively.
    /// </summary>
    public class HitTestHelper
    {
        /// <summary>
        /// Holds only the last result handed to a callback; the same instance is reused across hit
        /// tests, so read it right after the test that filled it.
        /// </summary>
        private HitTestResult _result;

        /// <summary>
        /// Gets the result.
        /// </summary>
        /// <value>The HitTestResult.</value>
        public HitTestResult Result => _result;

        /// <summary>
        /// Callback used to record the most top panel in the visual tree.
        /// </summary>
        /// <param name="result">
        /// The hit test result.
        /// </param>
        /// <returns>
        /// Return HitTestResultBehavior to stop or continue walking through the Tree. 
        /// </returns>
        public HitTestResultBehavior PanelFromPositionCallback(HitTestResult result)
        {
            // Stopping on the first result keeps the topmost visual, since hit testing visits
            // visuals front to back.
            _result = result;
            return HitTestResultBehavior.Stop;
        }

        /// <summary>
        /// Callback used to record the most Platform visual in the visual tree.
        /// </summary>
        /// <param name="result">
        /// The hit test result.
        /// </param>
        /// <returns>
        /// Return HitTestResultBehavior to stop or continue walking through the Tree. 
        /// </returns>
        public HitTestResultBehavior PlatformVisualFromPositionCallback(HitTestResult result)
        {
            _result = result;
            return HitTestResultBehavior.Stop;
        }
    }
}
