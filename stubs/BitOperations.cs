// Stand-in for System.Numerics.BitOperations, which .NET Framework 4.8 lacks (it comes with
// .NET Core 3.0); only the two members that the project calls, computed bit by bit.
namespace System.Numerics
{
    internal static class BitOperations
    {
        public static int PopCount(ulong value)
        {
            int count = 0;
            for (; value != 0; value &= value - 1) count++;
            return count;
        }

        public static int TrailingZeroCount(ulong value)
        {
            if (value == 0) return 64;
            int count = 0;
            for (; (value & 1) == 0; value >>= 1) count++;
            return count;
        }
    }
}
