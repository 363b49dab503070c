// Stand-in for HandyControl's LoadingCircle: an indeterminate progress bar.
using System.Windows.Controls;

namespace HandyControl.Controls
{
    public class LoadingCircle : ProgressBar
    {
        public LoadingCircle()
        {
            IsIndeterminate = true;
        }
    }
}
