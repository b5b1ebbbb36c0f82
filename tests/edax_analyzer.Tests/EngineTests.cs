/*
 * Unit tests for the engine helpers. They check that BoardKey survives a round trip through its
 * text form, that coordinates convert between (x, y) and bit indexes, and that the legal-move
 * generator matches a brute-force flip check over seeded random games. They also feed the engine
 * reader a record with an invalid pair and a move outside the engine's hints.
 */
using edax_analyzer.Engine;
using edax_analyzer.UIboardChanger;
using System;
using System.Threading.Tasks;
using System.Linq;
using Xunit;

namespace edax_analyzer.Tests
{
    public class EngineTests
    {
        [Fact]
        public void BoardKeyAndCoordinateConversions()
        {
            var key = new BoardKey(0x0000000810000000, 0x0000001008000000, false);
            // The key is parsed back from its own text, and both bitboards and the side to move
            // must survive.
            var back = BoardKey.Parse(key.ToString());
            Assert.Equal(key.Black, back.Black);
            Assert.Equal(key.White, back.White);
            Assert.False(back.BlackToMove);
            // Malformed text must raise FormatException rather than give a partial key.
            Assert.Throws<FormatException>(() => BoardKey.Parse("B:0"));

            // f5 = (5, 4) = bit 37
            Assert.Equal(37, UiToBoard.ToBitIndex(5, 4));
            Assert.Equal(1UL << 37, UiToBoard.ToBit(5, 4));
            Assert.True(BoardToUi.FromBit(1UL << 37, out int x, out int y));
            Assert.Equal((5, 4), (x, y));
            // A value with two bits set (bits 0 and 1) is no single square, so FromBit returns
            // false with (-1, -1).
            Assert.False(BoardToUi.FromBit(3UL, out x, out y));
            Assert.Equal((-1, -1), (x, y));
            Assert.Equal(1UL << 37, BitBoardUtils.SquareToBitXY(5, 4));
            // SquareToBit takes row first, so (4, 5) names the same square as SquareToBitXY(5, 4).
            Assert.Equal(1UL << 37, BitBoardUtils.SquareToBit(4, 5));
            BitBoardUtils.BitToXY(37, out x, out y);
            Assert.Equal((5, 4), (x, y));
            Assert.Equal(Board.CreateInitial().Black, BitBoardUtils.CellsToBitboard(Board.CreateInitial().ToCells(), 1));
            Assert.True(BitBoardUtils.IsCorner(7, 0));
            Assert.False(BitBoardUtils.IsCorner(7, 1));
        }

        [Fact]
        public void GeneratorAgreesWithFlipCalculatorInRandomGames()
        {
            // A fixed seed makes all 20 games repeat on every run.
            var rnd = new Random(1);
            for (int game = 0; game < 20; game++)
            {
                var b = Board.CreateInitial();
                while (true)
                {
                    ulong me = b.BlackToMove ? b.Black : b.White;
                    ulong opp = b.BlackToMove ? b.White : b.Black;
                    var legal = new System.Collections.Generic.List<ulong>();
                    // A square is legal when it is empty and placing a disc there flips at least
                    // one disc.
                    for (int i = 0; i < 64; i++)
                        if (((me | opp) & 1UL << i) == 0 && FlipCalculator.ComputeFlips(me, opp, 1UL << i) != 0)
                            legal.Add(1UL << i);
                    Assert.Equal(legal.Aggregate(0UL, (a, m) => a | m), MoveGenerator.GenerateLegalMoves(me, opp));
                    if (legal.Count > 0)
                    {
                        b = MoveApplier.ApplyMove(b, legal[rnd.Next(legal.Count)]);
                        continue;
                    }
                    // With no legal move the side passes; if the other side cannot move either,
                    // the game is over.
                    b.BlackToMove = !b.BlackToMove;
                    if (!MoveGenerator.HasAnyLegalMove(b)) break;
                }
            }
        }
    
        [Fact]
        public async Task ReaderSkipsInvalidPairsAndScoresAMoveOutsideTheHints()
        {
            // The flag is static, so a cancel left by another test would otherwise stop this
            // analysis.
            LegalMoveHelper.AnalyzeCancel = false;
            // "zz" is skipped; c4 at ply 4 is not among the stand-in's five hints.
            var result = await LegalMoveHelper.GetAnalyzeEdaxAsync("f5d6c3zzd3c4", 4, FormTests.Edax);
            // Five valid pairs remain after zz is skipped.
            Assert.Equal(5, result.MoveCount);
            // Cells is [x, y, ply]; after the third move (position 3), c3 holds a black disc.
            Assert.Equal(1, result.Cells[2, 2, 3]); // c3 black
            var c4 = result.Candidates[4].Single(c => c.X == 2 && c.Y == 3);
            // A move scored outside the hints has no line.
            Assert.Empty(c4.PV);
            Assert.NotEqual(999, c4.Score);
            // The same score must appear in the per-square grid for that ply.
            Assert.Equal(c4.Score, result.Scores[2, 3, 4]);
        }
    }
}
