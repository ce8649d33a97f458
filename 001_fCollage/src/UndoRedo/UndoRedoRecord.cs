namespace fCollage.UndoRedo
{
    /// <summary>
    /// One step of the history: running it applies the operation to the data kept with it.
    /// </summary>
    public class UndoRedoRecord<T> : IUndoRedoRecord
    {
        private readonly UndoRedoOperation<T> _operation;
        private readonly T _data;

        public string Name { get; }

        public UndoRedoRecord(UndoRedoOperation<T> operation, T data, string name)
        {
            _operation = operation;
            _data = data;
            Name = name;
        }

        public void Execute()
        {
            _operation(_data);
        }
    }
}
