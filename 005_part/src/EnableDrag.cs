/*
 * Makes a control draggable with the mouse. The overloads all lead to one method, which builds a
 * private state object and hooks three closures onto the target control's events. Pressing starts
 * a drag and records the pointer. Moving applies the pointer's offset to the handle's form, to the
 * handle itself, or to the handle's size, depending on the mode. Releasing ends the drag.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

public sealed partial class EnableDrag
{
    //Start - Drag Object
    public static void EnableMouseDrag(Control control)
    {
        // Defaults to moving the whole form, with the control acting as both the target and the
        // handle.
        EnableMouseDrag(control, DragMode.MoveForm);
    }

    public static void EnableMouseDrag(Control control, DragMode mode)
    {
        EnableMouseDrag(control, control, mode);
    }

    public static void EnableMouseDrag(Control target, Control handle, DragMode mode)
    {
        // Each call gets its own state object, which the three handlers below capture, so every
        // control made draggable keeps separate drag data.
        DragState state = new DragState();
        state.DragTarget = target;
        state.DragHandle = handle;
        state.ModeSetting = mode;
        state.IsDragging = false;
        state.LastPoint = Point.Empty;

        state.DragTarget.MouseDown += delegate(object sender, MouseEventArgs args)
        {
            state.DragHandle.BringToFront();

            if (state.ModeSetting == DragMode.MoveForm)
            {
                state.DragHandle.FindForm().BringToFront();
            }

            state.IsDragging = true;
            state.LastPoint = new Point(args.X, args.Y);
        };

        state.DragTarget.MouseUp += delegate(object sender, MouseEventArgs args)
        {
            state.IsDragging = false;
        };

        state.DragTarget.MouseMove += delegate(object sender, MouseEventArgs args)
        {
            if (state.IsDragging)
            {
                // In the move modes LastPoint stays at the press point: pressing at (10,5) and
                // then reporting (14,8) gives an offset of (4,3).
                Point offset = new Point(args.Location.X - state.LastPoint.X, args.Location.Y - state.LastPoint.Y);

                if (state.ModeSetting == DragMode.MoveForm)
                {
                    state.DragHandle.FindForm().Location = new Point(state.DragHandle.FindForm().Location.X + offset.X, state.DragHandle.FindForm().Location.Y + offset.Y);
                }
                else if (state.ModeSetting == DragMode.MoveControl)
                {
                    state.DragHandle.Location = new Point(state.DragHandle.Location.X + offset.X, state.DragHandle.Location.Y + offset.Y);
                }
                else
                {
                    // Any mode other than the two move modes resizes the handle.
                    state.DragHandle.Size = new Size(state.DragHandle.Size.Width + offset.X, state.DragHandle.Size.Height + offset.Y);
                    // Resizing advances the reference point on every event: moving from (100,50)
                    // to (103,52) grows the size by 3 by 2, and the next offset is measured from
                    // (103,52).
                    state.LastPoint = new Point(args.X, args.Y);
                }
            }
        };
    }
    //End - Drag Object

    private sealed class DragState
    {
        public bool IsDragging;
        public Point LastPoint;
        public Control DragTarget;
        public Control DragHandle;
        public DragMode ModeSetting;
    }
}
