using System;
using System.Diagnostics;

namespace NationalInstruments.TextCode.Text
{
	/// <summary>
	/// Provides a representation of a <see cref="ITextCodeLexicalState"/> from a lexical analysis of source text.
	/// </summary>
	[DebuggerDisplay("State Name = {LexicalStateName}")]
    public class TextCodeLexicalState : ITextCodeLexicalState, IEquatable<TextCodeLexicalState>
    {
        /// <summary>
        /// Kept for display only; equality and hashing use the id alone.
        /// </summary>
        private readonly string _stateName;
        private readonly int _stateId;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="TextCodeLexicalState"/> class.
        /// </summary>
        /// <param name="id">An <see langword="int"/> value that specifies the id of the parse state.</param>
        /// <param name="name">The Name of the parse state.</param>
        public TextCodeLexicalState(int id, string name)
		{
			_stateId = id;
			_stateName = name;
        }

        /// <summary>
        /// See <see cref="ITextCodeLexicalState"/>
        /// </summary>
        public int LexicalStateId
        {
            get { return _stateId; }
        }

        /// <summary>
        /// See <see cref="ITextCodeLexicalState"/>
        /// </summary>
        public string LexicalStateName
        {
            get { return _stateName; }
        }

        /// <summary>
        /// See <see cref="IEquatable{T}.Equals(T)"/>
        /// </summary>
        public bool Equals(TextCodeLexicalState other)
        {
            // Two states with the same id are equal even when their names differ, so ids must be
            // unique within a language.
            if (other == null)
            {
                return false;
            }

            if (LexicalStateId == other.LexicalStateId)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// See <see cref="object.Equals(Object)"/>
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // A subclass instance can compare equal to a base instance with the same id, because
            // this cast accepts subclasses.
            var state = obj as TextCodeLexicalState;
            if (state == null)
            {
                return false;
            }

            return Equals(state);
        }

        /// <summary>
        /// See <see cref="object.GetHashCode()"/>
        /// </summary>
        public override int GetHashCode()
        {
            // Hashes only the id so that it stays consistent with Equals.
            return LexicalStateId.GetHashCode();
        }
    }
}
