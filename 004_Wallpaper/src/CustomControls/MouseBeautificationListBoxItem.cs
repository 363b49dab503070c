/*
 * List box item carrying two string tags, a group name and a cursor style name, that other code
 * reads to find and handle items.
 */
using System.Windows;
using System.Windows.Controls;

namespace Wallpaper.CustomControls
{
    public class MouseBeautificationListBoxItem : ListBoxItem
    {
        /// <summary>
        /// Defaults to an empty string rather than null, so readers can compare GroupName against a
        /// value without a null check.
        /// </summary>
        public static readonly DependencyProperty GroupNameProperty =
            DependencyProperty.Register(nameof(GroupName), typeof(string), typeof(MouseBeautificationListBoxItem), new PropertyMetadata(""));

        /// <summary>
        /// 装配集合的名字，需要选择集合名字下的 item 时用到
        /// </summary>
        public string GroupName
        {
            get { return (string)GetValue(GroupNameProperty); }
            set { SetValue(GroupNameProperty, value); }
        }


        /// <summary>
        /// Also defaults to an empty string, so an item counts as unnamed until StyleName is set.
        /// </summary>
        public static readonly DependencyProperty StyleNameProperty =
            DependencyProperty.Register(nameof(StyleName), typeof(string), typeof(MouseBeautificationListBoxItem), new PropertyMetadata(""));

        /// <summary>
        /// 光标装配的名字，默认对应光标的名字
        /// 同时支持自定义，用于光标装配需要特殊处理时，例如，箭头光标，手型光标
        /// </summary>
        public string StyleName
        {
            get { return (string)GetValue(StyleNameProperty); }
            set { SetValue(StyleNameProperty, value); }
        }
    }
}
