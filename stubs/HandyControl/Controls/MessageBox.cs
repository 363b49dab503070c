// Stand-in for HandyControl's MessageBox: shows the text (and caption and buttons of a
// MessageBoxInfo) in the WPF message box.
using System.Windows;
using HandyControl.Data;

namespace HandyControl.Controls
{
    public static class MessageBox
    {
        public static MessageBoxResult Show(string messageBoxText) => System.Windows.MessageBox.Show(messageBoxText);

        public static MessageBoxResult Show(MessageBoxInfo info) =>
            System.Windows.MessageBox.Show(info.Message, info.Caption ?? string.Empty, info.Button);
    }
}
