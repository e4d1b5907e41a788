using System.IO;

namespace NationalInstruments.X3.Model
{
    /// <summary>
    /// Written new (X3Deployment calls it; no part holds it): converts a brick graphic file (.rgf: a width byte, a height
    /// byte, then the rows of pixels, eight to a byte with the leftmost pixel in the lowest bit) to the NXT's image file
    /// (.ric: 16-bit little-endian op codes; a description, the bitmap as a sprite with the leftmost pixel in the highest
    /// bit, and the copy of the whole sprite to the screen's origin).
    /// </summary>
    public static class RGFhelper
    {
        private const ushort DescriptionOpCode = 0;
        private const ushort SpriteOpCode = 1;
        private const ushort CopyBitsOpCode = 3;

        public static byte[] Convert2RIC(byte[] rgf)
        {
            int width = rgf[0];
            int height = rgf[1];
            int rowBytes = (width + 7) / 8;
            int spriteBytes = rowBytes * height;
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            writer.Write((ushort)8);
            writer.Write(DescriptionOpCode);
            writer.Write((ushort)0);
            writer.Write((ushort)width);
            writer.Write((ushort)height);

            writer.Write((ushort)(8 + spriteBytes + (spriteBytes % 2)));
            writer.Write(SpriteOpCode);
            writer.Write((ushort)1);
            writer.Write((ushort)height);
            writer.Write((ushort)rowBytes);
            for (int i = 0; i < spriteBytes; i++)
            {
                byte pixels = 2 + i < rgf.Length ? rgf[2 + i] : (byte)0;
                byte reversed = 0;
                for (int bit = 0; bit < 8; bit++)
                {
                    reversed |= (byte)(((pixels >> bit) & 1) << (7 - bit));
                }
                writer.Write(reversed);
            }
            if (spriteBytes % 2 != 0)
            {
                writer.Write((byte)0);
            }

            writer.Write((ushort)18);
            writer.Write(CopyBitsOpCode);
            foreach (int value in new[] { 0, 1, 0, 0, width, height, 0, 0 })
            {
                writer.Write((ushort)value);
            }
            writer.Flush();
            return stream.ToArray();
        }
    }
}
