namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.Implementation
{
	using System;
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Lexing;

	/// <summary>
	/// Represents a base class for lexer-based outlining sources.
	/// </summary>
	public abstract class TokenOutliningSourceBase : IOutliningSource
	{
		private ITextSnapshotReader reader;
		private IToken token;

		/// <summary>
		/// Gets the node action information for the specified token.
		/// </summary>
		/// <param name="token">An <see cref="IToken"/>.</param>
		/// <param name="definition">An <see cref="IOutliningNodeDefinition"/> that represents the outlining node definition to add as an outline.</param>
		/// <returns>An <see cref="OutliningNodeAction"/> that indicates the node action within the outlining node stack.</returns>
		protected abstract OutliningNodeAction GetNodeActionForToken(IToken token, out IOutliningNodeDefinition definition);

		/// <summary>
		/// Initializes a new instance of the <see cref="TokenOutliningSourceBase"/> class.
		/// </summary>
		protected TokenOutliningSourceBase(ITextSnapshot snapshot)
		{
			// Validate the parameters
			if (snapshot == null)
				throw new ArgumentNullException("snapshot");

			// Create a reader for the snapshot
			this.reader = snapshot.GetReader(0);
		}

		/// <summary>
		/// Moves offset to the next position worth examining. Starts are reported only at a token's
		/// first character and ends only at its last. For a token spanning 10 to 14, a start token
		/// at 10 returns Start with offset 14. An end token at 10 returns None with offset 13, then
		/// the call at 13 returns End.
		/// </summary>
		public virtual OutliningNodeAction GetNodeAction(ref int offset, out IOutliningNodeDefinition definition)
		{
			// Setup the reader
			reader.Offset = offset;

			// Check if the current token doesn't exist at the offset
			if ((token == null) || (!token.Contains(offset)))
				token = reader.Token;

			// Check if there is a token
			if (token != null)
			{
				int nextOffset = token.EndOffset;

				// Check if the token is proximal to the offset
				if ((nextOffset == (offset + 1)) || (token.StartOffset == offset))
				{
					switch (this.GetNodeActionForToken(token, out definition))
					{
						case OutliningNodeAction.Start:
							if (token.StartOffset == offset)
							{
								offset = nextOffset;
								return OutliningNodeAction.Start;
							}
							else
							{
								offset = nextOffset;
								return OutliningNodeAction.None;
							}

						case OutliningNodeAction.End:
							// End leaves offset on the token's last character, so the caller must
							// advance past it.
							if (nextOffset == (offset + 1))
								return OutliningNodeAction.End;
							else
							{
								offset = nextOffset - 1;
								return OutliningNodeAction.None;
							}

						default:
							offset = nextOffset;
							break;
					}
				}
				else
				{
					// Jump to the token's last character so the next call passes the proximity
					// check.
					offset = nextOffset - 1;
					definition = null;
				}
			}
			else
				definition = null;

			return OutliningNodeAction.None;
		}
	}
}
