/*
 * Drives a two-button confirmation dialog built on HandyControl's IDialogResultable<int>. The view
 * binds Content, CancelContent and ConfirmContent as the message and button texts. The two
 * commands record the choice in Result, 1 for confirm and 0 for cancel, and then close the dialog
 * through CloseAction.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using HandyControl.Tools.Extension;
using System;

namespace Wallpaper.ViewModels;

public class CommonConfirmDialogViewModel : ViewModelBase,IDialogResultable<int>
{

    public CommonConfirmDialogViewModel()
    {
        CancelCommand = new RelayCommand(Cancel);
        ConfirmCommand = new RelayCommand(Confirm);
    }

    private RelayCommand cancelCommand;
    public RelayCommand CancelCommand
    {
        get => cancelCommand;
        set
        {
            if (Equals(cancelCommand, value))
                return;
            cancelCommand = value;
            RaisePropertyChanged(nameof(CancelCommand));
        }
    }

    private RelayCommand confirmCommand;
    public RelayCommand ConfirmCommand
    {
        get => confirmCommand;
        set
        {
            if (Equals(confirmCommand, value))
                return;
            confirmCommand = value;
            RaisePropertyChanged(nameof(ConfirmCommand));
        }
    }

    private string content;
    public string Content
    {
        get => content;
        set
        {
            if (string.Equals(content, value, StringComparison.Ordinal))
                return;
            content = value;
            RaisePropertyChanged(nameof(Content));
        }
    }

    private string cancelContent;
    public string CancelContent
    {
        get => cancelContent;
        set
        {
            if (string.Equals(cancelContent, value, StringComparison.Ordinal))
                return;
            cancelContent = value;
            RaisePropertyChanged(nameof(CancelContent));
        }
    }

    private string confirmContent;
    public string ConfirmContent
    {
        get => confirmContent;
        set
        {
            if (string.Equals(confirmContent, value, StringComparison.Ordinal))
                return;
            confirmContent = value;
            RaisePropertyChanged(nameof(ConfirmContent));
        }
    }

    /// <summary>
    /// Starts at 0, so a dialog closed without either button reads the same as cancel. The setter
    /// raises no notification when the value is unchanged.
    /// </summary>
    private int result;
    public int Result
    {
        get => result;
        set
        {
            if (result == value)
                return;
            result = value;
            RaisePropertyChanged(nameof(Result));
        }
    }

    /// <summary>
    /// Set by the code that shows the dialog. While it is null, the commands only set Result and
    /// the dialog stays open.
    /// </summary>
    private Action closeAction;
    /// <summary>
    /// Action used to close dialog
    /// </summary>
    public Action CloseAction
    {
        get => closeAction;
        set
        {
            if (Equals(closeAction, value))
                return;
            closeAction = value;
            RaisePropertyChanged(nameof(CloseAction));
        }
    }


    #region 方法
    #region 取消
    private void Cancel()
    {
        // Result is written before CloseAction runs, so any code CloseAction triggers already sees
        // the choice.
        Result = 0;
        if (CloseAction != null)
            CloseAction();
    }
    #endregion

    #region 确定
    private void Confirm()
    {
        Result = 1;
        if (CloseAction != null)
            CloseAction();
    }
    #endregion
    #endregion
}
