using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ZedGraph;

namespace ExtendedPulsePlugin
{
    public static class PulseUtil
    {

        /// <summary>
        /// IF there is an item in CurveList whose label is the same as the given parameter than this method
        /// 
        /// returns true, otherwise it returs false 
        /// </summary>
        /// <param name="curveList"></param>
        /// <param name="label"></param>
        /// <returns></returns>
        public static bool ContainsLabel(IEnumerable<CurveItem> curveList, string label)
        {
            return curveList.Any(item => item.Label.Text == label);
        }

        /// <summary>
        /// Returns true if the given point is inside the given box, false otherwise
        /// </summary>
        /// <param name="boxObj">Box which may or may not contain the given point</param>
        /// <param name="point">Point which may or may not be inside the given box</param>
        /// <returns></returns>
        public static bool IsPointInBox(BoxObj boxObj, PointF point)
        {
            return IsPointInBox(boxObj, point.X, point.Y);
        }

        /// <summary>
        /// Returns true if the given point is inside the given box, false otherwise
        /// </summary>
        /// <param name="boxObj">Box which may or may not contain the given point</param>
        /// <param name="point">Point which may or may not be inside the given box</param>
        /// <returns></returns>
        public static bool IsPointInBox(BoxObj boxObj, Point point)
        {
            return IsPointInBox(boxObj, point.X, point.Y);
        }

        /// <summary>
        /// Returns true if the given point is inside the given box, false otherwise
        /// </summary>
        /// <param name="boxObj">Box which may or may not contain the given point</param>
        /// <param name="x">x-axis of the point which may or may not be inside the given box</param>
        /// <param name="y">y-axis of the point which may or may not be inside the given box</param>
        /// <returns></returns>
        public static bool IsPointInBox(BoxObj boxObj, double x, double y)
        {
            // Y grows upward here: TopLeft.Y is the top edge and the bottom edge is TopLeft.Y
            // minus Height. Edges count as inside.
            return boxObj.Location.TopLeft.X <= x && boxObj.Location.BottomRight.X >= x
                   && boxObj.Location.TopLeft.Y >= y
                   && boxObj.Location.TopLeft.Y - boxObj.Location.Height <= y;
        }

        /// <summary>
        /// Checks the given x and y whether they are in the specified side of the given box
        /// </summary>
        /// <param name="boxObj">Box which may or may not contain the given point</param>
        /// <param name="side">Side of the box to check</param>
        /// <param name="x">x-axis of the point which may or may not be inside the given box</param>
        /// <param name="y">y-axis of the point which may or may not be inside the given box</param>
        /// <param name="percentage"></param>
        /// <returns></returns>
        public static bool IsPointOnOutside(BoxObj boxObj, Side side, double x, double y, double percentage)
        {
            float boxStartX = boxObj.Location.TopLeft.X;
            double boxWidth = boxObj.Location.Width;
            double boxHeight = boxObj.Location.Height;
            float boxEndX = boxObj.Location.BottomRight.X;
            float boxStartY = boxObj.Location.TopLeft.Y;
            // The bottom edge lies below the top by the height, matching IsPointInBox.
            double boxEndY = boxStartY - boxObj.Location.Height;

            switch (side)
            {
                case Side.Left:
                    return boxStartX <= x && boxStartX + percentage * boxWidth >= x
                           && boxStartY >= y && boxEndY <= y;
                case Side.Top:
                    return boxStartX <= x && boxEndX >= x
                           && boxStartY >= y && boxStartY - percentage * boxHeight <= y;
                case Side.Right:
                    return boxEndX - percentage * boxWidth <= x && boxEndX >= x
                           && boxStartY >= y && boxEndY <= y;
                case Side.Bottom:
                    return boxStartX <= x && boxEndX >= x
                           && boxEndY + percentage * boxHeight >= y && boxEndY <= y;
                // Any side outside the four named values never matches.
                default:
                    return false;
            }
        }
    }
}
