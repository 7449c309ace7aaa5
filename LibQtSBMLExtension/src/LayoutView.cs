/*
 * A graphics view that scrolls normally but zooms in uniform 0.05 steps when the wheel turns with
 * a modifier held.
 */
using com.belmevo.qt.gui;
using com.belmevo.qt.core;

namespace LibQtSBMLExtension
{
	public class LayoutView: QGraphicsView
	{
		private object parentObject;
		
		private float _CurrentScale = 1.0f;
		
		public LayoutView(QGraphicsScene scene , QWidget parent):base(scene, parent)
		{
		}
			
		public LayoutView (QWidget parent, object mainwindow):base(parent)
		{
			parentObject = mainwindow;
		}
		
		public LayoutView (QGraphicsScene scene):base(scene)
		{
		}
		
		public void ZoomOut()
		{
			// The width of a mapped unit square is the current horizontal scale, so zooming
			// follows any scaling set elsewhere. The matrix is reset so that the new factor
			// replaces the old one instead of multiplying it.
			_CurrentScale = (float)matrix().mapRect(new QRectF(0, 0, 1, 1)).width();
			// A scale of 0.06 still passes this check and drops to 0.01.
			if(_CurrentScale > 0.05)
			{
				_CurrentScale -= 0.05f;
				resetMatrix();
            	scale(_CurrentScale, _CurrentScale);
			}
			
		}
		
		public void ZoomIn()
		{
            _CurrentScale = (float)matrix().mapRect(new QRectF(0, 0, 1, 1)).width();
            if (_CurrentScale < 10)
            {
                _CurrentScale += 0.05f;
                resetMatrix();
                scale(_CurrentScale, _CurrentScale);
            }
		}
		
		
		protected override void wheelEvent ( QWheelEvent wheelEvent)
		{
	      // Equality matches only Control, Meta or Shift held alone, so Ctrl+Shift together falls
	      // through to normal scrolling.
	      if(QApplication.keyboardModifiers().value() == Qt.KeyboardModifier.ControlModifier.value()
	         ||QApplication.keyboardModifiers().value() == Qt.KeyboardModifier.MetaModifier.value()
	         ||QApplication.keyboardModifiers().value() == Qt.KeyboardModifier.ShiftModifier.value())
	      {
	         // A negative delta zooms in and a positive one zooms out. A zero delta does nothing.
	         if(wheelEvent.delta() < 0)
	         {
				ZoomIn();
	         }
	         else if(wheelEvent.delta() > 0)
	         {
				ZoomOut();
	         }
	      }
	      else
	      {
	         base.wheelEvent(wheelEvent);
	      }
		}
	}
}
