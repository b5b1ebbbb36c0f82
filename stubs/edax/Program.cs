// Stand-in for the Edax engine, which can't be had here. It answers the commands that
// LegalMoveHelper.EvaluatePosition sends (mode, level, new, play, hint, analyze, stop, quit) on one
// board, scoring moves by disc difference after a plain negamax, at most 4 plies deep.
using edax_analyzer.Engine;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Numerics;

static class Program
{
    static Board board = Board.CreateInitial();
    static int depth = 4;
    static int ply;
    static string lastMove;
    static long nodes;

    static void Main()
    {
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // mode and stop fall through and do nothing here; in Edax, mode sets which sides the
            // engine plays.
            switch (words.FirstOrDefault())
            {
                case "quit": return;
                // Any level above 4 is cut to a 4-ply search, unlike Edax, which searches deeper
                // at higher levels.
                case "level": depth = Math.Min(int.Parse(words[1]), 4); break;
                case "new": board = Board.CreateInitial(); ply = 0; break;
                case "play": Play(words[1].ToLower()); break;
                case "hint": Hint(int.Parse(words[1])); break;
                case "analyze": Analyze(); break;
            }
        }
    }

    static ulong Legal(Board b) =>
        b.BlackToMove ? MoveGenerator.GenerateLegalMoves(b.Black, b.White) : MoveGenerator.GenerateLegalMoves(b.White, b.Black);

    static string Name(ulong bit)
    {
        int i = BitOperations.TrailingZeroCount(bit);
        return $"{(char)('a' + i % 8)}{i / 8 + 1}";
    }

    static void Play(string move)
    {
        // 打てなければ先にパス
        if (Legal(board) == 0) board.BlackToMove = !board.BlackToMove;
        board = MoveApplier.ApplyMove(board, 1UL << ((move[1] - '1') * 8 + move[0] - 'a'));
        lastMove = move;
        ply++;
    }

    // Score for the side to move: own discs minus the opponent's after the best line, which is
    // appended to pv.
    static int Search(Board b, int d, List<string> pv)
    {
        nodes++;
        ulong moves = Legal(b);
        if (moves == 0)
        {
            var passed = new Board(b.Black, b.White, !b.BlackToMove);
            if (d <= 0 || Legal(passed) == 0) return Diff(b);
            pv.Add("ps");
            return -Search(passed, d, pv);
        }
        if (d <= 0) return Diff(b);
        int best = int.MinValue;
        List<string> bestLine = null;
        for (; moves != 0; moves &= moves - 1)
        {
            ulong bit = moves & (~moves + 1);
            var line = new List<string> { Name(bit) };
            int score = -Search(MoveApplier.ApplyMove(b, bit), d - 1, line);
            if (score > best)
            {
                best = score;
                bestLine = line;
            }
        }
        pv.AddRange(bestLine);
        return best;
    }

    static int Diff(Board b) =>
        (BitOperations.PopCount(b.Black) - BitOperations.PopCount(b.White)) * (b.BlackToMove ? 1 : -1);

    static void Hint(int n)
    {
        var rows = new List<(int score, string text)>();
        for (ulong moves = Legal(board); moves != 0; moves &= moves - 1)
        {
            ulong bit = moves & (~moves + 1);
            var pv = new List<string> { Name(bit) };
            var sw = Stopwatch.StartNew();
            nodes = 0;
            int score = -Search(MoveApplier.ApplyMove(board, bit), depth - 1, pv);
            rows.Add((score, $"{depth,5} {score,+5:+0;-0;+0} {sw.Elapsed:m\\:ss\\.fff} {nodes,12} {string.Join(" ", pv)}"));
        }
        Console.WriteLine(" depth|score|       time|   nodes (N)| principal variation");
        Console.WriteLine("------+-----+-----------+------------+--------------------");
        foreach (var row in rows.OrderByDescending(r => r.score).Take(n)) Console.WriteLine(row.text);
        Console.WriteLine();
    }

    static void Analyze()
    {
        // The side that played lastMove is the one not to move now.
        int score = -Search(board, depth - 1, new List<string>());
        Console.WriteLine("  ply| move| score");
        Console.WriteLine($"{ply,5} {lastMove,4} {score:+0;-0;+0}");
    }
}
