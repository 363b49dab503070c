/*
 * Drives the task-for-membership panel. Tasks and accepted task orders come from the account
 * service's 360 task calls and are turned into display items, and accepting or claiming a task
 * goes through TaskOrder. The constructor sets a first ticker line, hooks the shared timer that
 * replaces it every five seconds, wires the commands and starts InitGetListAsync, which fills
 * DownloadTask and up to three other tasks. OpenTaskCenter joins accepted entries with TaskList by
 * TaskId to get icons. Claimed rewards are kept in the local store under "TaskRewardRecords",
 * which both OpenTaskReward and TaskOrder read.
 */
using GalaSoft.MvvmLight.Command;
using HandyControl.Data;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Wallpaper.Helpers;
using Wallpaper.Models.Task360;
using Wallpaper.Views.Task360.TaskPopupWindow;
using MessageBox = HandyControl.Controls.MessageBox;
using Torlavex.UI.Mvvm;
using System.Net.NetworkInformation;
using Torlavex.Qh360Sdk.Models;
using Torlavex.AppBase.Account;
using Torlavex.Models.App;
using Torlavex.Common;
using Torlavex.AppBase;
using CommonServiceLocator;
using Torlavex.AppBase.Common;

namespace Wallpaper.ViewModels.Task360
{
    public class TaskVipViewModel : UIVm
    {
        public Qh360SdkTask _selectesTask;

        /// <summary>
        /// 选择的任务，用于显示信息以及提交订单
        /// </summary>
        public Qh360SdkTask SelectesTask
        {
            get
            {
                return _selectesTask;
            }
            set
            {
                // An equal value returns early, so no change notification is raised for it.
                if (Equals(_selectesTask, value))
                    return;

                SetValue(ref _selectesTask, value);
                OnPropertyChanged(nameof(SelectesTask));
            }
        }

        /// <summary>
        /// 获取到的所有任务
        /// </summary>
        public List<Qh360SdkTask> TaskList = new List<Qh360SdkTask>();
        /// <summary>
        /// VIP会员中心的待领取任务
        /// </summary>
        public List<Qh360SdkTaskCenter> TaskCenterList = new List<Qh360SdkTaskCenter>();
        /// <summary>
        /// VIP会员中心右侧待领取任务，三个直接显示到右侧
        /// </summary>
        [ObservableObject]
        public ObservableCollection<TaskInfoDetail> GameTaskCollection { get; set; } = new ObservableCollection<TaskInfoDetail>();
        [ObservableObject]
        public TaskInfoDetail DownloadTask { get; set; } = new TaskInfoDetail();
        /// <summary>
        /// 任务中心，VIP会员中心左下角任务完成度
        /// </summary>
        [ObservableObject]
        public ObservableCollection<TaskCenterItem> TaskCenterCollection { get; set; } = new ObservableCollection<TaskCenterItem>();
        /// <summary>
        /// 任务领取记录
        /// </summary>
        public ObservableCollection<TaskRewardRecord> TaskRewardRecords = new ObservableCollection<TaskRewardRecord>();


        /// <summary>
        /// 打开任务中心Command
        /// </summary>
        [ObservableObject]
        public ICommand OpenTaskCenterCommand { get; set; }
        /// <summary>
        /// 打开任务奖品领取Command
        /// </summary>
        [ObservableObject]
        public ICommand OpenTaskRewardCommand { get; set; }
        /// <summary>
        /// 完成任务Command
        /// </summary>
        [ObservableObject]
        public ICommand TaskOrderCommand { get; set; }
        /// <summary>
        /// 打开活动规则说明Command
        /// </summary>
        [ObservableObject]
        public ICommand OpenTaskRulesCommand { get; set; }

        public TaskVipViewModel()
        {
            ChangeRewardReportTip();
            _ChangePurchaseTimer.Tick += DispatcherTimer_Tick;
            _ChangePurchaseTimer.Start();
            OpenTaskCenterCommand = new RelayCommand(OpenTaskCenter);
            OpenTaskRewardCommand = new RelayCommand(OpenTaskReward);
            TaskOrderCommand = new RelayCommand<TaskInfoDetail>(TaskOrder);
            OpenTaskRulesCommand = new RelayCommand(OpenTaskRules);
            // Not awaited; the method contains no await, so its loading runs to completion inside
            // the constructor, and any exception it throws is captured in the returned task rather
            // than thrown here.
            InitGetListAsync();
        }

        /// <summary>
        /// Static, so one timer is shared by every instance. Each constructed instance adds its own
        /// Tick handler and calls Start, and all subscribed instances refresh their RewardReport
        /// together.
        /// </summary>
        private static readonly DispatcherTimer _ChangePurchaseTimer =
        new DispatcherTimer(DispatcherPriority.Render)
        {
            Interval = TimeSpan.FromMilliseconds(5000)
        };

        private void DispatcherTimer_Tick(object sender, EventArgs e)
        {
            ChangeRewardReportTip();
        }

        private string _rewardReport;
        public string RewardReport
        {
            get
            {
                return _rewardReport;
            }
            set
            {
                if (string.Equals(_rewardReport, value, StringComparison.Ordinal))
                    return;

                SetValue(ref _rewardReport, value);
                OnPropertyChanged(nameof(RewardReport));
            }
        }

        List<string> PhoneNumSegment = new List<string>()
        {
            "135", "136", "137", "138","139","150", "151", "152", "157", "158", "159"
        };
        List<string> VipTypeDesc = new List<string>()
        {
            "3天会员", "7天会员", "30天会员","2年会员"
        };
        public void ChangeRewardReportTip()
        {
            Random random = new Random();
            // Next's upper bound is exclusive: the code is 1000–9998, the description index is 0–2
            // and the prefix index is 0–9.
            int randomCode = random.Next(1000, 9999);
            int randomVip = random.Next(0, 3);
            int randomPhoneNum = random.Next(0, 10);
            // Example: prefix index 3, code 4821 and description index 1 give
            // "恭喜138****4821成功领取7天会员".
            RewardReport = "恭喜" + PhoneNumSegment[randomPhoneNum] + "****" + randomCode + "成功领取" + VipTypeDesc[randomVip];
        }
        public async Task InitGetListAsync()
        {
            // Both lists are replaced on every call; OpenTaskCenter later uses TaskList to look up
            // icons by TaskId.
            TaskList = AppManager.Current.Account.Qh360GetTaskList(30);
            TaskCenterList = AppManager.Current.Account.Qh360GetTastCenterList(30);
            // The download task is located by TaskName here, while the loop below leaves tasks out
            // by TaskDesc.
            var downloadTaskTemp = TaskList.Where(t => t.TaskName.Contains("下载")).FirstOrDefault();  //查找下载任务信息
            if (downloadTaskTemp != null)
            {
                // TaskIcon must be an absolute URI string; a relative or malformed one makes the
                // Uri constructor throw.
                DownloadTask.TaskIcon = new BitmapImage(new Uri(downloadTaskTemp.TaskIcon));
                DownloadTask.TaskSpecification = downloadTaskTemp.TaskDesc;
                DownloadTask.VipType = VipType.YearVip;
                DownloadTask.TaskId = downloadTaskTemp.TaskId;
            }
            else //没有则添加默认
            {
                // Without a download task, the fixed entry shows "暂无" and keeps no TaskId or icon.
                DownloadTask.TaskSpecification = "暂无";
                DownloadTask.VipType = VipType.YearVip;
            }
            foreach (var task in TaskList)
            {
                if (!task.TaskDesc.Contains("下载")) //下载任务在右侧固定置顶显示
                {
                    // Mapping by name: "30天会员" gives MonthVip, "2年会员" gives TwoYearVip, and "7天会员"
                    // or any other name stays YearVip. TaskOrder later picks the trial code from
                    // this VipType.
                    VipType tasktype = VipType.YearVip;
                    if (task.TaskName.Contains("7天会员"))
                    {
                        tasktype = VipType.YearVip;
                    }
                    else if (task.TaskName.Contains("30天会员"))
                    {
                        tasktype = VipType.MonthVip;
                    }
                    else if (task.TaskName.Contains("2年会员"))
                    {
                        tasktype = VipType.TwoYearVip;
                    }
                    GameTaskCollection.Add(new TaskInfoDetail
                    {
                        TaskIcon = new BitmapImage(new Uri(task.TaskIcon)),
                        TaskSpecification = task.TaskDesc,
                        VipType = tasktype,
                        TaskId = task.TaskId
                    });
                }

                // Checked after every task, skipped ones included, so the loop stops as soon as
                // three items exist; with five eligible tasks, only the first three in TaskList
                // order are shown.
                if (GameTaskCollection.Count == 3)  //只显示3条
                    break;
            }
        }
        public async void OpenTaskCenter()
        {

            AnalysisReportHelper.ReportQhTaskStimulateEvent("TaskVipView", "打开任务中心");
            // Cleared and refilled from a fresh center list on each call, and the same collection
            // instance is handed to every TaskCenterListWindow opened.
            TaskCenterCollection.Clear();
            TaskCenterList = AppManager.Current.Account.Qh360GetTastCenterList(30);
            foreach (var task in TaskCenterList)
            {
                //是下载任务不显示
                if (task.TaskDesc.Contains("下载"))
                    continue;
                var TaskInfo = TaskList.FirstOrDefault(t => t.TaskId == task.TaskId); //根据taskId查询对应信息
                // Entries whose TaskId is not in TaskList are left out, since the icon comes from
                // that task.
                if (TaskInfo == null)
                    continue;
                TaskCenterItem taskCenterItem = new TaskCenterItem
                {
                    Orderid = task.OrderId,
                    TaskContent = task.TaskInfo.TaskContent,
                    TaskStatus = task.TaskStatus,
                    TaskSpecification = task.TaskDesc,
                    TaskIcon = new BitmapImage(new Uri(TaskInfo.TaskIcon))
                };
                TaskCenterCollection.Add(taskCenterItem);
            }
            new TaskCenterListWindow(TaskCenterCollection).Show();
        }

        /// <summary>
        /// 查看活动规则
        /// </summary>
        public void OpenTaskRules()
        {
            AnalysisReportHelper.ReportQhTaskStimulateEvent("TaskVipView", "打开活动规则");
            TaskActivityRulesWindow Window = new TaskActivityRulesWindow();
            Window.Owner = Application.Current.MainWindow;
            Window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // Shown modally over the main window, so the caller waits here until it closes.
            Window.ShowDialog();
        }
        /// <summary>
        /// 获取任务奖品的领取情况
        /// </summary>
        public void OpenTaskReward()
        {
            AnalysisReportHelper.ReportQhTaskStimulateEvent("TaskVipView", "打开领取记录");
            // Overwrites the TaskRewardRecords field with what TaskOrder saved under the same key;
            // the window then shows that collection without blocking.
            AppManager.Current.DataManager.LocalStore.TryGet("TaskRewardRecords", out TaskRewardRecords);
            TaskRewardClaimWindow Window = new TaskRewardClaimWindow(TaskRewardRecords);
            Window.Owner = Application.Current.MainWindow;
            Window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            Window.Show();
        }
        public async void TaskOrder(TaskInfoDetail task)
        {
            AnalysisReportHelper.ReportQhTaskStimulateEvent("TaskVipView", "领取任务");
            try
            {
                bool TaskCompletion = false;
                // Fetched fresh, so the decision below reflects the accepted tasks as the service
                // reports them now.
                TaskCenterList = AppManager.Current.Account.Qh360GetTastCenterList(30);
                var AlreadyTask = TaskCenterList.FirstOrDefault(t => t.TaskId == task.TaskId);
                string id = AppManager.Current.Account.User.LoginId;
                TaskCenterItem taskcenterItem;
                // No center entry for this TaskId means the task has not been accepted yet, so an
                // order is submitted for it and shown with status 0.
                if (AlreadyTask == null)//没接受任务，先接受任务
                {
                    Qh360TaskOrder qh360TaskOrderConfig = new Qh360TaskOrder()
                    {
                        TaskId = task.TaskId,
                        GoodsId = "01475", //默认领取品牌会员
                        GoodsDesc = "TaskVip",//任务来源 TaskVip
                        SecondTimeOut = 30
                    };

                    //提交一个任务订单
                    var taskOrder = AppManager.Current.Account.Qh360GetTaskOrder(qh360TaskOrderConfig);
                    taskcenterItem = new TaskCenterItem
                    {
                        Orderid = taskOrder.OrderId,
                        TaskContent = taskOrder.TaskInfo.TaskContent,
                        TaskStatus = 0, //刚接受任务，0
                        VipType = task.VipType,
                        TaskSpecification = task.TaskSpecification
                    };
                    AnalysisReportHelper.ReportQhTaskInfoEvent("Accept", task.TaskId, taskOrder.OrderId);
                }
                else//接受过任务
                {
                    // Status 1 counts as completed; any other status just reopens the receive
                    // window with the existing order.
                    TaskCompletion = AlreadyTask.TaskStatus == 1 ? true : false;
                    if (TaskCompletion)
                    {
                        AppManager.Current.DataManager.LocalStore.TryGet("TaskRewardRecords", out TaskRewardRecords);
                        // A missing store entry starts a new collection, so the first reward can
                        // still be recorded.
                        if (TaskRewardRecords == null)
                        {
                            TaskRewardRecords = new ObservableCollection<TaskRewardRecord>();
                        }
                        var RewardRecord = TaskRewardRecords?.FirstOrDefault(t => t.TaskId == task.TaskId);  //查找任务的领取情况
                        // A reward is redeemed only when no record exists for this TaskId, so each
                        // task pays out once per local store.
                        if (RewardRecord == null)
                        {
                            string TrialCode;
                            // The trial code depends on the VipType set when the list was built:
                            // YearVip, MonthVip and TwoYearVip each have their own code, and any
                            // other type uses the year code.
                            switch (task.VipType)
                            {
                                case VipType.YearVip:
                                    TrialCode = "<YEAR_TRIAL_CODE>"; //代金券，领取体验年
                                    break;
                                case VipType.MonthVip:
                                    TrialCode = "<MONTH_TRIAL_CODE>"; //代金券，领取体验月
                                    break;
                                case VipType.TwoYearVip:
                                    TrialCode = "<TWO_YEAR_TRIAL_CODE>"; //代金券
                                    break;
                                default:
                                    TrialCode = "<YEAR_TRIAL_CODE>";
                                    break;
                            }
                            bool IsSuccess = await AppManager.Current.Account.UseVipTrialCodeAsync(TrialCode);
                            // Only a successful redemption is recorded and saved; on failure
                            // nothing is stored, so a later click tries again.
                            if (IsSuccess)
                            {
                                TaskRewardRecords.Add(new TaskRewardRecord
                                {
                                    TaskId = task.TaskId,
                                    VipTypeDesc = task.VipType,
                                    RewardClaimTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm")
                                });
                                // The whole collection is written back under the same key that
                                // OpenTaskReward reads.
                                AppManager.Current.DataManager.LocalStore.TrySet("TaskRewardRecords", TaskRewardRecords);
                                AnalysisReportHelper.ReportQhTaskInfoEvent("Rewarded", task.TaskId, AlreadyTask.OrderId);
                            }
                        }
                    }
                    // Built for both completed and pending accepted tasks, reusing the existing
                    // order id and status.
                    taskcenterItem = new TaskCenterItem
                    {
                        Orderid = AlreadyTask.OrderId,  //已接受任务，把derid赋值过去
                        TaskContent = AlreadyTask.TaskInfo.TaskContent,
                        TaskStatus = AlreadyTask.TaskStatus,
                        VipType = task.VipType,
                        TaskSpecification = task.TaskSpecification
                    };
                }
                //弹出任务领取窗口，并更新
                TaskReceiveWindow window = new TaskReceiveWindow(taskcenterItem, TaskCompletion);
                // The window receives the completion flag, which stays false for a newly accepted
                // task.
                window.Show();
            }
            catch (Exception ex)
            {
                // Any failure in fetching, ordering or redeeming ends here: the user sees a retry
                // message and the exception is logged.
                var info = new MessageBoxInfo
                {
                    Message = "领取失败，请稍后再试",
                    Caption = "温馨提示",
                    Button = System.Windows.MessageBoxButton.YesNo,
                    IconBrushKey = "AccentBrush",
                    IconKey = "AskGeometry",
                    StyleKey = "MessageBoxCustom"
                };
                MessageBox.Show(info);
                TorlavexDev.Logger.Error(ex, "360任务");
            }
        }

        public async void GetTaskOrderStatus(string TaskId)
        {
            long orderId = 1;
            //查询订单信息
            var taskOrderStatus = AppManager.Current.Account.Qh360TaskOrderStatus(
                new Torlavex.Qh360Sdk.Models.Qh360SdkTaskOrderStatusRequest()
                {
                    TaskOrderId = orderId,
                    SecondTimeOut = 3
                }
            );
        }
    }
}
