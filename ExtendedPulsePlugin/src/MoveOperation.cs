/*
 * Names the drag operation that MoveObjectArgs.MoveObject dispatches on; None applies no change.
 */
using ZedGraph;

namespace ExtendedPulsePlugin
{
    public enum MoveOperation
    {
        Move,
        MoveTop,
        MoveBottom,
        MoveLeft,
        MoveRight,
        None
    }
}
