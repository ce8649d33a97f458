/*
 * An undo/redo entry that has a display name and an Execute action.
 */
namespace fCollage.UndoRedo
{
    public interface IUndoRedoRecord
    {
        void Execute();
        string Name { get; }
    }
}
