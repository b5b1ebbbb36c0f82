using edax_analyzer.Engine;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

// The form tests share LegalMoveHelper's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace edax_analyzer.Tests
{
    public class FormTests
    {
        // The engine's stand-in, copied beside the tests.
        internal static readonly string Edax = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "edax.exe");

        public FormTests()
        {
            // No message loop runs here, so awaits must not resume on a Windows Forms context.
            WindowsFormsSynchronizationContext.AutoInstall = false;
        }

        /// <summary>
        /// The search goes through child controls and takes the first match; a wrong name throws.
        /// </summary>
        static Control Find(Form form, string name) => form.Controls.Find(name, true)[0];
        static string Text(Form form, string name) => Find(form, name).Text;

        static Form1 FormWithRecord(string kifu)
        {
            var form = new Form1();
            Find(form, "txtKifu").Text = kifu;
            Find(form, "txtEdaxPath").Text = Edax;
            ((NumericUpDown)Find(form, "numLevel")).Value = 2;
            return form;
        }

        static void Click(Form1 form, int x, int y) =>
            form.panelBoard_MouseClick(null, new MouseEventArgs(MouseButtons.Left, 1, x * 50 + 25, y * 50 + 25, 0));

        [Fact]
        public void WindowStartsWithTheStartPosition()
        {
            using var form = new Form1();
            var board = form.engine.BoardHistory[^1].Board;
            Assert.Equal(2, board.GetCell(3, 3)); // d4 white
            Assert.Equal(1, board.GetCell(4, 3)); // e4 black
            Assert.Equal(1, board.GetCell(3, 4)); // d5 black
            Assert.Equal(2, board.GetCell(4, 4)); // e5 white
            Assert.True(board.BlackToMove);
        }

        [Fact]
        public void ClickPlaysLegalMovesOnly()
        {
            using var form = new Form1();
            Click(form, 5, 4); // f5
            var board = form.engine.BoardHistory[^1].Board;
            Assert.Equal(1, board.GetCell(4, 4)); // e5 flipped
            // After f5, white is to move.
            Assert.False(board.BlackToMove);
            Assert.Equal("f5", Text(form, "txtKifu"));

            Click(form, 0, 0); // a1: empty, not legal
            Click(form, 3, 3); // d4: filled
            // Only the start board and f5 are in the history; the two rejected clicks added
            // nothing.
            Assert.Equal(2, form.engine.BoardHistory.Count);
            Assert.Equal("f5", Text(form, "txtKifu"));
        }

        [Fact]
        public void PassThenGameOverShowsTheResult()
        {
            using var form = new Form1();
            // Black: c1 and a8-e8; white: b1 and f8. After a1, white has no move and passes.
            form.engine.ClearHistory();
            // An empty history is judged as no game with zero discs.
            Assert.Equal((0, 0, "No Game"), form.engine.JudgeGame());
            form.engine.AddHistory(new Board(0x1F00000000000004, 0x2000000000000002, true), null);

            Click(form, 0, 0);
            // White could not answer, so black is to move again.
            Assert.True(form.engine.BoardHistory[^1].Board.BlackToMove);
            Assert.Equal("白はパス", Text(form, "lblStatus"));

            Click(form, 6, 7); // g8 takes white's last disc
            // The status shows the result with black and white disc counts.
            Assert.Equal("Black Win  黒 10 - 白 0", Text(form, "lblStatus"));
        }
    
        [Fact]
        public async Task AnalysisShowsEachPlyWithScoresAndLines()
        {
            string[] moves = { "f5", "d6", "c3", "d3", "c4", "f4" };
            using var form = FormWithRecord(string.Concat(moves));
            await form.AnalyzeAsync();

            Assert.Equal("6 手を分析しました", Text(form, "lblStatus"));
            // Six moves give seven boards, the start position included.
            Assert.Equal(7, form.engine.BoardHistory.Count);
            var board = Board.CreateInitial();
            for (int k = 0; k <= 6; k++)
            {
                var item = form.engine.BoardHistory[k];
                // Each stored board must match a replay of the played moves from the start
                // position.
                Assert.Equal((board.Black, board.White), (item.Board.Black, item.Board.White));
                if (k == 6) break;
                var ps = form.game.Positions[k];
                Assert.Equal(moves[k], $"{(char)('a' + ps.PlayedX)}{ps.PlayedY + 1}");
                Assert.NotEmpty(ps.Moves);
                foreach (var m in ps.Moves.Where(m => m.PV.Count > 0))
                    Assert.Equal($"{(char)('a' + m.X)}{m.Y + 1}", m.PV[0]);
                // The played move has its own score, shown on its square.
                var played = ps.Moves.Single(m => m.X == ps.PlayedX && m.Y == ps.PlayedY);
                Assert.NotEqual(999, played.Score);
                // The played move's score appears in the grid that Paint draws.
                Assert.Equal(played.Score, item.EvalCells[ps.PlayedX, ps.PlayedY]);
                board = MoveApplier.ApplyMove(board, 1UL << (ps.PlayedY * 8 + ps.PlayedX));
            }

            ((TrackBar)Find(form, "trackBarPly")).Value = 1;
            Assert.Equal(form.game.Positions[1].Moves.Count, ((ListBox)Find(form, "listCandidates")).Items.Count);

            // Black has no move before d6: white plays it, then black d7.
            Find(form, "txtKifu").Text = "e6f6g6g7d3h6h8f8d6d7";
            await form.AnalyzeAsync();
            var last = form.engine.BoardHistory[10].Board;
            // Board 8 is the position before d6, with white to move.
            Assert.False(form.engine.BoardHistory[8].Board.BlackToMove);
            // By the end, d7 and d6 (placed by white) are black, and white is to move.
            Assert.Equal((1, 1, false), (last.GetCell(3, 6), last.GetCell(3, 5), last.BlackToMove));

            // A missing engine is reported, not shown as an analysed game.
            Find(form, "txtEdaxPath").Text = Edax + ".missing";
            await form.AnalyzeAsync();
            // The failure message replaces the status, so no analysed-count text appears.
            Assert.DoesNotContain("分析しました", Text(form, "lblStatus"));
        }

        [Fact]
        public async Task CancelKeepsThePliesAnalysedSoFar()
        {
            using var form = FormWithRecord("f5d6c3d3c4f4f6f3e6e7d7c5b6c6b5a6");
            // The analysis is started but not awaited, so the test can watch the status while it
            // runs.
            var analysis = form.AnalyzeAsync();
            var deadline = DateTime.Now.AddSeconds(30);
            // Cancel once the status reports the third ply or a later one.
            while (!(Text(form, "lblStatus") is var s && s.EndsWith("分析中...") && int.Parse(s.Split(' ')[0]) >= 3) && DateTime.Now < deadline)
                await Task.Delay(5);
            form.btnCancel_Click(null, EventArgs.Empty);
            await analysis;

            int plies = form.engine.BoardHistory.Count - 1;
            // The record has 16 moves, so a working cancel stops somewhere from ply 3 to ply 15.
            Assert.InRange(plies, 3, 15);
            Assert.Equal($"{plies} 手を分析しました", Text(form, "lblStatus"));
            // There is one more position than there are moves analysed.
            Assert.Equal(plies + 1, form.game.Positions.Count);
        }
    
        [Fact]
        public async Task SavedGameOpensTheSameInANewWindow()
        {
            using var form = FormWithRecord("f5d6c3d3c4");
            await form.AnalyzeAsync();
            string path = Path.GetTempFileName();
            // The saved file is reopened in a second, separate window.
            form.SaveGame(path);

            using var opened = new Form1();
            opened.OpenGame(path);
            File.Delete(path);
            Assert.Equal("f5d6c3d3c4", Text(opened, "txtKifu"));
            Assert.Equal(form.engine.BoardHistory.Count, opened.engine.BoardHistory.Count);
            for (int k = 0; k < form.engine.BoardHistory.Count; k++)
            {
                var (a, b) = (form.engine.BoardHistory[k], opened.engine.BoardHistory[k]);
                Assert.Equal((a.Board.Black, a.Board.White, a.Board.BlackToMove), (b.Board.Black, b.Board.White, b.Board.BlackToMove));
                // The score grids are compared element by element.
                Assert.Equal(a.EvalCells, b.EvalCells);
                var (pa, pb) = (form.game.Positions[k], opened.game.Positions[k]);
                Assert.Equal((pa.PlayedX, pa.PlayedY), (pb.PlayedX, pb.PlayedY));
                // Candidates are compared in order by their line and score.
                Assert.Equal(pa.Moves.Select(m => string.Join(" ", m.PV) + m.Score), pb.Moves.Select(m => string.Join(" ", m.PV) + m.Score));
                Assert.Equal(pa.PVs, pb.PVs);
            }
        }
    }
}
