/// <summary>
/// XORs every character with 90 and interns the result; decoding twice returns the input.
/// </summary>
internal static class StringDecoder
{
   internal static string Decode(string encoded)
   {
      char[] chars = encoded.ToCharArray();
      for (int index = chars.Length - 1; index >= 0; index--)
      {
         chars[index] = (char)(chars[index] ^ 90);
      }
      return string.Intern(new string(chars));
   }
}
