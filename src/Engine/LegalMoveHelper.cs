/*
 * Analyzes a game record move by move: it replays the moves on an 8x8 grid of 0/1/2 values, and
 * before each move starts a fresh Edax process, replays the history there and parses the hint
 * table; when the played move is missing from it, it plays that move and reads its analyze score.
 * Each ply's grid, side to move, scores and candidates share one index in AnalyzeResult. The
 * static fields publish the running process and its input, and the cancel flag is polled between
 * moves and output lines.
 */
using edax_analyzer.Engine.Data;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace edax_analyzer.Engine
{
    public static class LegalMoveHelper
    {
        /// <summary>
        /// Set only while EvaluatePosition has a process open and cleared in its finally block.
        /// </summary>
        public static Process CurrentEdax;
        public static StreamWriter CurrentInput;
        /// <summary>
        /// Nothing here resets it, so once set every later analysis stops at its first check.
        /// </summary>
        public static bool AnalyzeCancel = false;
        /// <summary>
        /// 棋譜の各局面を Edax で解析し、
        /// 候補手＋評価値と各手目の盤面を AnalyzeResult で返す
        /// </summary>
        public static async Task<AnalyzeResult> GetAnalyzeEdaxAsync(string kifu, int edaxLevel, string edaxExePath, IProgress<string> progress = null)
        {
            return await Task.Run(() =>
            {
                var result = new AnalyzeResult();
                // Every square of every ply starts at 999, so squares with no reported score keep
                // that value.
                for (int y = 0; y < 8; y++)
                    for (int x = 0; x < 8; x++)
                        for (int ms = 0; ms < 60; ms++)
                            result.Scores[x, y, ms] = 999;
                // 初期局面
                int[,] board = new int[8, 8];
                // Cells are indexed [x, y]; these match Board.CreateInitial, bits 28 and 35 black,
                // 27 and 36 white.
                board[4, 3] = 1; board[3, 4] = 1;
                board[3, 3] = 2; board[4, 4] = 2;

                // 1 is black and 2 is white, the same codes CellsToBitboard and ApplyMove use.
                int turn = 1; // 黒先手

                int ply = 0;
                // 1. 初期局面をまず保存（0手目）
                CopyBoard(board, result.Cells, ply);
                result.BlackToMove[ply] = true;

                // 2. 棋譜から手のリストを作る（"a1" の形に変換）
                List<string> moves = new List<string>();
                // Pairs are taken at even offsets and only letter a-h plus digit 1-8 is kept;
                // 'F5d6' gives f5 and d6, while 'f5 d6' pairs as f5 and ' d', keeping only f5.
                for (int i = 0; i + 1 < kifu.Length; i += 2)
                {
                    if (AnalyzeCancel) break;

                    string mv = kifu.Substring(i, 2).ToLower();
                    // 有効な手かどうか検証
                    if (mv[0] >= 'a' && mv[0] <= 'h' &&
                        mv[1] >= '1' && mv[1] <= '8')
                    {
                        moves.Add(mv);
                    }
                }

                // ★手順を1手ずつ進めながら評価を result に保存していく

                var fullHistory = new List<string>();
                for (int i = 0; i < moves.Count; i++)
                {
                    if (AnalyzeCancel) break;

                    string mv = moves[i];
                    int bx = mv[0] - 'a';   // X
                    int by = mv[1] - '1';  // Y

                    // ★評価対象局面（現在の手順＋候補手）
                    progress?.Report($"{ply} 手目を分析中...");
                    // Evaluates the position before move i; mv is passed so its score can be
                    // fetched when Edax does not list it.
                    var evalMoves = EvaluatePosition(fullHistory, turn, board, mv, edaxLevel, edaxExePath);
                    // One list per evaluated ply, so Candidates[k] matches Scores[.., .., k].
                    result.Candidates.Add(evalMoves.Select(e => new CandidateMove
                    {
                        X = e.X,
                        Y = e.Y,
                        Score = e.Score,
                        PV = e.PV
                    }).ToList());
                    foreach (var it in evalMoves)
                    {
                        // If a square appears more than once, the later entry wins.
                        result.Scores[it.X, it.Y, ply] = it.Score;
                    }
                    // =========================
                    // ★手を適用（Edax の反転ルール）
                    // =========================
                    ApplyMove(board, bx, by, turn);
                    fullHistory.Add(mv);

                    // After switching sides, a side with no legal move on the new board is skipped
                    // by switching back.
                    turn = (turn == 1 ? 2 : 1);
                    // 打てなければパス: the same side moves again.
                    if (!MoveGenerator.HasAnyLegalMove(new Board(BitBoardUtils.CellsToBitboard(board, 1), BitBoardUtils.CellsToBitboard(board, 2), turn == 1)))
                        turn = (turn == 1 ? 2 : 1);
                    ply++;
                    // The arrays hold 60 slots, so after the 60th move the loop ends before
                    // storing the board that follows it.
                    if (ply >= 60) break;

                    // Slot ply now holds the board after move ply, which is the position before
                    // move ply+1.
                    CopyBoard(board, result.Cells, ply);
                    result.BlackToMove[ply] = turn == 1;
                }

                // Equals Candidates.Count, since each iteration that adds a list also increments
                // ply before any later break.
                result.MoveCount = ply;
                return result;
            });
        }
        static void CopyBoard(int[,] src, int[,,] dst, int idx)
        {
            for (int x = 0; x < 8; x++)
                for (int y = 0; y < 8; y++)
                    dst[x, y, idx] = src[x, y];
        }
        // =========================
        // ★手を適用（Edax の反転ルール）
        // =========================
        public static void ApplyMove(int[,] cells, int x, int y, int turn)
        {
            // Converts the grid to bitboards, computes flips, and when something flips rewrites
            // every cell from the updated bitboards.
            ulong B = BitBoardUtils.CellsToBitboard(cells, 1);
            ulong W = BitBoardUtils.CellsToBitboard(cells, 2);

            ulong moveBit = BitBoardUtils.XYToBit(x, y);

            ulong me = (turn == 1 ? B : W);
            ulong op = (turn == 1 ? W : B);

            // ★flip 計算（FlipCalculator を使う）
            ulong flips = FlipCalculator.ComputeFlips(me, op, moveBit);

            //不正な手であった場合はやめる。
            if (flips == 0UL)
            {
                // With no flips the grid is left untouched, so the stone is not placed.
                return;
            }
            // ==== Edax の play() と同じ反転処理 ====
            if (turn == 1)
            {
                B |= (moveBit | flips);
                W &= ~flips;
            }
            else
            {
                W |= (moveBit | flips);
                B &= ~flips;
            }

            // ★盤面へ反映
            for (int yy = 0; yy < 8; yy++)
            {
                for (int xx = 0; xx < 8; xx++)
                {
                    ulong bit = BitBoardUtils.XYToBit(xx, yy);

                    if ((B & bit) != 0) cells[xx, yy] = 1;
                    else if ((W & bit) != 0) cells[xx, yy] = 2;
                    else cells[xx, yy] = 0;
                }
            }
        }
        
        /// <summary>
        /// Each call runs its own Edax process, writing commands to standard input and parsing
        /// standard output line by line; the list holds the hint rows plus, when needed, one entry
        /// for the played move.
        /// </summary>
        static List<MoveEval> EvaluatePosition(List<string> history, int turn, int[,] cells, string actualMove, int edaxLevel, string edaxExePath)
        {

            var evalMoves = new List<MoveEval>();

            var psi = new ProcessStartInfo
            {
                FileName = edaxExePath,
                WorkingDirectory = Path.GetDirectoryName(edaxExePath),
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                CreateNoWindow = true
            };

            try
            {
                using var p = new Process { StartInfo = psi };
                // Published before Start so other code can reach the process while it runs.
                CurrentEdax = p;           // ★フィールドに登録
                p.Start();
                var input = p.StandardInput;
                var output = p.StandardOutput;

                CurrentInput = input;
                // 🔥 初期化
                input.WriteLine("mode 3");
                input.WriteLine($"level {edaxLevel}");
                input.WriteLine("new");
                // 🔁 手順を再生
                foreach (var mv in history)
                {
                    input.WriteLine("play " + mv);
                }

                input.Flush();


                // =========================
                // ★① hint 5 で全候補手
                // =========================
                input.WriteLine("hint 5");
                // Flushing before the first ReadLine makes the buffered commands reach Edax, so
                // the read does not wait on output that was never requested.
                input.Flush();


                string line;
                // Rows count only after a line containing depth|score, so replay output is
                // ignored.
                bool headerSeen = false;
                while ((line = output.ReadLine()) != null)
                {
                    // ★キャンセル要求が来ているかどうかの確認
                    if (AnalyzeCancel)
                    {
                        try
                        {
                            // Edax に中断要求を送る
                            input.WriteLine("stop");
                            input.Flush();
                        }
                        catch { /* 既に終了済みなど */ }


                        return evalMoves;
                    }

                    if (line.Contains("depth|score"))
                    {
                        headerSeen = true;
                        continue;
                    }

                    // Separator rows starting with ------+ are skipped, and the first blank line
                    // after the header ends the table.
                    if (headerSeen && !line.StartsWith("------+"))
                    {
                        if (string.IsNullOrWhiteSpace(line)) break;

                        var tokens = Regex.Split(line.Trim(), @"\s+");

                        // 座標トークン(a1〜h8)を探す
                        string move = "";
                        int moveIdx = -1;

                        // The first token shaped like a square, in either case, is the candidate;
                        // rows without one are skipped.
                        for (int i = 0; i < tokens.Length; i++)
                        {
                            if (Regex.IsMatch(tokens[i], @"^[A-H][1-8]$", RegexOptions.IgnoreCase))
                            {
                                move = tokens[i].ToLower();
                                moveIdx = i;
                                break;
                            }
                        }

                        if (moveIdx >= 0)
                        {
                            // The second token is the score; non-numeric text throws, and the
                            // exception ends the analysis.
                            int score = int.Parse(tokens[1]); // score部分を取得
                            // The PV runs from the candidate to the row's end, so for tokens 18 +2
                            // x d3 c5 the score is 2 and the PV is d3 c5.
                            var pv = tokens.Skip(moveIdx).Select(s => s.ToLower()).ToList();

                            int mx = move[0] - 'a';
                            int my = move[1] - '1';

                            evalMoves.Add(new MoveEval { X = (byte)mx, Y = (byte)my, Score = (short)score, PV = pv });
                        }
                    }
                }

                // =========================
                // ★② play 実際の一手 → analyze を取得
                // =========================
                if (!string.IsNullOrWhiteSpace(actualMove) &&
                    !evalMoves.Any(r => $"{(char)('a' + r.X)}{(char)('1' + r.Y)}" == actualMove))
                {
                    // Candidate squares are rebuilt as a1-style text to check whether the played
                    // move was already listed.
                    input.WriteLine("play " + actualMove);
                    input.WriteLine("analyze");
                    input.Flush();

                    // Stays 999 when no score line appears before the board display or the end of
                    // output.
                    int playedScore = 999;
                    bool afterHeader = false;

                    while ((line = output.ReadLine()) != null)
                    {
                        // ★キャンセル要求が来ているかどうかの確認
                        if (AnalyzeCancel)
                        {
                            try
                            {
                                // Edax に中断要求を送る
                                input.WriteLine("stop");
                                input.Flush();
                            }
                            catch { /* 既に終了済みなど */ }


                            return evalMoves;
                        }

                        // ★前回の hint とは別の「analyze の 2 行目」を見つける
                        if (line.Contains("ply") && line.Contains("score"))
                        {
                            // Score rows are looked for only after a line containing both ply and
                            // score.
                            afterHeader = true;
                            continue;
                        }

                        if (afterHeader)
                        {
                            // The first square followed by a signed integer gives the score, so
                            // 'd3 -4' yields -4.
                            var m = Regex.Match(line, @"([a-h][1-8])\s+([+-]?\d+)", RegexOptions.IgnoreCase);
                            if (m.Success)
                            {
                                playedScore = int.Parse(m.Groups[2].Value);
                                break; // ★欲しかった値が取れた
                            }

                            // 終了の目印（盤面表示）
                            if (line.StartsWith("Black |") || line.StartsWith("White |"))
                            {
                                break;
                            }
                        }
                    }


                    // ★実際の一手を 1つの評価として追加（ここは 1 手だけなのでOK）
                    int x = actualMove[0] - 'a';
                    int y = actualMove[1] - '1';

                    evalMoves.Add(new MoveEval
                    {
                        X = (byte)x,
                        Y = (byte)y,
                        Score = (short)playedScore
                    });
                }


                // quit plus WaitForExit ends this Edax process before the next call starts one.
                input.WriteLine("quit");
                input.Flush();
                p.WaitForExit();

            }
            finally
            {
                // Runs even when starting or parsing throws, so the fields do not outlive the
                // call.
                CurrentEdax = null;
                CurrentInput = null;
            }

            return evalMoves;
        }

    }
}
