/*
 * Decompresses LC_LZ2 and LC_LZ3 streams from an offset until a 0xFF header byte, growing a list
 * as each command emits bytes, and widens 3bpp tiles to 4bpp. Copy commands read back from the
 * output built so far, so a start address refers to decompressed bytes, not source bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace worldlib
{
    //LC_LZ2 and LC_LZ3, the two formats Lunar Magic compresses graphics files with.
    public static class Lz
    {
        public static byte[] Decompress(byte[] source, int offset, bool lz3)
        {
            List<byte> output = new List<byte>();
            while (source[offset] != 0xFF)
            {
                byte header = source[offset++];
                // The top three bits pick the command and the low five hold the length less one,
                // e.g. header 0x23 is command 1 for 4 bytes.
                int command = header >> 5;
                int length = (header & 0x1F) + 1;
                if (command == 7)
                {
                    //Long form: 111CCCLL LLLLLLLL
                    command = (header >> 2) & 7;
                    // E.g. 0xE1 0x05 gives command 0 and length 0x105 + 1 = 262.
                    length = (((header & 3) << 8) | source[offset++]) + 1;
                }

                int start = 0;
                if (command >= 4)
                {
                    // In LC_LZ3 a set top bit means a one-byte distance back from the output's
                    // end, e.g. 0x83 starts 4 bytes back; otherwise two bytes give a big-endian
                    // position in the output.
                    if (lz3 && (source[offset] & 0x80) != 0)
                        start = output.Count - ((source[offset++] & 0x7F) + 1);
                    else
                    {
                        start = (source[offset] << 8) | source[offset + 1];
                        offset += 2;
                    }
                }

                for (int i = 0; i < length; i++)
                {
                    switch (command)
                    {
                        case 0: output.Add(source[offset + i]); break;
                        case 1: output.Add(source[offset]); break;
                        case 2: output.Add(source[offset + (i & 1)]); break;
                        // LC_LZ3 writes zeros with no argument byte; LC_LZ2 counts up from its
                        // argument, wrapping, e.g. 0xFE, 0xFF, 0x00.
                        case 3: output.Add(lz3 ? (byte)0 : (byte)(source[offset] + i)); break;
                        case 4: output.Add(output[start + i]); break;
                        case 5 when lz3: output.Add(ReverseBits(output[start + i])); break;
                        // Copies backwards from start, reversing the byte order.
                        case 6 when lz3: output.Add(output[start - i]); break;
                        // Commands 5 and 6 in LC_LZ2, and command 7 after a long header, land
                        // here.
                        default: throw new InvalidDataException("Unknown compression command " + command + ".");
                    }
                }

                // Skips only the argument bytes; copy commands already moved offset past their
                // address.
                if (command == 0)
                    offset += length;
                else if (command == 1 || (command == 3 && !lz3))
                    offset += 1;
                else if (command == 2)
                    offset += 2;
            }
            return output.ToArray();
        }

        static byte ReverseBits(byte value)
        {
            int result = 0;
            for (int i = 0; i < 8; i++)
                result |= ((value >> i) & 1) << (7 - i);
            return (byte)result;
        }

        //Widens 3bpp tiles (24 bytes: planes 0/1 as in 2bpp, then one byte a row of plane 2) to 4bpp, plane 3 empty.
        public static byte[] Widen3BppTo4Bpp(byte[] data)
        {
            // The output starts zeroed, so the odd bytes of the second half, plane 3, stay 0; a
            // trailing partial tile is dropped.
            byte[] output = new byte[data.Length / 24 * 32];
            for (int tile = 0; tile < data.Length / 24; tile++)
            {
                Array.Copy(data, tile * 24, output, tile * 32, 16);
                for (int row = 0; row < 8; row++)
                    output[tile * 32 + 16 + row * 2] = data[tile * 24 + 16 + row];
            }
            return output;
        }
    }
}
