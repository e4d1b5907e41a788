/// <summary>
/// Applies an XOR with 'Z' to every character and returns the interned result.
/// </summary>
sealed class StringDecoder
{
    private StringDecoder() { }
    internal static string Decode(string s)
    {
        char[] chars;
        // Counts down from the last index; an empty string gives an empty result.
        for (int i = (chars = s.ToCharArray()).Length; i-->0;)
        {
            chars[i] ^= 'Z';
        }
        return string.Intern(new string(chars));
    }
}
