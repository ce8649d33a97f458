/*
 * Pointer tool for selecting collage items: a mouse press maps the click through BackTrackMouse,
 * picks the first item whose HitTest returns 0, updates selection on the shared CollageLayout,
 * then repaints. Mouse release normalizes any object held for resizing and releases mouse capture.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using fCollage.Core;
using fCollage.UI;

namespace fCollage.DrawTools
{
    public class ToolPointer : Tool
    {
        private DrawObject resizedObject;
        private int resizedObjectHandle;

        private SelectionMode selectMode = SelectionMode.None;
        private Point lastPoint = new Point(0, 0);
        private Point startPoint = new Point(0, 0);

        private enum SelectionMode
        {
            None,
            NetSelection,
            Move,
            Size
        }

        public ToolPointer()
        {
        }

        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
	        if (drawArea.CollageItems == null)
		        return;

            selectMode = SelectionMode.None;
            // Hit tests run on the point returned by BackTrackMouse, not on the raw e.X and e.Y.
            Point point = drawArea.BackTrackMouse(new Point(e.X, e.Y));

            if (selectMode == SelectionMode.None) 
            {
				// check collage items
				var collageItem = drawArea.CollageItems?.FirstOrDefault(x => x.HitTest(point) == 0);
				if (collageItem != null)
				{
					selectMode = SelectionMode.Move;

					// A plain click on an unselected item clears the rest first; Ctrl keeps them,
					// and a plain click on an already selected item leaves the others alone and
					// just deselects it.
					if ((Control.ModifierKeys & Keys.Control) == 0 && !collageItem.Selected)
						drawArea.CollageLayout.UnselectAll();

					collageItem.Selected = !collageItem.Selected;
				}
	        	else
	        	{
					// Clicking empty space clears all selection whether or not Ctrl is held.
					drawArea.CollageLayout?.UnselectAll();
	        	}

            }

            drawArea.Refresh();

        }

        private void StartNetSelection(DrawArea drawArea)
        {
	        if (selectMode == SelectionMode.None)
	        {
		        if ((Control.ModifierKeys & Keys.Control) == 0)
			        drawArea.CollageLayout.UnselectAll();

		        // start new net selection
		        selectMode = SelectionMode.NetSelection;
		        drawArea.DrawNetRectangle = true;
	        }
        }

        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
           

        }

        public override void OnMouseUp(DrawArea drawArea, MouseEventArgs e)
        {
            // Normalize runs once on release, and dropping the reference keeps the next release
            // from repeating it.
            if (resizedObject != null)
            {
                resizedObject.Normalize();
                resizedObject = null;
            }
            drawArea.Capture = false;
            drawArea.Refresh();
        }

    }
}
