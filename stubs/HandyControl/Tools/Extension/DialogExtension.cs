// Stand-in for HandyControl's dialog extensions: Initialize<TVm> configures the content's view
// model, GetResultAsync<T> completes with the view model's Result once the dialog closes.
using System;
using System.Threading.Tasks;
using System.Windows;
using HandyControl.Controls;

namespace HandyControl.Tools.Extension
{
    public static class DialogExtension
    {
        /// <summary>
        /// Calls configure with the content's DataContext when it is a TVm; else does nothing.
        /// </summary>
        public static Dialog Initialize<TVm>(this Dialog dialog, Action<TVm> configure)
        {
            if (dialog.Content is FrameworkElement element && element.DataContext is TVm vm)
            {
                configure?.Invoke(vm);
            }
            return dialog;
        }

        /// <summary>
        /// The view model's CloseAction closes the dialog; the task then completes with its Result
        /// (default(T) when the content's view model is no IDialogResultable&lt;T&gt;).
        /// </summary>
        public static Task<T> GetResultAsync<T>(this Dialog dialog)
        {
            var completion = new TaskCompletionSource<T>();
            var resultable = (dialog.Content as FrameworkElement)?.DataContext as IDialogResultable<T>;
            if (resultable != null)
            {
                resultable.CloseAction = dialog.Close;
            }
            if (dialog.IsClosed)
            {
                completion.TrySetResult(resultable != null ? resultable.Result : default);
                return completion.Task;
            }
            dialog.Closed += (sender, e) => completion.TrySetResult(resultable != null ? resultable.Result : default);
            return completion.Task;
        }
    }
}
