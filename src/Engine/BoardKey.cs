/*
 * Packs two bitboards and a side-to-move flag into a key whose text form is side, black bits and
 * white bits joined by colons, and Parse reads that same form back.
 */
using System;

namespace edax_analyzer.Engine
{
    /// <summary>
    /// 盤面を一意に特定するためのキー
    /// ・合法手生成は盤面だけに依存
    /// ・手番情報は含めない
    /// </summary>
    public readonly struct BoardKey
    {
        public readonly ulong Black;
        public readonly ulong White;

        /// <summary>
        /// どっち側が生成を要求したか（参照用）
        /// </summary>
        public readonly bool BlackToMove;

        public BoardKey(ulong black, ulong white, bool blackToMove)
        {
            Black = black;
            White = white;
            BlackToMove = blackToMove;
        }

        public override string ToString()
        {
            // Each bitboard prints as 16 uppercase hex digits, so the initial position with black
            // to move gives B:0000000810000000:0000001008000000.
            return $"{(BlackToMove ? "B" : "W")}:{Black:X16}:{White:X16}";
        }
        
        public static BoardKey Parse(string s)
        {
            var p = s.Split(':');
            if (p.Length != 3) throw new FormatException("Invalid BoardKey: " + s);

            // Any first field other than B reads as white to move.
            bool blackToMove = (p[0] == "B");
            ulong black = Convert.ToUInt64(p[1], 16);
            ulong white = Convert.ToUInt64(p[2], 16);

            return new BoardKey(black, white, blackToMove);
        }
    }
}
