/*
 * Button that runs its Command as soon as any mouse button goes down, then marks the press
 * handled.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace Wallpaper.Controls;

/// <summary>
/// 基于button 的按下消息 触发单机
/// </summary>
public class SallowMouseDownButton:Button
{
    protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
    {
        base.OnPreviewMouseDown(e);
        Command?.Execute(CommandParameter);
        e.Handled = true; 
    }
}
