using edax_analyzer.Engine;
using System.Windows.Forms;
using Xunit;

// The form tests share LegalMoveHelper's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace edax_analyzer.Tests
{
    public class FormTests
    {
        static string Text(Form form, string name) => form.Controls.Find(name, true)[0].Text;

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
            Assert.False(board.BlackToMove);
            Assert.Equal("f5", Text(form, "txtKifu"));

            Click(form, 0, 0); // a1: empty, not legal
            Click(form, 3, 3); // d4: filled
            Assert.Equal(2, form.engine.BoardHistory.Count);
            Assert.Equal("f5", Text(form, "txtKifu"));
        }

        [Fact]
        public void PassThenGameOverShowsTheResult()
        {
            using var form = new Form1();
            // Black: c1 and a8-e8; white: b1 and f8. After a1, white has no move and passes.
            form.engine.ClearHistory();
            Assert.Equal((0, 0, "No Game"), form.engine.JudgeGame());
            form.engine.AddHistory(new Board(0x1F00000000000004, 0x2000000000000002, true), null);

            Click(form, 0, 0);
            Assert.True(form.engine.BoardHistory[^1].Board.BlackToMove);
            Assert.Equal("白はパス", Text(form, "lblStatus"));

            Click(form, 6, 7); // g8 takes white's last disc
            Assert.Equal("Black Win  黒 10 - 白 0", Text(form, "lblStatus"));
        }
    }
}
