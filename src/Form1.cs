/*
 * Lets the user play Othello by clicking on a board, have an external engine analyse the typed
 * move record, and step through the stored positions with a track bar. All of these share the
 * engine's board history, which the paint handler and the track bar index by ply, and the game
 * field, which holds the analysis behind that history. An analysis goes from AnalyzeAsync to
 * LegalMoveHelper, then through ToGame and LoadGame, which rebuilds the history. ShowPly then
 * moves the track bar, refills the candidate list and repaints. Save writes the game as JSON, and
 * Open reloads it through the same LoadGame path.
 */
using edax_analyzer.Engine;
using edax_analyzer.Engine.Data;
using edax_analyzer.UIboardChanger;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace edax_analyzer
{
    public partial class Form1 : Form
    {
        // 1 マスの大きさ (px)
        private const int CellSize = 50;

        /// <summary>
        /// Paint indexes this history with the track bar value, so it must hold at least one board
        /// whenever the panel is drawn.
        /// </summary>
        internal readonly OthelloEngine engine = new();
        /// <summary>
        /// The analysed game; its positions are the first items of the engine's history.
        /// </summary>
        internal Game game;

        public Form1()
        {
            InitializeComponent();
            // Calling the New handler puts the start position into the history before the first
            // paint can index it.
            btnNew_Click(this, EventArgs.Empty);
        }

        // 手番側の合法手
        private static ulong LegalMoves(Board b)
        {
            // GenerateLegalMoves takes the mover's discs first, so the pair is swapped when white
            // is to move.
            return b.BlackToMove ? MoveGenerator.GenerateLegalMoves(b.Black, b.White) : MoveGenerator.GenerateLegalMoves(b.White, b.Black);
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            engine.ClearHistory();
            // A null score grid means Paint draws no numbers for this board.
            engine.AddHistory(Board.CreateInitial(), null);
            // With no game, Save does nothing and the candidate list stays empty.
            game = null;
            txtKifu.Clear();
            lblStatus.Text = "";
            ShowPly(0);
        }

        private async void btnAnalyze_Click(object sender, EventArgs e)
        {
            await AnalyzeAsync();
        }

        internal async Task AnalyzeAsync()
        {
            // The flag is static and shared with LegalMoveHelper. It is reset here so that a
            // Cancel pressed during an earlier run is not still set.
            LegalMoveHelper.AnalyzeCancel = false;
            btnAnalyze.Enabled = false;
            try
            {
                string kifu = txtKifu.Text;
                // Progress captures the synchronization context current at its construction, so
                // each status report is posted back to it.
                var progress = new Progress<string>(s => lblStatus.Text = s);
                var result = await LegalMoveHelper.GetAnalyzeEdaxAsync(kifu, (int)numLevel.Value, txtEdaxPath.Text, progress);
                // ToGame reads the record captured before the await, so the pairs match the ones
                // the engine was given even if the text box changed meanwhile.
                LoadGame(ToGame(kifu, result));
                lblStatus.Text = $"{result.MoveCount} 手を分析しました";
            }
            catch (Exception ex)
            {
                // On any failure, such as a missing engine path, the history and game are left as
                // they were and only the message is shown.
                lblStatus.Text = ex.Message;
            }
            finally
            {
                btnAnalyze.Enabled = true;
            }
        }

        internal void btnCancel_Click(object sender, EventArgs e)
        {
            // This only sets the flag; the analysis ends early, and AnalyzeAsync loads whatever
            // result it returns like a full one.
            LegalMoveHelper.AnalyzeCancel = true;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (game == null) return;
            using var dialog = new SaveFileDialog { Filter = "JSON|*.json" };
            if (dialog.ShowDialog(this) == DialogResult.OK) SaveGame(dialog.FileName);
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            using var dialog = new OpenFileDialog { Filter = "JSON|*.json" };
            if (dialog.ShowDialog(this) == DialogResult.OK) OpenGame(dialog.FileName);
        }

        internal void SaveGame(string path)
        {
            // The whole Game is written with default System.Text.Json options, so only its public
            // properties are stored.
            File.WriteAllText(path, JsonSerializer.Serialize(game));
        }

        internal void OpenGame(string path)
        {
            // Going through LoadGame rebuilds the history and score grids exactly as after an
            // analysis.
            LoadGame(JsonSerializer.Deserialize<Game>(File.ReadAllText(path)));
        }

        /// <summary>
        /// One PositionState per stored board; Candidates[k] and the record's k-th move belong to board k.
        /// </summary>
        private static Game ToGame(string kifu, AnalyzeResult result)
        {
            var game = new Game { Kifu = kifu };
            // The same pairs that LegalMoveHelper reads.
            var played = Enumerable.Range(0, kifu.Length / 2).Select(i => kifu.Substring(i * 2, 2).ToLower())
                .Where(m => m[0] >= 'a' && m[0] <= 'h' && m[1] >= '1' && m[1] <= '8').ToList();
            // Positions run from 0 to MoveCount inclusive, capped at 59. For "f5d6c3zzd3c4" the
            // pairs are f5 d6 c3 d3 c4 (zz is dropped), so k goes from 0 to 5, giving six
            // positions.
            for (int k = 0; k <= Math.Min(result.MoveCount, 59); k++)
            {
                var ps = new PositionState { MoveCount = k, BlackToMove = result.BlackToMove[k] };
                for (int y = 0; y < 8; y++)
                    for (int x = 0; x < 8; x++)
                        ps.Board[y * 8 + x] = (byte)result.Cells[x, y, k];
                // The last position has no played move. played[k] assumes MoveCount counts the
                // same valid pairs.
                if (k < result.MoveCount)
                {
                    // 'a' and '1' map to 0, so "d6" becomes x 3, y 5.
                    ps.PlayedX = (byte)(played[k][0] - 'a');
                    ps.PlayedY = (byte)(played[k][1] - '1');
                }
                // Candidates may hold fewer plies than there are positions; positions beyond it
                // get no moves.
                if (k < result.Candidates.Count)
                {
                    foreach (var c in result.Candidates[k])
                    {
                        ps.Moves.Add(new MoveEval { X = c.X, Y = c.Y, Score = c.Score, PV = c.PV });
                        ps.PVs.Add(c.PV);
                    }
                }
                game.Positions.Add(ps);
            }
            return game;
        }

        /// <summary>
        /// Puts the game's positions into the history, each with its scores (999 where none), and shows the first.
        /// </summary>
        internal void LoadGame(Game g)
        {
            engine.ClearHistory();
            foreach (var ps in g.Positions)
            {
                var cells = new int[8, 8];
                var eval = new int[8, 8];
                for (int y = 0; y < 8; y++)
                {
                    for (int x = 0; x < 8; x++)
                    {
                        // The row-major board is copied back into [x, y] form for CellsToBitboard.
                        cells[x, y] = ps.Board[y * 8 + x];
                        // 999 marks a square without a score; Paint skips it.
                        eval[x, y] = 999;
                    }
                }
                // Each candidate writes its score on its square; a square listed twice keeps the
                // later score.
                foreach (var m in ps.Moves) eval[m.X, m.Y] = m.Score;
                // Cell value 1 is black and 2 is white. A position with no side to move is taken
                // as black to move.
                var board = new Board(BitBoardUtils.CellsToBitboard(cells, 1), BitBoardUtils.CellsToBitboard(cells, 2), ps.BlackToMove ?? true);
                engine.AddHistory(board, eval);
            }
            game = g;
            // The loaded record becomes the text that clicks append to and that the next analysis
            // reads.
            txtKifu.Text = g.Kifu;
            ShowPly(0);
        }

        private void ShowPly(int k)
        {
            // Maximum is set before Value, because TrackBar throws when Value is outside its
            // range.
            trackBarPly.Maximum = engine.BoardHistory.Count - 1;
            trackBarPly.Value = k;
            // The handler is called directly because setting Value to its current number raises no
            // ValueChanged, and the list and board must still refresh.
            trackBarPly_ValueChanged(this, EventArgs.Empty);
        }

        private void trackBarPly_ValueChanged(object sender, EventArgs e)
        {
            // その手目の候補手: 手, 評価値, 読み筋
            listCandidates.Items.Clear();
            // Moves clicked after a load extend the history past game.Positions. For example, a
            // six-move game has 7 positions, so index 7 shows an empty list.
            if (game != null && trackBarPly.Value < game.Positions.Count)
            {
                foreach (var m in game.Positions[trackBarPly.Value].Moves)
                    listCandidates.Items.Add($"{(char)('a' + m.X)}{m.Y + 1}  {m.Score:+0;-0;0}  {string.Join(" ", m.PV)}");
            }
            panelBoard.Invalidate();
        }

        internal void panelBoard_MouseClick(object sender, MouseEventArgs e)
        {
            // 最後の局面を表示しているときだけ打てる
            if (trackBarPly.Value != engine.BoardHistory.Count - 1) return;
            // Integer division maps a pixel to its cell; x 275 gives column 5.
            int x = e.X / CellSize;
            int y = e.Y / CellSize;
            var board = engine.BoardHistory[^1].Board;
            // The bit index is y * 8 + x, so f5 is bit 37.
            ulong move = UiToBoard.ToBit(x, y);
            // 空きマスでも合法手でなければ何もしない
            if ((LegalMoves(board) & move) == 0) return;

            // ApplyMove flips discs and hands the move to the other side.
            var next = MoveApplier.ApplyMove(board, move);
            bool pass = !MoveGenerator.HasAnyLegalMove(next);
            // If the opponent cannot move, the turn goes back to the mover; the pass is not
            // written into the record.
            if (pass) next.BlackToMove = !next.BlackToMove;
            engine.AddHistory(next, null);
            txtKifu.AppendText($"{(char)('a' + x)}{y + 1}");

            lblStatus.Text = "";
            // After the flip-back, the mover also having no move means neither side can play.
            if (pass && !MoveGenerator.HasAnyLegalMove(next))
            {
                // 両者とも打てない: 終局
                var (black, white, result) = engine.JudgeGame();
                lblStatus.Text = $"{result}  黒 {black} - 白 {white}";
            }
            else if (pass)
            {
                // BlackToMove now names the side that moves again, so the other side passed; black
                // to move gives "白はパス".
                lblStatus.Text = (next.BlackToMove ? "白" : "黒") + "はパス";
            }
            // Showing the new last ply keeps further clicks allowed.
            ShowPly(engine.BoardHistory.Count - 1);
        }

        private void panelBoard_Paint(object sender, PaintEventArgs e)
        {
            // Draws the board of the ply chosen on the track bar, with its scores.
            var item = engine.BoardHistory[trackBarPly.Value];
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
                // moves & (~moves + 1) isolates the lowest set bit, and moves &= moves - 1 clears
                // it; 0b1100 yields 0b0100 first.
                BoardToUi.FromBit(moves & (~moves + 1), out int x, out int y);
                // A 10 px dot starting 20 px in is centred in a 50 px cell.
                e.Graphics.FillEllipse(Brushes.YellowGreen, x * CellSize + 20, y * CellSize + 20, 10, 10);
            }
            // 評価値
            for (int y = 0; item.EvalCells != null && y < 8; y++)
            {
                for (int x = 0; x < 8; x++)
                {
                    if (item.EvalCells[x, y] != 999)
                        e.Graphics.DrawString($"{item.EvalCells[x, y]:+0;-0;0}", Font, Brushes.Yellow, x * CellSize + 8, y * CellSize + 4);
                }
            }
        }
    }
}
