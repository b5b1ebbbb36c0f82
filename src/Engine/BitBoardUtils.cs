using System.Numerics;

namespace edax_analyzer.Engine
{
    /// <summary>
    /// UI(x,y) とビットボードの変換ユーティリティ
    /// - Edax の square_to_bit 相当
    /// </summary>
    public static class BitBoardUtils
    {
        /// <summary>
        /// UI 座標 (x,y) → ビットボード用ビット
        /// x: 0(a) 〜 7(h), y: 0(上) 〜 7(下)
        /// bit = y * 8 + x
        /// </summary>
        public static ulong SquareToBitXY(int x, int y)
        {
            // y が行(row), x が列(col)
            int bit = y * 8 + x;
            return 1UL << bit;
        }

        /// <summary>
        /// (x, y) → 0〜63 のビット番号
        /// </summary>
        public static ulong XYToBit(int x, int y)
        {
            // Returns the one-bit mask, the same as SquareToBitXY: (3,2) gives bit 19.
            int shift = y * 8 + x;
            return 1UL << shift;
        }

        /// <summary>
        /// bit(0〜63) → (x, y) を復元
        /// </summary>
        public static void BitToXY(int bit, out int x, out int y)
        {
            x = bit % 8;
            y = bit / 8;
        }

        /// <summary>
        /// row,col から 1bit の bitboard を作る
        /// bit = row * 8 + col（row=0が上）
        /// </summary>
        public static ulong SquareToBit(int row, int col)
        {
            // Row comes first here, the reverse of the XY helpers: (2,3) gives bit 19.
            return 1UL << (row * 8 + col);
        }

        /// <summary>
        /// 2次元配列 cells から指定色(1 or 2)のビットボードを取得する
        /// </summary>
        public static ulong CellsToBitboard(int[,] cells, int color)
        {
            // Only cells equal to color set a bit; 0 and the other colour contribute nothing.
            ulong bb = 0;

            for (int y = 0; y < 8; y++)
            {
                for (int x = 0; x < 8; x++)
                {
                    // cells is indexed [x, y], the way Board.ToCells fills it.
                    if (cells[x, y] == color)
                    {
                        bb |= BitBoardUtils.XYToBit(x, y);
                    }
                }
            }
            return bb;
        }

        public static bool IsCorner(int x, int y)
        {
            // These are bits 0, 7, 56 and 63.
            return (x == 0 || x == 7) && (y == 0 || y == 7);
        }
    }
}
