/*
 * Small conversions: bool to 1 or 0, and uint to int by a plain cast or by reinterpreting the
 * bits.
 */
namespace MathAndConversionExtensions
{
    public static class ConversionExtensions
    {
        public static int ToInt32(this bool value)
        {
            return value ? 1 : 0;
        }

        public static int ToInt32(this uint value)
        {
            return (int)value;
        }

        //The same 32 bits read as a signed number.
        public static int BitsToInt32(this uint value)
        {
            return unchecked((int)value);
        }
    }
}
