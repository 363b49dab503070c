using System;
using System.Collections.Generic;

namespace Wallpaper.Events
{
    /// <summary>
    /// The screens (device names) that a maximised or full-screen window now covers; empty when
    /// none does.
    /// </summary>
    public class AppMaximizedEvent : EventArgs
    {
        public AppMaximizedEvent(IEnumerable<string> maximizedScreens)
        {
            MaximizedScreens = maximizedScreens;
        }

        public IEnumerable<string> MaximizedScreens { get; }
    }
}
