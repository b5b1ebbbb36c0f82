/*
 * Holds one suggested square with its score and PV move strings, copied per ply.
 */
using System.Collections.Generic;

namespace edax_analyzer.Engine.Data
{
    public class CandidateMove
    {
        public byte X { get; set; }
        public byte Y { get; set; }
        public short Score { get; set; }
        public List<string> PV { get; set; } = new();
    }
}
