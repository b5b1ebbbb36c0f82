namespace edax_analyzer.UIboardChanger
{
    /// <summary>
    /// UI 側グリッド仕様
    /// </summary>
    public static class UiToBoard
    {
        /// <summary>
        /// (x, y) から 0〜63 のビットインデックスを取得
        /// 左上(0,0) → 0
        /// 右上(7,0) → 7
        /// 左下(0,7) → 56
        /// 右下(7,7) → 63
        /// </summary>
        public static int ToBitIndex(int x, int y)
        {
            // No range check; x or y outside 0..7 gives an index outside 0..63.
            return y * UiBoardGrid.Size + x;
        }

        /// <summary>
        /// (x, y) から 1ビットの ulong を取得
        /// </summary>
        public static ulong ToBit(int x, int y)
        {
            int idx = ToBitIndex(x, y);
            // The shift count is taken mod 64.
            return (1UL << idx);
        }
    }
}
