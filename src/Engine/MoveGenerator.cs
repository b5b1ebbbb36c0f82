/*
 * Computes all legal moves at once with shifted bitboards: per direction it grows runs of opponent
 * stones next to own stones, then marks the empty square just past each run. HasAnyLegalMove picks
 * the mover from BlackToMove and reports whether any such square exists, which the analysis loop
 * uses to detect a pass.
 */
using System.Numerics;

namespace edax_analyzer.Engine
{
    /// <summary>
    /// - ビットボードを使用し、各方向に並列的に走査する
    /// </summary>
    public static class MoveGenerator
    {
        /// <summary>
        /// 合法手を生成
        /// me  : 自分の石
        /// opp : 相手の石
        /// return : 打てる場所のビットボード
        /// </summary>
        public static ulong GenerateLegalMoves(ulong me, ulong opp)
        {
            // 空きマスのビットボード
            ulong empty = ~(me | opp);

            ulong moves = 0UL;

            {
                // The 7F mask clears column h before each shift east, so no stone wraps into
                // column a of the next row; shifts by 8 need no mask because bits leave the board.
                ulong temp = opp & (me & 0x7F7F7F7F7F7F7F7F) << 1;      /*  右(東)方向  */
                // The first step covers one opponent stone and five more reach six, the longest
                // run between two squares of a line.
                for (int n = 0; n < 5; n++)
                {
                    temp |= opp & (temp & 0x7F7F7F7F7F7F7F7F) << 1;        /*  5 回繰り返し一気に展開                          */
                }
                // Start position, black to move: black on bit 35 shifts onto white at 36, the next
                // step finds no opponent, and the final shift marks empty bit 37, square (5,4).
                moves |= empty & (temp & 0x7F7F7F7F7F7F7F7F) << 1;        /*  打てるマスに着色  empty == 置ける盤面           */

                temp = opp & (me & 0xFEFEFEFEFEFEFEFE) >> 1;        /*  左(西)方向（省略）                          */
                for (int n = 0; n < 5; n++) temp |= opp & (temp & 0xFEFEFEFEFEFEFEFE) >> 1;
                moves |= empty & (temp & 0xFEFEFEFEFEFEFEFE) >> 1;

                temp = opp & me << 8;                             /*  下(南)方向（省略）                          */
                for (int n = 0; n < 5; n++) temp |= opp & temp << 8;
                moves |= empty & temp << 8;

                temp = opp & me >> 8;                             /*  上(北)方向（省略）                          */
                for (int n = 0; n < 5; n++) temp |= opp & temp >> 8;
                moves |= empty & temp >> 8;

                temp = opp & (me & 0x7F7F7F7F7F7F7F7F) << 9;        /*  右下(南東)方向（省略）                      */
                for (int n = 0; n < 5; n++) temp |= opp & (temp & 0x7F7F7F7F7F7F7F7F) << 9;
                moves |= empty & (temp & 0x7F7F7F7F7F7F7F7F) << 9;

                // Diagonal shifts use the mask that clears the edge column the step would leave
                // from.
                temp = opp & (me & 0xFEFEFEFEFEFEFEFE) << 7;        /*  左下(南西)方向（省略）                      */
                for (int n = 0; n < 5; n++) temp |= opp & (temp & 0xFEFEFEFEFEFEFEFE) << 7;
                moves |= empty & (temp & 0xFEFEFEFEFEFEFEFE) << 7;

                temp = opp & (me & 0x7F7F7F7F7F7F7F7F) >> 7;        /*  右上(北東)方向（省略）                      */
                for (int n = 0; n < 5; n++) temp |= opp & (temp & 0x7F7F7F7F7F7F7F7F) >> 7;
                moves |= empty & (temp & 0x7F7F7F7F7F7F7F7F) >> 7;

                temp = opp & (me & 0xFEFEFEFEFEFEFEFE) >> 9;        /*  左上(北西)方向（省略）                      */
                for (int n = 0; n < 5; n++) temp |= opp & (temp & 0xFEFEFEFEFEFEFEFE) >> 9;
                moves |= empty & (temp & 0xFEFEFEFEFEFEFEFE) >> 9;
            }
            return moves;
        }

        public static bool HasAnyLegalMove(Board b)
        {
            ulong me = b.BlackToMove ? b.Black : b.White;
            ulong opp = b.BlackToMove ? b.White : b.Black;

            // 合法手ビットボードがあるか？ないならパス
            ulong legalmove = GenerateLegalMoves(me, opp);

            return legalmove != 0UL;   // 0 なら「置ける場所ゼロ＝パス」
        }
    }
}
