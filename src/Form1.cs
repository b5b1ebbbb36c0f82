using edax_analyzer.Engine;
using edax_analyzer.UIboardChanger;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace edax_analyzer
{
    public partial class Form1 : Form
    {
        // 1 マスの大きさ (px)
        private const int CellSize = 50;

        internal readonly OthelloEngine engine = new();

        public Form1()
        {
            InitializeComponent();
            btnNew_Click(this, EventArgs.Empty);
        }

        // 手番側の合法手
        private static ulong LegalMoves(Board b)
        {
            return b.BlackToMove ? MoveGenerator.GenerateLegalMoves(b.Black, b.White) : MoveGenerator.GenerateLegalMoves(b.White, b.Black);
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            engine.ClearHistory();
            engine.AddHistory(Board.CreateInitial(), null);
            txtKifu.Clear();
            lblStatus.Text = "";
            panelBoard.Invalidate();
        }

        internal void panelBoard_MouseClick(object sender, MouseEventArgs e)
        {
            int x = e.X / CellSize;
            int y = e.Y / CellSize;
            var board = engine.BoardHistory[^1].Board;
            ulong move = UiToBoard.ToBit(x, y);
            // 空きマスでも合法手でなければ何もしない
            if ((LegalMoves(board) & move) == 0) return;

            var next = MoveApplier.ApplyMove(board, move);
            bool pass = !MoveGenerator.HasAnyLegalMove(next);
            if (pass) next.BlackToMove = !next.BlackToMove;
            engine.AddHistory(next, null);
            txtKifu.AppendText($"{(char)('a' + x)}{y + 1}");

            lblStatus.Text = "";
            if (pass && !MoveGenerator.HasAnyLegalMove(next))
            {
                // 両者とも打てない: 終局
                var (black, white, result) = engine.JudgeGame();
                lblStatus.Text = $"{result}  黒 {black} - 白 {white}";
            }
            else if (pass)
            {
                lblStatus.Text = (next.BlackToMove ? "白" : "黒") + "はパス";
            }
            panelBoard.Invalidate();
        }

        private void panelBoard_Paint(object sender, PaintEventArgs e)
        {
            // Draws the last board of the history.
            var item = engine.BoardHistory[^1];
            for (int y = 0; y < 8; y++)
            {
                for (int x = 0; x < 8; x++)
                {
                    var r = new Rectangle(x * CellSize, y * CellSize, CellSize, CellSize);
                    e.Graphics.DrawRectangle(Pens.Black, r);
                    int cell = item.Board.GetCell(x, y);
                    if (cell != 0)
                        e.Graphics.FillEllipse(cell == 1 ? Brushes.Black : Brushes.White, r.X + 4, r.Y + 4, CellSize - 8, CellSize - 8);
                }
            }
            // 合法手の印
            for (ulong moves = LegalMoves(item.Board); moves != 0; moves &= moves - 1)
            {
                BoardToUi.FromBit(moves & (~moves + 1), out int x, out int y);
                e.Graphics.FillEllipse(Brushes.YellowGreen, x * CellSize + 20, y * CellSize + 20, 10, 10);
            }
        }
    }
}
