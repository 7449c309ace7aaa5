/*
 * Refers to one of a curve segment's four points and moves it, then asks the layout to recompute
 * the reaction's centre.
 */
using SBMLSupport;
using SBMLExtension.LayoutExtension;
using com.belmevo.qt.gui;
using com.belmevo.qt.core;

namespace LibQtSBMLExtension
{
	public class PointReference
	{
		private CurveSegment _Segment;
		private int _Position;
		private Layout _Layout;
		private ReactionGlyph _Reaction;
		
		public PointReference ()
		{
		}

		private CurveSegment Segment{
			get{return _Segment;}
			set{_Segment = value;}
		}
		private int Position{
			get{return _Position;}
			set{_Position = value;}
		}
		
		private Point ReferencedPoint{
			get{
				// Positions 0 to 3 select Start, End, BasePoint1 and BasePoint2. Any other value
				// reads as null, and writing to it does nothing.
				switch(Position){
					case 0:
						return Segment.Start;
					case 1:
						return Segment.End;
					case 2:
						return Segment.BasePoint1;
					case 3:
						return Segment.BasePoint2;
					default:
						return null;

				}
			}
			set{
				switch(Position){
					case 0:
						Segment.Start = value;
						break;
					case 1:
						Segment.End = value;
						break;
					case 2:
						Segment.BasePoint1 = value;
						break;
					case 3:
						Segment.BasePoint2 = value;
						break;
				}
			}
		}
		
	
	
		public virtual void MoveTo(QPointF pos){
			// A new Point replaces the segment's old one instead of changing it in place.
			ReferencedPoint = new Point(pos.x(),pos.y());
			
			// Runs after the write so the centre is computed from the new coordinates.
			Layout.SetupReactionCenter(Reaction, true);
		}
		
		public PointReference(CurveSegment segment, int position, ReactionGlyph reaction, Layout layout){
			_Segment = segment;
			_Position = position;
			_Reaction = reaction;
			_Layout = layout;
		}
		
		private Layout Layout{
			get{return _Layout;}
			set{_Layout = value;}
		}
		private ReactionGlyph Reaction{
			get{return _Reaction;}
			set{_Reaction = value;}
		}
	}
}
