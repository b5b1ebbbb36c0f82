using System.Numerics;

namespace edax_analyzer.Engine
{
    /// <summary>
    /// 盤面状態（ビットボード式）
    /// - Black / White: ビットボード（1bit = 1マス）
    /// - BlackToMove  : 手番（黒番なら true）
    /// </summary>
    public struct Board
    {
        public ulong Black;
        public ulong White;
        public bool BlackToMove;

        public Board(ulong black, ulong white, bool blackToMove)
        {
            Black = black;
            White = white;
            BlackToMove = blackToMove;
        }
        public Board Clone()
        {
            // Board is a struct, so returning this already gives an independent copy.
            return this;
        }
        /// <summary>
        /// 初期配置を生成
        /// </summary>
        public static Board CreateInitial()
        {
            // 黒・白の初期駒
            ulong black = 0;
            ulong white = 0;
            // With bit = y*8+x, black is on (4,3) and (3,4), and white is on (3,3) and (4,4).
            black |= 1UL << 35; black |= 1UL << 28;
            white |= 1UL << 36; white |= 1UL << 27;

            return new Board(black, white, blackToMove: true);
        }
        public int[,] ToCells()
        {
            // Indexed [x, y], the order CellsToBitboard reads.
            int[,] cells = new int[8, 8];

            for (int y = 0; y < 8; y++)
                for (int x = 0; x < 8; x++)
                    cells[x, y] = GetCell(x, y);

            return cells;
        }
        public int GetCell(int x, int y)
        {
            int bit = y * 8 + x;
            ulong mask = 1UL << bit;

            // Black is tested first, so a square set in both masks reads as 1.
            if ((Black & mask) != 0) return 1;  // black
            if ((White & mask) != 0) return 2;  // white
            return 0;                           // empty
        }
    }
}
