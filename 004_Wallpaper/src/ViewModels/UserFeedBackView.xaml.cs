/*
 * Holds the feedback form: a contact type and number, free text and a three-way rating that starts
 * at best. Submit stays disabled until ContactNo is non-empty, and the ContactNo setter keeps that
 * current by calling RaiseCanExecuteChanged on each change. On submit the rating becomes one
 * label, is sent with the other fields to AnalysisReportHelper.Report_UserFeedBack, and the view
 * is closed through HandyControl's Close command.
 */
using System;
using System.Windows.Controls;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using HandyControl.Interactivity;
using HandyControl.Tools;
using Wallpaper.Helpers;
using Wallpaper.Tool;

namespace Wallpaper.ViewModels;

public class UserFeedBackViewModel : ViewModelBase
{
    private string contactNo;

    public string ContactNo
    {
        get => contactNo;
        set
        {
            if (string.Equals(contactNo, value, StringComparison.Ordinal))
                return;
            Set(ref contactNo, value);
            // Re-evaluates the submit predicate on each change of the number, so clearing the
            // field disables the button again.
            SubmmitCommand.RaiseCanExecuteChanged();
            base.RaisePropertyChanged();
        }
    }

    private string feedBack;

    public string FeedBack
    {
        get => feedBack;
        set
        {
            if (string.Equals(feedBack, value, StringComparison.Ordinal))
                return;
            Set(ref feedBack, value);

            base.RaisePropertyChanged();
        }
    }


    /// <summary>
    /// Starts true, so a form submitted without touching the rating reports Best.
    /// </summary>
    private bool isBestEvluation = true;

    /// <summary>
    /// 最满意
    /// </summary>
    public bool IsBestEvluation
    {
        get => isBestEvluation;
        set
        {
            if (isBestEvluation == value) return;
            Set(ref isBestEvluation, value);
            base.RaisePropertyChanged();
        }
    }

    private bool isGoodEvluation = false;

    /// <summary>
    /// 满意
    /// </summary>
    public bool IsGoodEvluation
    {
        get => isGoodEvluation;
        set
        {
            if (isGoodEvluation == value) return;
            Set(ref isGoodEvluation, value);
            base.RaisePropertyChanged();
        }
    }

    private bool isWorstEvluation = false;

    /// <summary>
    /// 不满意
    /// </summary>
    public bool IsWorstEvluation
    {
        get => isWorstEvluation;
        set
        {
            if (isWorstEvluation == value) return;
            Set(ref isWorstEvluation, value);
            base.RaisePropertyChanged();
        }
    }

    private bool _isReport;

    public bool IsReport
    {
        get => _isReport;
        private set
        {
            if (_isReport == value) return;
            _isReport = value;
            base.RaisePropertyChanged();
        }
    }

    private RelayCommand _submmitCommand;

    public RelayCommand SubmmitCommand
    {
        get => _submmitCommand;
        set
        {
            if (Equals(_submmitCommand, value))
                return;
            _submmitCommand = value;
            base.RaisePropertyChanged();
        }
    }


    private string? selectedContactType = null;

    public string? SelectedContactType
    {
        get => selectedContactType;
        set
        {
            if (string.Equals(selectedContactType, value, StringComparison.Ordinal))
                return;
            Set(ref selectedContactType, value);

            base.RaisePropertyChanged();
        }
    }

    public UserFeedBackViewModel()
    {
        // The predicate only looks at ContactNo; empty feedback text and a null contact type can
        // still be submitted.
        SubmmitCommand = new RelayCommand(SummitCommandHandle, () => !string.IsNullOrEmpty(ContactNo));
    }

    /// <summary>
    /// Flags are read in the order Best, Good, Worst and the first true one wins; if all are false
    /// it falls back to Best. Example: Best false with Good and Worst both true gives "Good".
    /// </summary>
    public void SummitCommandHandle()
    {
        string evalutionType = "";
        if (IsBestEvluation)
        {
            evalutionType = "Best";
        }
        else if (IsGoodEvluation)
        {
            evalutionType = "Good";
        }
        else if (IsWorstEvluation)
        {
            evalutionType = "Worst";
        }
        else
        {
            evalutionType = "Best";
        }

        AnalysisReportHelper.Report_UserFeedBack(evalutionType, FeedBack, SelectedContactType, ContactNo);
        // Closes the hosting view through HandyControl's Close routed command once the report call
        // returns.
        ControlCommands.Close?.Execute(null, null);
    }
}
