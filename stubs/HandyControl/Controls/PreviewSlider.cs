// Stand-in for HandyControl's PreviewSlider: a plain slider.
using System.Windows.Controls;

namespace HandyControl.Controls
{
    public class PreviewSlider : Slider
    {
    }
}
