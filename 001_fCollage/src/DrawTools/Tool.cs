/*
 * Base for canvas tools: every mouse handler takes the draw area and event args and does nothing
 * unless a subclass overrides it.
 */
using System.Windows.Forms;
using fCollage.Core;
using fCollage.UI;

namespace fCollage.DrawTools
{
    public abstract class Tool
    {
        protected Tool() { }

        public virtual void OnMouseDown(DrawArea drawArea, MouseEventArgs e) { }
        public virtual void OnMouseMove(DrawArea drawArea, MouseEventArgs e) { }
        public virtual void OnMouseUp(DrawArea drawArea, MouseEventArgs e) { }
    }
}
