/*
 * Keeps an ordered list of boards with per-board cell grids and scores a game from the last entry.
 */
using edax_analyzer.Engine;
using System.Collections.Generic;
using System.Numerics;

namespace edax_analyzer.Engine
{
    public class BoardHistoryItem
    {
        public Board Board { get; set; }
        public int[,] EvalCells { get; set; }

    }

    public class OthelloEngine
    {
        private readonly List<BoardHistoryItem> boardHistory = new();
        /// <summary>
        /// Read-only view of the same list, so callers see later additions without changing it
        /// through this property.
        /// </summary>
        public IReadOnlyList<BoardHistoryItem> BoardHistory => boardHistory;

        public OthelloEngine()
        {
        }
        public void AddHistory(Board board, int[,] evalCells)
        {
            boardHistory.Add(new BoardHistoryItem
            {
                Board = board,
                EvalCells = evalCells
            });
        }

        public void ClearHistory()
        {
            boardHistory.Clear();
        }

        //定石判定定数
        private const int BOOK_MAX_PLY = 8;

        /// <summary>
        /// Counts stones on the last stored board only; 33 to 31 gives Black Win, equal counts give
        /// Draw, an empty history gives No Game.
        /// </summary>
        public (int blackCount, int whiteCount, string result) JudgeGame()
        {
            if (boardHistory.Count == 0)
                return (0, 0, "No Game");

            var last = boardHistory[^1].Board;
            int b = BitOperations.PopCount(last.Black);
            int w = BitOperations.PopCount(last.White);
            string result = b > w ? "Black Win" : w > b ? "White Win" : "Draw";
            return (b, w, result);
        }

    }
}
