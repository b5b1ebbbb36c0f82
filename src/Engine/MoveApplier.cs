/*
 * Produces the board after one move by the side to move: flips are found by walking each
 * direction, and a new Board comes back with stones updated and the turn handed to the other side.
 */
using System.Numerics;

namespace edax_analyzer.Engine
{
    public static class MoveApplier
    {
        /// <summary>
        /// Legality and passes are not handled here; the stone is placed even when nothing flips.
        /// </summary>
        public static Board ApplyMove(Board b, ulong move)
        {
            ulong me = b.BlackToMove ? b.Black : b.White;
            ulong opp = b.BlackToMove ? b.White : b.Black;

            // 石をひっくり返すマスを取得（ビットボード上）
            ulong flips = ComputeFlips(me, opp, move);

            // 新しい自分の盤面と相手の盤面を計算
            me |= move | flips;
            opp &= ~flips;

            // 手番を反転
            if (b.BlackToMove == false)
            {
                return new Board(
                    black: opp,
                    white: me,
                    blackToMove: true
                    );
            }
            else
            {
                return new Board(
                    black: me,
                    white: opp,
                    blackToMove: false
                    );
            }
        }

        private static readonly int[] Directions = {
        +1, -1, +8, -8, +7, +9, -7, -9
        };

        private static ulong ComputeFlips(ulong me, ulong opp, ulong move)
        {
            ulong flips = 0UL;

            int moveBit = BitOperations.TrailingZeroCount(move);
            int x0 = moveBit % 8;
            int y0 = moveBit / 8;

            // Steps follow the order of Directions, which is read only for its length.
            int[] dirX = { +1, -1, 0, 0, -1, +1, +1, -1 };
            int[] dirY = { 0, 0, +1, -1, +1, +1, -1, -1 };

            for (int d = 0; d < Directions.Length; d++)
            {
                int x = x0;
                int y = y0;

                ulong line = 0UL;

                while (true)
                {
                    x += dirX[d];
                    y += dirY[d];

                    if (x < 0 || x >= 8 || y < 0 || y >= 8)
                        break;

                    int bit = y * 8 + x;
                    ulong mask = 1UL << bit;

                    // Opponent stones extend the run; the first other square ends the direction,
                    // and the run flips only if that square is an own stone.
                    if ((opp & mask) != 0UL)
                    {
                        line |= mask;
                        continue;
                    }

                    if ((me & mask) != 0UL)
                    {
                        flips |= line;
                    }

                    break;
                }
            }

            return flips;
        }
    }
}
