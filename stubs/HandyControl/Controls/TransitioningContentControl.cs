// Stand-in for HandyControl's TransitioningContentControl: shows its content, without the
// transition animation.
using System.Windows.Controls;

namespace HandyControl.Controls
{
    public class TransitioningContentControl : ContentControl
    {
    }
}
