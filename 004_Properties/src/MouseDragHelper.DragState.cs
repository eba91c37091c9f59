using System.Drawing;
using System.Windows.Forms;

public sealed partial class MouseDragHelper
{
    public enum DragMode
    {
        Sender
    }

    private sealed partial class DragState
    {
        public void OnMouseDown(object sender, MouseEventArgs e)
        {
            isDragging = true;
            startPoint = e.Location;
        }

        public void OnMouseUp(object sender, MouseEventArgs e)
        {
            isDragging = false;
        }

        public void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (!isDragging)
                return;
            targetControl.Location = new Point(targetControl.Location.X + e.X - startPoint.X, targetControl.Location.Y + e.Y - startPoint.Y);
        }
    }
}
