/*
 * Board width in squares, used to split bit indexes into coordinates.
 */
namespace edax_analyzer.UIboardChanger
{
    public static class UiBoardGrid
    {
        public const int Size = 8;
    }
}
