using System;

using NationalInstruments;
using NationalInstruments.Restricted;

namespace NationalInstruments
{
	/// <summary>
	/// Provides helper methods for working with DigitalState.
	/// </summary>
	public sealed class DigitalStateUtility
	{
		/// <summary>
		/// The private constructor prevents instances, since every member is static.
		/// </summary>
		private DigitalStateUtility()
		{
		}
		
        /// <summary>
        /// Tests two states against each other using the state compatibility table.
        /// </summary>
        /// <param name="state1">State to test</param>
        /// <param name="state2">State to test</param>
        /// <returns>False if the table marks the states as compatible, true otherwise.</returns>
        public static bool Test(DigitalState state1, DigitalState state2)
        {
            // Bring errors back to the user as if they had called this API
            if (!IsDefined(state1))
            {
                // Validating first reports an undefined value as an invalid enum argument, where
                // indexing the table with it would throw an index error or read the wrong cell.
                throw ExceptionBuilderBase.InvalidEnumArgument("state1", (byte) state1, typeof(DigitalState));
            }
            if (!IsDefined(state2))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("state2", (byte) state2, typeof(DigitalState));
            }

            // Both states have passed IsDefined by this point, so the casts stay within the 0..7
            // bounds of the table.
            return ! contrad[(int)state1, (int)state2];
        }

		
        /// <summary>
        /// Returns the character representation of the input DigitalState.
        /// </summary>
        /// <param name="state">Input DigitalState.</param>
        /// <returns>Output character.</returns>
        /// <exception cref="ArgumentException">
        /// If the input value is not one of the valid enum values.
        /// </exception>
        public static char ToChar(DigitalState state)
        {
			char charState;
			
			// use TryGetChar to avoid redundant processing
			bool succeeded = TryGetChar(state, out charState);
			
			// TryGetChar fails only for values outside the eight defined states.
			if (! succeeded)
			{
				// Bring errors back to the user as if they had called this API
				throw ExceptionBuilderBase.InvalidEnumArgument("state", (byte) state, typeof(DigitalState));
			}
			
			return charState;
        }

        /// <summary>
        /// Returns the character representation of the input DigitalState.
        /// </summary>
        /// <param name="state">Input DigitalState.</param>
        /// <param name="charState">Output character.</param>
        /// <returns>Returns true on success; false on failure.</returns>
        public static bool TryGetChar(DigitalState state, out char charState)
        {
            switch (state)
            {
                case DigitalState.ForceDown:
                    charState = '0';
                    return true;
                case DigitalState.ForceUp:
                    charState = '1';
                    return true;
                case DigitalState.ForceOff:
                    charState = 'Z';
                    return true;
                case DigitalState.CompareLow:
                    charState = 'L';
                    return true;
                case DigitalState.CompareHigh:
                    charState = 'H';
                    return true;
                case DigitalState.CompareUnknown:
                    charState = 'X';
                    return true;
                case DigitalState.CompareOff:
                    charState = 'T';
                    return true;
                case DigitalState.CompareValid:
                    charState = 'V';
                    return true;
                // '?' is only a placeholder to satisfy the out parameter. The false return is what
                // signals an undefined state.
                default:
                    charState = '?';
                    return false;
            }
        }
        
        /// <summary>
        /// Returns the digital state representation of the input character.
        /// </summary>
        /// <param name="input">Input character.</param>
        /// <param name="state">Output state.</param>
        /// <returns>Returns true on success, false on failure.</returns>
        public static bool TryGetState(char input, out DigitalState state)
        {
            switch (input)
            {
                case '0':
                    state = DigitalState.ForceDown;
                    return true;
                case '1':
                    state = DigitalState.ForceUp;
                    return true;
                // Letters are accepted in either case, but TryGetChar always produces uppercase.
                // For example, 'h' maps to CompareHigh, which converts back to 'H'.
                case 'Z':
                case 'z':
                    state = DigitalState.ForceOff;
                    return true;
                case 'L':
                case 'l':
                    state = DigitalState.CompareLow;
                    return true;
                case 'H':
                case 'h':
                    state = DigitalState.CompareHigh;
                    return true;
                case 'X':
                case 'x':
                    state = DigitalState.CompareUnknown;
                    return true;
                case 'T':
                case 't':
                    state = DigitalState.CompareOff;
                    return true;
                case 'V':
                case 'v':
                    state = DigitalState.CompareValid;
                    return true;
                // On failure, state is set to ForceDown, which is also a valid result, so callers
                // must check the return value rather than the output.
                default:
                    state = DigitalState.ForceDown;
                    return false;
            }
        }


        /// <summary>
        /// The cases listed here must match those handled in TryGetChar and the rows of contrad.
        /// Values cast from other numbers fall to the default and return false.
        /// </summary>
        internal static bool IsDefined(DigitalState state)
        {
            switch (state)
            {
                case DigitalState.ForceDown:
                case DigitalState.ForceUp:
                case DigitalState.ForceOff:
                case DigitalState.CompareLow:
                case DigitalState.CompareHigh:
                case DigitalState.CompareUnknown:
                case DigitalState.CompareOff:
                case DigitalState.CompareValid:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Rows and columns are indexed by (int)DigitalState, so this 8x8 table assumes the enum
        /// values run 0 through 7 in the row order shown. Reordering or adding enum members means
        /// rebuilding the table. Test returns the negation of the entry. The CompareUnknown row and
        /// column are all true, so Test with CompareUnknown on either side always returns false.
        /// </summary>
        static private readonly bool[,] contrad = {
		{  true,false,false ,true ,false,true ,false,true  } // ForceDown  
		,{false, true,false ,false,true ,true ,false,true  } // ForceUp    
		,{false,false, true ,false,false,true ,true ,false } // ForceOff   
		,{ true,false,false , true,false,true ,false,false } // CompareLow 
		,{false, true,false ,false, true,true ,false,false } // CompareHigh
		,{ true, true, true , true, true,true , true, true } // CompareUnknown
		,{false,false, true ,false,false,true , true,false } // CompareOff 
		,{ true, true,false ,false,false,true ,false , true}  // CompareValid
		};

    }
}
