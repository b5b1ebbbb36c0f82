/*
 * Describes one position as a 64-byte board with its evaluated moves, played square, move count
 * and PV lists.
 */
using System.Collections.Generic;

namespace edax_analyzer.Engine.Data
{
    public class PositionState
    {
        public byte[] Board { get; set; } = new byte[64];
        public List<MoveEval> Moves { get; set; } = new List<MoveEval>();
        public int MoveCount {  get; set; }
        public byte PlayedX { get; set; }
        public byte PlayedY { get; set; }
        /// <summary>
        /// Nullable, so the side to move can be left unset.
        /// </summary>
        public bool? BlackToMove { get; set; }

        public List<List<string>> PVs { get; set; } = new List<List<string>>();

    }
}
