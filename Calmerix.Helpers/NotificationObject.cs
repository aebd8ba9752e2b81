using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Calmerix.Helpers
{
    /// <summary>
    /// Base of the notifying models; the property is named by a lambda, () => Property.
    /// </summary>
    [Serializable]
    public class NotificationObject : INotifyPropertyChanged
    {
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            var member = propertyExpression.Body as MemberExpression;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(member?.Member.Name));
        }
    }
}
