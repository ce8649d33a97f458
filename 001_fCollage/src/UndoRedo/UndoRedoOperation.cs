/*
 * Delegate taking one value of type T, passed as undo data.
 */
namespace fCollage.UndoRedo
{

    public delegate void UndoRedoOperation<T>(T undoData);
}
