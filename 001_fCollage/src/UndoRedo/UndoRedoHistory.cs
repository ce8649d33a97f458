/*
 * Undo and redo lists of one layout. Setters push the operation that gives their old value back.
 * Undo runs the last record, and whatever that run pushes goes to the redo list; Redo runs the
 * last redo record, and its pushes go back to the undo list. Any other push empties the redo list.
 */
using System.Collections.Generic;

namespace fCollage.UndoRedo
{
    public class UndoRedoHistory
    {
        private readonly Stack<IUndoRedoRecord> _undoRecords = new Stack<IUndoRedoRecord>();
        private readonly Stack<IUndoRedoRecord> _redoRecords = new Stack<IUndoRedoRecord>();
        private bool _undoing;
        private bool _redoing;

        public bool CanUndo => _undoRecords.Count > 0;

        public bool CanRedo => _redoRecords.Count > 0;

        public void Push<T>(UndoRedoOperation<T> operation, T data, string name)
        {
            var record = new UndoRedoRecord<T>(operation, data, name);
            if (_undoing)
            {
                _redoRecords.Push(record);
                return;
            }
            if (!_redoing) _redoRecords.Clear();
            _undoRecords.Push(record);
        }

        public void Undo()
        {
            if (!CanUndo) return;
            _undoing = true;
            try
            {
                _undoRecords.Pop().Execute();
            }
            finally
            {
                _undoing = false;
            }
        }

        public void Redo()
        {
            if (!CanRedo) return;
            _redoing = true;
            try
            {
                _redoRecords.Pop().Execute();
            }
            finally
            {
                _redoing = false;
            }
        }
    }
}
