/*
 * Shows a vertical text carousel. A DispatcherTimer raises Index every five seconds, and the Index
 * setter wraps it back to zero past the last entry and remembers the previous value. IndexChange
 * then puts the previous and current strings into the two panels' first TextBlocks, and dhStart
 * slides both panels up together. Index, _Index and preindex are the shared state, and setting
 * Index is the only path that refreshes the text and starts the animation.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using System.Windows.Media.Animation;
using System.Timers;
using Timer = System.Timers.Timer;
using System.Windows.Threading;
using System.ComponentModel;

namespace Wallpaper.Controls
{
    public partial class CarouselLuckyDraw : UserControl
    {
        /// <summary>
        /// Ticks on the UI thread, so the tick handler can change Index, and through it the panels,
        /// directly.
        /// </summary>
        DispatcherTimer dispatcherTimer = new DispatcherTimer();

        public CarouselLuckyDraw()
        {
            InitializeComponent();
            try
            {

                // The timer starts first, and the random Index assignment then runs the setter at
                // once, so the first entry shown is random rather than the first string; any
                // exception here is caught and dropped.
                RollBox();
                System.Random random = new System.Random();
                // The upper bound is exclusive, giving 0 to 15 for the 16 strings.
                Index = random.Next(0, text.Count());

            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 属性更改事件
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        public void RollBox()
        {
            dispatcherTimer.Interval = TimeSpan.FromSeconds(5.0);
            dispatcherTimer.Tick += (s, e) =>
            {
                // Going past the end relies on the setter's wrap: with 16 strings, 15 + 1 = 16
                // becomes 0.
                Index = Index + 1;
            };
            dispatcherTimer.Start();//开启滚动
        }
        /// <summary>
        /// _index
        /// </summary>
        public int _Index { get; set; }
        /// <summary>
        /// index
        /// </summary>
        public int Index
        {
            get { return _Index; }
            set
            {
                // Captured before the new value is stored, so IndexChange can show the outgoing
                // string in the upper panel.
                preindex = _Index;
                // Only values at or past the count wrap to 0; anything lower is stored as given.
                if (value >= text.Count())
                {
                    _Index = 0;
                }
                else
                {
                    _Index = value;
                }

                // Runs on every set, even when the value is unchanged, so the slide replays.
                IndexChange();
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Index"));
            }
        }
        #region 动画差值属性
        //动画差值
        //上一个
        ThicknessAnimation Curr_marginAnimation = new ThicknessAnimation();
        //下一个
        ThicknessAnimation Next_marginAnimation = new ThicknessAnimation();
        #endregion


        string[] text = new string[]
                   {
                      "示例用户01 刚刚抽中了 30天会员",
                      "示例用户02 刚刚抽中了 30天会员",
                      "示例用户03 刚刚抽中了 30天会员",
                      "示例用户04 刚刚抽中了 7天会员",

                       "示例用户05 刚刚抽中了 3天会员",
                       "示例用户06 刚刚抽中了 30天会员",
                      "示例用户07 刚刚抽中了 30天会员",
                      "示例用户08 刚刚抽中了 30天会员",

                       "示例用户09 刚刚抽中了 3天会员",
                       "示例用户10 刚刚抽中了 30天会员",
                      "示例用户11 刚刚抽中了 30天会员",
                      "示例用户12 刚刚抽中了 30天会员",

                       "示例用户13 刚刚抽中了 7天会员",
                       "示例用户14 刚刚抽中了 30天会员",
                      "示例用户15 刚刚抽中了 30天会员",
                      "示例用户16 刚刚抽中了 30天会员",

                   };

        int preindex = 0;
        /// <summary>
        /// 文字变换
        /// </summary>
        private void IndexChange()
        {
            try
            {
                // With no strings, nothing is shown or animated, and the array lookups below are
                // skipped.
                if (text.Count() == 0) return;
                // Expects each panel's first child to be a TextBlock; otherwise the cast throws
                // and the catch skips the whole update.
                TextBlock textBlock1 = (TextBlock)carousel1.Children[0];
                textBlock1.Text = text[preindex];

                TextBlock textBlock2 = (TextBlock)carousel2.Children[0];
                textBlock2.Text = text[Index];
                dhStart();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 设置动画
        /// </summary>
        private void dhStart()
        {
            //--上文字---
            //初始top:0%
            Curr_marginAnimation.From = new Thickness(0, 0, 0, 0);
            // Equal and opposite top and bottom offsets move the panel up by 34 units without
            // changing its height.
            Curr_marginAnimation.To = new Thickness(0, -34, 0, 34);
            Curr_marginAnimation.Duration = new Duration(TimeSpan.FromMilliseconds(1000));
            //--下--文字---
            //初始top:100%
            Next_marginAnimation.From = new Thickness(0, 34, 0, -34);
            Next_marginAnimation.To = new Thickness(0, 0, 0, 0);
            Next_marginAnimation.Duration = new Duration(TimeSpan.FromMilliseconds(1000));

            // Starting both animations back to back keeps them in step, and each replaces any
            // animation already running on that panel's Margin.
            carousel1.BeginAnimation(StackPanel.MarginProperty, Curr_marginAnimation);
            carousel2.BeginAnimation(StackPanel.MarginProperty, Next_marginAnimation);
        }
    }
}
