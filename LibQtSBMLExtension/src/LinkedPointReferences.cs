/*
 * Groups several point references so that one drag moves all of them to the same position, and
 * each one updates its reaction's centre in turn.
 */
using System.Linq;
using System.Collections.Generic;
using SBMLSupport;
using SBMLExtension.LayoutExtension;
using com.belmevo.qt.gui;
using com.belmevo.qt.core;

namespace LibQtSBMLExtension
{
	/// <summary>
	/// Built through the base's parameterless constructor, so the inherited segment fields stay
	/// unset and only the listed references move.
	/// </summary>
	public class LinkedPointReferences:PointReference
	{
		private Layout _Layout;
		private ReactionGlyph _Reaction;
		private List<PointReference> _References;
		
		public override void MoveTo (QPointF pos)
		{
			// A null or empty list makes a move do nothing.
			if(References != null && References.Count > 0){
				References.ForEach(reference => reference.MoveTo(pos));
			}	
		}
		
		private Layout Layout{
			get{return _Layout;}
			set{_Layout = value;}
		}
		private ReactionGlyph Reaction{
			get{return _Reaction;}
			set{_Reaction = value;}
		}
		public List<PointReference> References{
			get{return _References;}
			set{_References = value;}
		}
		
		public LinkedPointReferences(Layout layout, ReactionGlyph reaction, List<Pair<CurveSegment, int>> references){
			_Layout = layout;
			_Reaction = reaction;
			_References = new List<PointReference>();
			
			foreach(Pair<CurveSegment, int> r in references){
				// Each pair names a curve segment and which of its four points to move.
				_References.Add(new PointReference(r.First, r.Second, reaction, layout));
			}
		}
		
		public LinkedPointReferences(Layout layout, ReactionGlyph reaction, List<PointReference> references){
			_Layout = layout;
			_Reaction = reaction;
			// The caller's own list is kept, so later changes to it change what a move affects.
			_References = references;
		}
	}
}
