using System;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
	/// <summary>
	/// Attributes associated with data tokens
	/// Also used to maintain debug state in terminal nodes
	/// </summary>
	public class TerminalAttributes : IAttributeCopier<TerminalAttributes>
	{
        /// <summary>
        /// Constructor for terminal attributes
        /// </summary>
        public TerminalAttributes()
        {
            // Defaults: one required space or element, one element per token, and the default
            // static token count. Name and AccessPattern stay null.
            IsParameterTerminal = false;
            TokenCount = StaticTokenCount.Default;
            UpstreamBuffer = null;
            RequiredSpacesOrElements = 1;
            HadAttributesReflected = false;
			DataValidTerminal = null;
			TokenCountTerminal = null;
			ElementsPerToken = 1;
			InitialTokens = null;
        }

		/// <summary>
		/// Gets or sets the name of the teriminal attribute
		/// </summary>
		public string Name { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this is a parameter terminal.
        /// </summary>
        public bool IsParameterTerminal { get; set; }

		/// <summary> 
		/// How many tokens should be produced / consumed per token from this terminal 
		/// </summary> 
		public ITokenCount TokenCount { get; set; }

		/// <summary>
		/// Access pattern strategy.
		/// </summary>
	    public IAccessPatternAttributeValue AccessPattern { get; set; }

		/// <summary> 
		/// Upstream Buffer Attribute  Always in use, always reported, by default just wire
		/// </summary> 
		public ChannelAttributes UpstreamBuffer { get; set; }

        /// <summary>
        /// The number of spaces / elements required to be free / valid before we can read/write from/to this terminal
        /// </summary>
        public int RequiredSpacesOrElements { get; set; }

        /// <summary>
        /// Boolean to indicate that this actor has hand written attributes that ARE respected over all other calculated attributes
        /// </summary>
        public bool HadAttributesReflected { get; set; }

        /// <summary>
        /// Gets or sets the data valid terminal.
        /// </summary>
        public Terminal DataValidTerminal { get; set; }

		/// <summary>
		/// Gets or sets the token count terminal.
		/// </summary>
		public Terminal TokenCountTerminal
		{ get; set; }

		/// <summary>
		/// Gets or sets the number of elements per token
		/// </summary>
		public uint ElementsPerToken
		{ get; set; }

		/// <summary>
		/// Gets or sets the initial tokens for the terminal
		/// </summary>
		public ParsedDataValues InitialTokens
		{ get; set; }

		/// <summary>
		/// Provides String representation of this object.
		/// </summary>
		/// <returns>String representation of this object.</returns>
        public override string ToString()
        {
            string debugString = string.Empty;

            // Only values that differ from the defaults are printed. Example:
            // RequiredSpacesOrElements 3 with everything else default gives "Sp: 3, ".
            if (RequiredSpacesOrElements > 1)
            {
                debugString = "Sp: " + RequiredSpacesOrElements + ", ";
            }

            if (TokenCount != StaticTokenCount.Default)
            {
                debugString += " Tc: " + TokenCount + ", ";
            }

            if (AccessPattern != null)
            {
                debugString += " Ap: " + AccessPattern + ", ";
            }

			if (InitialTokens != null)
			{
				debugString += " InitTokens: " + InitialTokens + ", ";
			}

            if (UpstreamBuffer != null)
            {
                debugString += UpstreamBuffer.ToString();
            }

            return debugString;
        }

		#region Copyable Attributes

		/// <summary>
		/// Copies attributes to input destination.
		/// </summary>
		/// <param name="destination">Destination TerminalAttributes object that needs attributes copied to.</param>
		/// <param name="copyInfo">Contains information about nodes copied.</param>
		public void CopyAttributeFieldsTo(TerminalAttributes destination, NodeCopyInfo copyInfo)
		{
            destination.Name = Name;
            destination.IsParameterTerminal = IsParameterTerminal;
            destination.TokenCount = TokenCount;

            // The buffer is deep-copied into a fresh ChannelAttributes. When the source has none,
            // the destination keeps whatever it had.
            if (UpstreamBuffer != null)
            {
                destination.UpstreamBuffer = new ChannelAttributes();
                UpstreamBuffer.CopyAttributeFieldsTo(destination.UpstreamBuffer, copyInfo);
            }

            destination.RequiredSpacesOrElements = RequiredSpacesOrElements;
            destination.HadAttributesReflected = HadAttributesReflected;

            // Terminal references are remapped through copyInfo. A null source leaves the
            // destination's value untouched.
            if (DataValidTerminal != null)
            {
                destination.DataValidTerminal = copyInfo.GetMappingFor(DataValidTerminal);
            }

			if (TokenCountTerminal != null)
			{
				destination.TokenCountTerminal = copyInfo.GetMappingFor(TokenCountTerminal);
			}

			destination.ElementsPerToken = ElementsPerToken;
			// InitialTokens, AccessPattern and TokenCount are shared by reference with the copy.
			destination.InitialTokens = InitialTokens;
			destination.AccessPattern = AccessPattern;
		}

		#endregion DFIR Attributes
	}

    /// <summary>
    /// Channel Attributes
    /// </summary>
    public class ChannelAttributes : IAttributeCopier<ChannelAttributes>
    {
		/// <summary>
		/// All values stay 0.
		/// </summary>
		public ChannelAttributes()
		{    
		}

        /// <summary>
        /// ForcedDepth defaults to 0.
        /// </summary>
        public ChannelAttributes(int depth, int delay)
            : this(depth, delay, 0)
		{
		}
        
        public ChannelAttributes(int depth, int delay, int forcedDepth)
		{
			Depth = depth;
			Delay = delay;
            ForcedDepth = forcedDepth;
		}

		/// <summary>
		/// Depth
		/// </summary>
		public int Depth { get; set; }

		/// <summary>
		/// Delay in firings
		/// </summary>
		public int Delay { get; set; }

		/// <summary>
		/// Forced Depth
		/// </summary>
		public int ForcedDepth { get; set; }

		/// <summary>
		/// Copies attributes to input destination.
		/// </summary>
		/// <param name="destination">Destination TerminalAttributes object that needs attributes copied to.</param>
		/// <param name="copyInfo">Contains information about nodes copied.</param>
		public void CopyAttributeFieldsTo(ChannelAttributes destination, NodeCopyInfo copyInfo)
		{
			// All fields are plain ints, so this is a full copy.
			destination.Delay = Delay;
			destination.Depth = Depth;
			destination.ForcedDepth = ForcedDepth;
		}

		/// <summary>
		/// Provides String representation of this object.
		/// </summary>
		/// <returns>String representation of this object.</returns>
		public override string ToString()
		{
			string debugString = string.Empty;
			// Depth 1, Delay 0 and ForcedDepth 0 are omitted. Example: depth 4, delay 2 gives "
			// Depth: 4 Delay: 2".
			if (Depth > 1)
			{
				debugString = debugString + " Depth: " + Depth;
			}
			if (Delay > 0)
			{
				debugString = debugString + " Delay: " + Delay;
			}
			if (ForcedDepth > 0)
			{
				debugString += " Forced Depth: " + ForcedDepth;
			}
			return debugString;
		}

    }
}
