using edax_analyzer.Engine;
using Xunit;

// The form tests share LegalMoveHelper's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace edax_analyzer.Tests
{
    public class FormTests
    {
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
    }
}
