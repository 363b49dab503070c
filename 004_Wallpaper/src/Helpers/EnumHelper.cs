/*
 * Gives an enum value's display text: its field's DescriptionAttribute, else its name.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace Wallpaper.Helpers
{
    /// <summary>
    /// 枚举扩展
    /// </summary>
    public static class EnumHelper
    {
        /// <summary>
        /// 枚举值上 [Description] 的文字；没有时为枚举名
        /// </summary>
        public static string GetEnumDescription(this Enum value)
        {
            // Combined flags or undefined values match no field, so field is then null and the
            // name is returned.
            var field = value.GetType().GetField(value.ToString());
            var attribute = field?.GetCustomAttribute<DescriptionAttribute>();
            return attribute?.Description ?? value.ToString();
        }
    }
}
