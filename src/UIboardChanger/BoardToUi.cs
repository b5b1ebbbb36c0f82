using System.Numerics;

namespace edax_analyzer.UIboardChanger
{
    /// <summary>
    /// ビットボード / ビットインデックスから
    /// UI 側の (x, y) を生成するクラス
    /// </summary>
    public static class BoardToUi
    {
        /// <summary>
        /// ビットインデックス (0〜63) から (x, y) を取得
        /// </summary>
        public static void FromBitIndex(int bitIndex, out int x, out int y)
        {
            // Row-major: index 19 gives x = 3, y = 2.
            int col = bitIndex % UiBoardGrid.Size;
            int row = bitIndex / UiBoardGrid.Size;

            x = col;
            y = row;
        }

        /// <summary>
        /// 単独ビット (1ビットだけ立っている ulong) から (x, y) を取得
        /// </summary>
        public static bool FromBit(ulong bit, out int x, out int y)
        {
            // bit & (bit - 1) clears the lowest set bit, so a nonzero result means two or more
            // bits were set.
            if (bit == 0 || (bit & (bit - 1)) != 0)
            {
                x = y = -1;
                return false; // ビットが無い、または複数ビットが立っている場合は無効
            }

            // For a single set bit this count is its index.
            int idx = BitOperations.TrailingZeroCount(bit);
            FromBitIndex(idx, out x, out y);
            return true;
        }
    }
}
