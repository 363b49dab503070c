// Stand-in for HandyControl's UIElement extensions Show and Hide.
using System.Windows;

namespace HandyControl.Tools.Extension
{
    public static class UIElementExtension
    {
        public static void Show(this UIElement element) => element.Visibility = Visibility.Visible;

        public static void Hide(this UIElement element) => element.Visibility = Visibility.Collapsed;
    }
}
