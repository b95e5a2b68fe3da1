/*
 * Stores four private integer edges of a rectangle, in declared order.
 */
namespace BrilaLix.Player
{
    public struct RECT
    {
        private int left;
        private int top;
        private int right;
        private int bottom;
    }
}
