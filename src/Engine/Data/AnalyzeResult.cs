using System.Collections.Generic;

namespace edax_analyzer.Engine.Data
{
    public class AnalyzeResult
    {
        public int MoveCount;
        /// <summary>
        /// The third index is the ply, 0..59; values are 0 empty, 1 black, 2 white.
        /// </summary>
        public int[,,] Cells = new int[8, 8, 60];
        /// <summary>
        /// 999 marks no score.
        /// </summary>
        public short[,,] Scores = new short[8, 8, 60];
        /// <summary>
        /// Side to move at each ply; after a pass the same side moves again.
        /// </summary>
        public bool[] BlackToMove = new bool[60];
        public List<List<CandidateMove>> Candidates = new List<List<CandidateMove>>();
    }
}
