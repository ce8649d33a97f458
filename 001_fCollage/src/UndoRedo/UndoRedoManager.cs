/*
 * Hands out the history in force: the current layout's ChangeHistory, or a history of its own
 * while no layout is current (e.g. while CollageManager loads the layouts).
 */
using fCollage.Core;

namespace fCollage.UndoRedo
{
    public static class UndoRedoManager
    {
        private static readonly UndoRedoHistory OwnHistory = new UndoRedoHistory();

        public static UndoRedoHistory Instance()
        {
            return CollageManager.CurrentCollage?.ChangeHistory ?? OwnHistory;
        }
    }
}
