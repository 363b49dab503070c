// Stand-in for HandyControl's IDialogResultable<T>: a dialog content's view model holds the
// result, and the dialog host gives it CloseAction to call when it is done.
using System;

namespace HandyControl.Tools.Extension
{
    public interface IDialogResultable<T>
    {
        T Result { get; set; }

        Action CloseAction { get; set; }
    }
}
