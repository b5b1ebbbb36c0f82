/*
 * Holds one square with its engine score and PV moves, as parsed from Edax output.
 */
namespace edax_analyzer.Engine.Data
{
    using System.Collections.Generic;
    public class MoveEval
    {
        public byte X { get; set; }
        public byte Y { get; set; }
        public short Score { get; set; }
        public List<string> PV { get; set; } = new List<string>();
    }
}
