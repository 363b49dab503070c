/*
 * Bindable data holders for a task centre: TaskCenterItem for one listed task, TaskRewardRecord
 * for one claimed reward, TaskInfoDetail for one task's detail view, and TaskVipModel, which holds
 * nothing. Every property setter follows the same pattern on the UIVm base: it returns early when
 * the new value equals the stored one, otherwise it stores the value through SetValue and raises
 * OnPropertyChanged with the property's name. Strings compare ordinally, images with
 * object.Equals, and numbers and VipType with ==, so assigning an equal value raises no
 * notification.
 */
using Torlavex.Models.App;
using Torlavex.UI.Mvvm;
using System;
using System.Windows.Media.Imaging;

namespace Wallpaper.Models.Task360
{
    /// <summary>
    /// Has only an empty constructor and no members.
    /// </summary>
    internal class TaskVipModel
    {
        public TaskVipModel()
        {
        }
    }

    /// <summary>
    /// 任务项目
    /// </summary>
    public class TaskCenterItem : UIVm
    {
        #region 机器
        /// <summary>
        /// id
        /// </summary>
        private long _orderid;

        public long Orderid
        {
            get => _orderid;
            set
            {
                // The early return means re-assigning the same id sends no change notification to
                // bindings.
                if (_orderid == value) return;
                SetValue(ref _orderid, value);
                OnPropertyChanged(nameof(Orderid));
            }
        }

        /// <summary>
        /// 描述
        /// </summary>
        private string _taskContent;

        public string TaskContent
        {
            get => _taskContent;
            set
            {
                // Ordinal comparison is case-sensitive, so changing "Done" to "done" counts as a
                // change and notifies.
                if (string.Equals(_taskContent, value, StringComparison.Ordinal)) return;
                SetValue(ref _taskContent, value);
                OnPropertyChanged(nameof(TaskContent));
            }
        }

        /// <summary>
        /// 任务状态
        /// </summary>
        private int _taskStatus;

        public int TaskStatus
        {
            get => _taskStatus;
            set
            {
                // Status is a raw int; no range is checked here.
                if (_taskStatus == value) return;
                SetValue(ref _taskStatus, value);
                OnPropertyChanged(nameof(TaskStatus));
            }
        }

        /// <summary>
        /// 任务需求
        /// </summary>
        private string _taskSpecification;

        public string TaskSpecification
        {
            get => _taskSpecification;
            set
            {
                if (string.Equals(_taskSpecification, value, StringComparison.Ordinal)) return;
                SetValue(ref _taskSpecification, value);
                OnPropertyChanged(nameof(TaskSpecification));
            }
        }

        /// <summary>
        /// 任务图标
        /// </summary>
        private BitmapImage _taskIcon;

        public BitmapImage TaskIcon
       {
            get => _taskIcon;
            set
            {
                // object.Equals treats two nulls as equal and otherwise calls the instance Equals,
                // so assigning the same BitmapImage instance again does nothing.
                if (Equals(_taskIcon, value)) return;
                SetValue(ref _taskIcon, value);
                OnPropertyChanged(nameof(TaskIcon));
            }
        }


        /// <summary>
        /// VIP类型
        /// </summary>
        private VipType _vipType;

        public VipType VipType
        {
            get => _vipType;
            set
            {
                if (_vipType == value) return;
                SetValue(ref _vipType, value);
                OnPropertyChanged(nameof(VipType));
            }
        }

        #endregion
    }

    /// <summary>
    /// 任务领取记录
    /// </summary>
    public class TaskRewardRecord : UIVm
    {
        #region 机器

        /// <summary>
        /// vip类型描述
        /// </summary>
        private VipType _vipTypeDesc;
        /// <summary>
        /// Despite its name, this holds a VipType value, not text.
        /// </summary>
        public VipType VipTypeDesc
        {
            get => _vipTypeDesc;
            set
            {
                if (_vipTypeDesc == value) return;
                SetValue(ref _vipTypeDesc, value);
                OnPropertyChanged(nameof(VipTypeDesc));
            }
        }

        /// <summary>
        /// 奖励领取时间
        /// </summary>
        private string _rewardClaimTime;

        /// <summary>
        /// Claim time is kept as a string, so no date parsing or validation happens here.
        /// </summary>
        public string RewardClaimTime
        {
            get => _rewardClaimTime;
            set
            {
                if (string.Equals(_rewardClaimTime, value, StringComparison.Ordinal)) return;
                SetValue(ref _rewardClaimTime, value);
                OnPropertyChanged(nameof(RewardClaimTime));
            }
        }

        /// <summary>
        /// 任务ID
        /// </summary>
        private string _taskId;

        /// <summary>
        /// TaskId is a string here, while TaskCenterItem identifies tasks by the long Orderid;
        /// nothing in these classes converts between the two.
        /// </summary>
        public string TaskId
        {
            get => _taskId;
            set
            {
                if (string.Equals(_taskId, value, StringComparison.Ordinal)) return;
                SetValue(ref _taskId, value);
                OnPropertyChanged(nameof(TaskId));
            }
        }

        #endregion
    }

    /// <summary>
    /// 任务详情
    /// </summary>
    public class TaskInfoDetail : UIVm
    {
        #region 机器

        /// <summary>
        /// vip类型
        /// </summary>
        private VipType _vipType;
        /// <summary>
        /// TaskInfoDetail repeats TaskCenterItem's VipType, TaskSpecification and TaskIcon
        /// properties with identical setter logic, so a change to that pattern must be made in both
        /// classes.
        /// </summary>
        public VipType VipType
        {
            get => _vipType;
            set
            {
                if (_vipType == value) return;
                SetValue(ref _vipType, value);
                OnPropertyChanged(nameof(VipType));
            }
        }

        /// <summary>
        /// 任务需求
        /// </summary>
        private string _taskSpecification;

        public string TaskSpecification
        {
            get => _taskSpecification;
            set
            {
                if (string.Equals(_taskSpecification, value, StringComparison.Ordinal)) return;
                SetValue(ref _taskSpecification, value);
                OnPropertyChanged(nameof(TaskSpecification));
            }
        }

        /// <summary>
        /// 任务图标
        /// </summary>
        private BitmapImage _taskIcon;

        public BitmapImage TaskIcon
        {
            get => _taskIcon;
            set
            {
                if (Equals(_taskIcon, value)) return;
                SetValue(ref _taskIcon, value);
                OnPropertyChanged(nameof(TaskIcon));
            }
        }

        /// <summary>
        /// 任务ID
        /// </summary>
        private string _taskId;

        /// <summary>
        /// Uses the same string id type as TaskRewardRecord.TaskId.
        /// </summary>
        public string TaskId
        {
            get => _taskId;
            set
            {
                if (string.Equals(_taskId, value, StringComparison.Ordinal)) return;
                SetValue(ref _taskId, value);
                OnPropertyChanged(nameof(TaskId));
            }
        }
        #endregion
    }
}
