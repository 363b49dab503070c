// Stand-in for HandyControl's FunctionEventArgs<T>: a routed event's arguments carrying a value.
using System.Windows;

namespace HandyControl.Data
{
    public class FunctionEventArgs<T> : RoutedEventArgs
    {
        public T Info { get; set; }
    }
}
