/*
 * Turns the offsets of one drag on a chart box, whose Tag holds a Pulse, into changes to that box
 * and Pulse. The constructor snapshots the box's position and width and the pulse's height and
 * Second. MoveObject then dispatches on Operation to a helper that recomputes from that snapshot,
 * so each call takes the whole offset since the drag began, not an increment. Offsets are
 * subtracted from X, so a positive deltaX moves left, and pulse values are rounded to three
 * decimals.
 */
using System;
using ZedGraph;
using System.Drawing;

namespace ExtendedPulsePlugin
{
    public class MoveObjectArgs : EventArgs
    {
        public MoveObjectArgs()
        {
        }

        /// <summary>
        /// boxObj must be non-null and its Tag a Pulse; otherwise reading Location or
        /// OriginalPulse.Height below throws NullReferenceException.
        /// </summary>
        public MoveObjectArgs(BoxObj boxObj, MoveOperation operation)
        {
            ObjectToMove = boxObj;
            Operation = operation;
            OriginalPosition = new PointF((float)ObjectToMove.Location.X, (float)ObjectToMove.Location.Y);
            // The height comes from the Pulse, while the width comes from the box.
            OriginalDimension = new SizeF((float)ObjectToMove.Location.Width, (float)OriginalPulse.Height);
            OriginalSecond = OriginalPulse.Second;
        }

        /// <summary> Pulse object is moving </summary>
        public BoxObj ObjectToMove { get; set; }
        
        /// <summary> ObjectToMove original dimension(placement of topLeft,Height and Width is inside it)</summary>
        public SizeF OriginalDimension { get; set; }
        
        /// <summary> ObjectToMove original position</summary>
        public PointF OriginalPosition { get; set; }

        /// <summary> Pulse object which will be changed according to given arguments inside </summary>
        public Pulse OriginalPulse
        {
            get
            {
                if (ObjectToMove == null)
                    return null;
                return ObjectToMove.Tag as Pulse;
            }
            set
            {
                if (ObjectToMove == null) return;
                ObjectToMove.Tag = value;
            }
        }

        /// <summary> 1.points </summary>
        public PointF StartPoint { get; set; }

        /// <summary> Type of move operation
        /// 
        /// Operations are Move,MoveTop,MoveBottom,MoveLeft,MoveRight,None </summary>
        public MoveOperation Operation { get; set; }

        public double OriginalSecond { get; set; }

        /// <summary> Moves View Pulse object(ObjectToMove) using it's own parameters. Also, it changes given Pulse object
        /// 
        /// depending on MoveArguments.MoveOperation(Move,MoveTop,MoveBottom,MoveLeft,MoveRight)
        /// </summary>
        public bool MoveObject(double deltaX, double deltaY, bool moveSlow, bool moveFast)
        {
            // This is true only when a helper actually ran; a failed guard or None leaves the box
            // and pulse untouched and returns false.
            bool calledMoveObject = false;
            switch (Operation)
            {                
                case MoveOperation.Move:
                    // Keeps the new left edge at or right of zero: X 2 with deltaX 3 would give -1
                    // and is rejected.
                    if (OriginalPosition.X - deltaX >= 0)
                    {
                        MoveBy(deltaX, deltaY, moveSlow, moveFast);
                        calledMoveObject = true;
                    }
                    break;
                case MoveOperation.MoveTop:
                    MoveTopBy(deltaY);
                    calledMoveObject = true;
                    break;
                case MoveOperation.MoveBottom:
                    MoveBottomBy(deltaY);
                    calledMoveObject = true;
                    break;
                case MoveOperation.MoveLeft:
                    if (CanMoveLeft(deltaX))
                    {
                        MoveLeftBy(deltaX);
                        calledMoveObject = true;
                    }
                    break;
                case MoveOperation.MoveRight:
                    if (CanMoveRight(deltaX))
                    {
                        MoveRightBy(deltaX);
                        calledMoveObject = true;
                    }
                    break;
                case MoveOperation.None:
                    //No move operation
                    break;
            }
            return calledMoveObject;
        }

        public void MoveRightBy(double deltaX)
        {
            // The left edge stays fixed and the width shrinks by deltaX, so EndTime becomes
            // original X plus the new width; width 2 with deltaX 0.5 gives width 1.5.
            ObjectToMove.Location.Width = OriginalDimension.Width - deltaX;
            OriginalPulse.EndTime = Math.Round(OriginalPosition.X + ObjectToMove.Location.Width, 3);
        }

        public void MoveBy(double deltaX, double deltaY, bool moveSlow, bool moveFast)
        {
            ObjectToMove.Location.X = OriginalPosition.X - deltaX;
            var startX = Math.Round(ObjectToMove.Location.X, 3);
            var endX = Math.Round(ObjectToMove.Location.X + ObjectToMove.Location.Width, 3);
            // The dominant axis supplies the Second offset, with deltaX negated to match the
            // leftward sign: deltaX 0.5 with deltaY 0.2 gives delta -0.5.
            var delta = (Math.Abs(deltaX) > Math.Abs(deltaY)) ? -deltaX : deltaY;
            // Slow and fast modes change only Second, by delta or ten times delta, and skip the
            // start, end and height updates; with OriginalSecond 1 and delta -0.5 they give 0.5
            // and -4.
            if (moveSlow)
            {
                OriginalPulse.Second = Math.Round(OriginalSecond + delta, 3);
                return;
            }
            if (moveFast)
            {
                OriginalPulse.Second = Math.Round(OriginalSecond + (10 * delta), 3);
                return;
            }
            OriginalPulse.StartTime = startX;
            OriginalPulse.EndTime = endX;
            OriginalPulse.Height = Math.Round(OriginalDimension.Height + deltaY, 3);
        }

        public void MoveBottomBy(double deltaY)
        {
            // An ambidirectional pulse may have a negative height, so the sign of the original
            // height decides whether deltaY is added or subtracted; only the Pulse height changes
            // here, not the box.
            if (OriginalPulse.IsAmbiDirectional)
            {
                if (OriginalDimension.Height < 0)
                {
                    OriginalPulse.Height = Math.Round(OriginalDimension.Height + deltaY, 3);
                }
                else
                {
                    OriginalPulse.Height = Math.Round(OriginalDimension.Height - deltaY, 3);
                }
            }
            else
            {
                OriginalPulse.Height = Math.Round(OriginalDimension.Height + deltaY, 3);
            }
        }

        public void MoveTopBy(double deltaY)
        {
            // Mirrors MoveBottomBy with the sign test reversed: a positive original height adds
            // deltaY, a negative one subtracts it.
            if (OriginalPulse.IsAmbiDirectional)
            {
                if (OriginalDimension.Height > 0)
                {
                    OriginalPulse.Height = Math.Round(OriginalDimension.Height + deltaY, 3);
                }
                else
                {
                    OriginalPulse.Height = Math.Round(OriginalDimension.Height - deltaY, 3);
                }
            }
            else
            {
                OriginalPulse.Height = Math.Round(OriginalDimension.Height + deltaY, 3);
            }
        }

        /// <summary> Can drag's  delta x (the amount it will move in x axis) be applied to the popped out Pulse object</summary>
        public bool CanMoveRight(double deltaX)
        {
            // Requires the resulting width to stay positive: width 1 with deltaX 1 is rejected.
            return !(OriginalDimension.Width - deltaX <= 0);
        }
        /// <summary> Can drag's  delta x (the amount it will move in x axis) be applied to the popped out Pulse object</summary>
        public bool CanMoveLeft(double deltaX)
        {
            // The second clause reduces to OriginalDimension.Width + deltaX >= 0.01, a minimum new
            // width; width 0.5 with deltaX -0.495 leaves 0.005 and is rejected.
            return OriginalPosition.X - deltaX >= 0 && (OriginalPosition.X - deltaX <= OriginalPosition.X - deltaX + OriginalDimension.Width + deltaX - 0.01);
        }

        public void MoveLeftBy(double deltaX)
        {
            // The left edge moves and the width grows by the same deltaX, so the right edge stays
            // put and only StartTime changes.
            ObjectToMove.Location.X = OriginalPosition.X - deltaX;
            ObjectToMove.Location.Width = OriginalDimension.Width + deltaX;
            OriginalPulse.StartTime = Math.Round(ObjectToMove.Location.X, 3);
        }
    }
}
