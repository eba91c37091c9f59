public enum DragMode
{
    MoveForm,
    MoveControl,
    Resize
}
