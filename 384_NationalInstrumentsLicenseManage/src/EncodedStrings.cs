/*
 * Holds five strings packed into one byte table, which the static constructor transforms in place
 * once. Each String accessor then decodes its own UTF-8 slice on first use and keeps the result in
 * a slot of the cache array. Later calls return that cached string without decoding again.
 */
namespace NationalInstruments.LicenseManagement
{
    using System.Runtime.InteropServices;
    using System.Text;

    [StructLayout(LayoutKind.Auto, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
    internal class EncodedStrings
    {
        /// <summary>
        /// After the static constructor has run, the bytes are already transformed, and the five
        /// slices lie back to back.
        /// </summary>
        internal static byte[] encodedBytes;
        /// <summary>
        /// There is one cache slot per accessor. A slot stays null until its first decode.
        /// </summary>
        internal static string[] decodedStrings;



        /// <summary>
        /// Decodes length bytes starting at offset as UTF-8, stores the result in slot index and
        /// returns it.
        /// </summary>
        static string Decode(int index, int offset, int length)
        {
            string value=System.Text.Encoding.UTF8.GetString(encodedBytes, offset, length);
            decodedStrings[index]=value;
            return value;
        }

        public static string String0()
        {
            // Each offset equals the previous offset plus the previous length: 0+152=152,
            // 152+22=174, 174+5=179 and 179+5=184. String4 ends at 188. Changing one length shifts
            // every later offset.
            return decodedStrings[0] ?? Decode(0, 0, 152);
        }

        public static string String1()
        {
            return decodedStrings[1] ?? Decode(1, 152, 22);
        }

        public static string String2()
        {
            return decodedStrings[2] ?? Decode(2, 174, 5);
        }

        public static string String3()
        {
            return decodedStrings[3] ?? Decode(3, 179, 5);
        }

        public static string String4()
        {
            return decodedStrings[4] ?? Decode(4, 184, 4);
        }

        static EncodedStrings()
        {
            // The cache size has to match the number of accessors, five, or an index goes out of
            // range.
            decodedStrings=new string[5];
            encodedBytes=new byte[] {244, 131, 151, 149, 227, 206, 198, 194, 208, 157, 252, 197, 221, 150, 136, 151, 199, 146, 228, 151, 150, 128, 128, 240, 219, 221, 223, 195, 136, 235, 208, 206, 187, 167, 186, 244, 167, 167, 208, 163, 170, 188, 188, 213, 239, 233, 253, 187, 198, 255, 227, 168, 178, 173, 225, 180, 187, 172, 180, 237, 200, 191, 171, 169, 167, 138, 130, 134, 156, 209, 176, 137, 153, 210, 204, 211, 155, 206, 184, 203, 210, 196, 196, 180, 151, 145, 147, 143, 204, 175, 148, 173, 146, 222, 220, 202, 246, 159, 161, 167, 183, 241, 144, 169, 158, 167, 233, 229, 186, 153, 236, 250, 230, 150, 185, 179, 177, 173, 226, 129, 182, 143, 180, 248, 254, 232, 232, 152, 67, 69, 71, 91, 16, 115, 72, 113, 70, 10, 8, 30, 26, 115, 77, 75, 67, 5, 100, 93, 98, 91, 21, 25, 123, 93, 70, 80, 90, 94, 80, 21, 124, 110, 122, 122, 103, 96, 98, 45, 100, 108, 114, 108, 103, 115, 73, 100, 112, 116, 106, 84, 119, 113, 115, 111, 70, 122, 126, 104};

            // The transform runs once, here, before any accessor can read the table. Decode
            // therefore always slices bytes that are already transformed.
            for (int i=0; i < encodedBytes.Length; i++) {
                // Each byte b at index i becomes b ^ i ^ 170. Because XOR undoes itself, applying
                // the same step twice would restore the stored table.
                encodedBytes[i]=(byte)(encodedBytes[i] ^ i ^ 170);
            }

        }
    }
}
