using System;

namespace CollageEditor.Annotations
{
    /// <summary>
    /// Marks the method that raises <see cref="System.ComponentModel.INotifyPropertyChanged.PropertyChanged"/>
    /// for the property whose name it is given.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
    }
}
