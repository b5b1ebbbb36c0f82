using edax_analyzer.Engine;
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
            engine.AddHistory(Board.CreateInitial(), null);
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
        }
    }
}
