/*
 * Finds the stones one move would flip by stepping square by square away from the move in each of
 * eight directions, using the bit = y*8+x layout shared with BitBoardUtils.
 */
using System.Numerics;

namespace edax_analyzer.Engine
{
    // 返る石（flips）の計算と
    // UI用 (x,y) から 1bit 返す補助を提供する
    public static class FlipCalculator
    {
        /// <summary>
        /// Bit offsets per direction; DirX and DirY turn each offset into its column and row step,
        /// so +7 is one column left and one row down.
        /// </summary>
        private static readonly int[] Directions = {
        +1, -1, +8, -8, +7, +9, -7, -9
    };

        // (1,0),(-1,0),(0,1),(0,-1),(-1,1),(1,1),(1,-1),(-1,-1)
        private static int DirX(int dir)
        {
            switch (dir)
            {
                case +1: return +1;  // East
                case -1: return -1;  // West
                case +8: return 0;  // South
                case -8: return 0;  // North
                case +7: return -1;  // SW
                case +9: return +1;  // SE
                case -7: return +1;  // NE
                case -9: return -1;  // NW
                default: return 0;
            }
        }

        private static int DirY(int dir)
        {
            switch (dir)
            {
                case +1: return 0;  // East
                case -1: return 0;  // West
                case +8: return 1;  // South
                case -8: return -1;  // North
                case +7: return 1;  // SW
                case +9: return 1;  // SE
                case -7: return -1;  // NE
                case -9: return -1;  // NW
                default: return 0;
            }
        }

        /// <summary>
        /// Only the lowest set bit of move is used. From the start position, black playing (3,2):
        /// going south it passes white at (3,3) and meets black at (3,4), so bit 27 flips.
        /// </summary>
        public static ulong ComputeFlips(ulong me, ulong opp, ulong move)
        {
            ulong flips = 0UL;

            int moveBit = BitOperations.TrailingZeroCount(move);
            int x0 = moveBit % 8;
            int y0 = moveBit / 8;

            foreach (int dir in Directions)
            {
                ulong line = 0UL;

                int x = x0;
                int y = y0;

                while (true)
                {
                    x += DirX(dir);
                    y += DirY(dir);

                    if (x < 0 || x >= 8 || y < 0 || y >= 8)
                        break;

                    int bit = y * 8 + x;
                    ulong mask = 1UL << bit;

                    // A run of opponent stones counts only when an own stone caps it; an adjacent
                    // own stone leaves the run empty.
                    if ((me & mask) != 0UL)
                    {
                        flips |= line;
                        break;
                    }

                    // An empty square ends the direction with nothing flipped.
                    if ((opp & mask) == 0UL)
                        break;

                    line |= mask;
                }
            }

            return flips;
        }
    }
}
