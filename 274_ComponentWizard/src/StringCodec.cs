/// <summary>
/// Decodes the encoded string literals of this assembly.
/// </summary>
internal static class StringCodec
{
    internal static string DecodeString(string encoded)
    {
        char[] characters = encoded.ToCharArray();
        for (int index = characters.Length - 1; index >= 0; index--)
        {
            characters[index] = (char)(characters[index] ^ 90);
        }
        return string.Intern(new string(characters));
    }
}
