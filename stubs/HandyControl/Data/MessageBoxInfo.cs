// Stand-in for HandyControl's MessageBoxInfo. The icon and style keys are kept but not drawn:
// the stand-in MessageBox shows the WPF message box.
using System.Windows;

namespace HandyControl.Data
{
    public class MessageBoxInfo
    {
        public string Message { get; set; }

        public string Caption { get; set; }

        public MessageBoxButton Button { get; set; } = MessageBoxButton.OK;

        public string IconBrushKey { get; set; }

        public string IconKey { get; set; }

        public string StyleKey { get; set; }
    }
}
