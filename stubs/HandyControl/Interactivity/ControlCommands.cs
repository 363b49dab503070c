// Stand-in for HandyControl's ControlCommands: Close closes the dialog that holds the element it
// is executed on.
using System.Windows.Input;

namespace HandyControl.Interactivity
{
    public static class ControlCommands
    {
        public static RoutedCommand Close { get; } = new RoutedCommand(nameof(Close), typeof(ControlCommands));
    }
}
