/*
 * Pairs a game record string with the list of position states kept for it.
 */
using System.Collections.Generic;
using System.Text.Json;

namespace edax_analyzer.Engine.Data
{
    public class Game
    {
        public string Kifu { get; set; }
        public List<PositionState> Positions { get; set; } = new List<PositionState>();
    }
}
