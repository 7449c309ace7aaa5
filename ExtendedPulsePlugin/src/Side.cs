/*
 * Names a box edge that PulseUtil.IsPointOnOutside tests a point against.
 */
using ZedGraph;

namespace ExtendedPulsePlugin
{
    public enum Side
    {
        Left,
        Top,
        Right,
        Bottom
    }
}
