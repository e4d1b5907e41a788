using System;
using System.ComponentModel;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
    /// <summary>
	/// Determines how a control indicates how many copies of itself should exist.
	/// </summary>
    [Editor("NationalInstruments.Design.UI.ControlArrayScaleModeEditor, NationalInstruments.Design, Version=8.1.20.472, Culture=neutral, PublicKeyToken=4544464cdeaab541",
            typeof(System.Drawing.Design.UITypeEditor))]
    [TypeConverter(typeof(Converters.ControlArrayScaleModeConverter))]
	public abstract partial class ControlArrayScaleMode
	{
        private class FixedScaleMode : ControlArrayScaleMode
        {
            /// <summary>
            /// Stored as given; a zero or negative count is not checked here.
            /// </summary>
            private int m_count;

        	public FixedScaleMode(int count)
        	{
        		m_count = count;
        	}
            /// <summary>
            /// The type of control array this mode represents.
            /// </summary>
            public override ControlArrayScaleModeType ModeType
            {
                get {return ControlArrayScaleModeType.Fixed;}
            }
            
            /// <summary>
            /// Returns the node count used in the Fixed scale mode.
            /// </summary>
            public override int FixedValue
            {
                // Only the fixed mode overrides FixedValue; the automatic mode keeps the base
                // behavior.
                get {return m_count;}
            }
        }
        
        /// <summary>
        /// Carries no count; the number of copies is not fixed by this mode.
        /// </summary>
        private class AutomaticScaleMode : ControlArrayScaleMode
        {
            /// <summary>
            /// The type of control array this mode represents.
            /// </summary>
            public override ControlArrayScaleModeType ModeType
            {
                get {return ControlArrayScaleModeType.Automatic;}
            }
            
        }

	}
}
