/*
 * A tutorial window that stores each new instance in the static PendantTips field, so the most
 * recently built one can be reached from elsewhere. It loads the tutorial page chosen by the enum
 * into nv.
 */
using System.Windows;
using Wallpaper.ViewModels;

namespace Wallpaper.Views.Dialog {
    /// <summary>
    /// PendantTipsWindows.xaml 的交互逻辑
    /// </summary>
    public partial class PendantTipsWindows : Window {

        public static PendantTipsWindows PendantTips;

        public PendantTipsWindows(TutorialEnum tutorialEnum) {
            InitializeComponent();
            PendantTips = this;
            // Any other enum value leaves nv with its XAML content.
            switch (tutorialEnum) {
                case TutorialEnum.AddingCarousels:
                    nv.Content = new AddingCarouselsTutorial();
                    break;
                case TutorialEnum.FirstTime:
                    nv.Content = new FirstTimeTutorial();
                    break;
            }
        }
    }
}
