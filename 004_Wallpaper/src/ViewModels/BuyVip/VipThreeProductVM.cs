using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using GalaSoft.MvvmLight.Command;
using Torlavex.AppBase;
using Torlavex.AppBase.Pay;
using Torlavex.Models.App;
using Wallpaper.Config;  
using Wallpaper.Helpers;
using Wallpaper.Models;
using Wallpaper.Views.Task360;
using Wallpaper.Enums;

namespace Wallpaper.ViewModels.BuyVip
{
    /// <summary>
    /// 购买会员页面 vm
    /// </summary>
    public class VipThreeProductVM : GoodsWindowVm
    {
        private static int _openCount;
        private bool _hasCountedOpen;
        private decimal _envelopePrice = 0m;
        private bool _isSecondOrLaterOpen;
        /// <summary>
        /// 是否为第二次或之后打开购买会员页面
        /// </summary>
        public bool IsSecondOrLaterOpen
        {
            get => _isSecondOrLaterOpen;
            set
            {
                if (_isSecondOrLaterOpen == value)
                {
                    return;
                }

                SetValue(ref _isSecondOrLaterOpen, value);
                OnPropertyChanged("IsSecondOrLaterOpen");
            }
        }

        private bool _isEnvelopeApplied;
        private bool _envelopeSwellingEnable;
        /// <summary>
        /// 是否启用新年公益红包划过显示
        /// </summary>
        public bool EnvelopeSwellingEnable
        {
            get
            {
                return _envelopeSwellingEnable;
            }

            set
            {
                if (_envelopeSwellingEnable == value)
                {
                    return;
                }
                SetValue(ref _envelopeSwellingEnable, value);
                OnPropertyChanged("EnvelopeSwellingEnable");
            }
        }
        private string _beginDiscount;
        /// <summary>
        /// 开始优惠折扣 
        /// </summary>
        public string BeginDiscount
        {
            get => _beginDiscount;
            set
            {
                if (string.Equals(_beginDiscount, value))
                {
                    return;
                }

                SetValue(ref _beginDiscount, value);
                OnPropertyChanged("BeginDiscount");
            }
        }
        private string _endDiscount = "??";

        /// <summary>
        /// 最终优惠折扣 
        /// </summary>
        public string EndDiscount
        {
            get => _endDiscount;
            set
            {
                if (string.Equals(_endDiscount, value))
                {
                    return;
                }

                SetValue(ref _endDiscount, value);
                OnPropertyChanged("EndDiscount");
            }
        }

        private bool _isEndDiscountChanged;
        /// <summary>
        /// 最终优惠折扣是否已变化
        /// </summary>
        public bool IsEndDiscountChanged
        {
            get => _isEndDiscountChanged;
            set
            {
                if (_isEndDiscountChanged == value)
                {
                    return;
                }

                SetValue(ref _isEndDiscountChanged, value);
                OnPropertyChanged("IsEndDiscountChanged");
            }
        }

        private string _envelopeGoodId = string.Empty;
        /// <summary>
        /// Starts as ReceivedAlready, so the countdown expiry moves it to Expired even if nothing
        /// was claimed.
        /// </summary>
        private CouponState _couponState = CouponState.ReceivedAlready;
        public CouponState CouponState
        {
            get => _couponState;
            set
            {
                if (_couponState == value)
                {
                    return;
                }

                _couponState = value;
                this.OnPropertyChanged(nameof(CouponState));
                SetValue(ref _couponState, value);
            }
        }

        private bool _isAllPayTypeFailed;
        /// <summary>
        /// 是否所有支付方式都失败
        /// </summary>
        public bool IsAllPayTypeFailed
        {
            get => _isAllPayTypeFailed;
            set
            {
                if (_isAllPayTypeFailed == value)
                {
                    return;
                }

                SetValue(ref _isAllPayTypeFailed, value);
                OnPropertyChanged("IsAllPayTypeFailed");
            }
        }
        public override bool CanOpen
        {
            get
            {
                // Hidden for permanent VIPs and for one specific account type.
                return  !AppManager.Current.Account.User.IsPermanentVip && AppManager.Current.Account.User.AccountType !=Torlavex.Models.App.AccountType.VipType242;  
            }
        }

        #region Command
        private RelayCommand _loginCommand;
        /// <summary>
        /// 点击登录 
        /// </summary>
        public RelayCommand LoginCommand
        {
            get => _loginCommand;
            set
            {
                if (Equals(_loginCommand, value))
                {
                    return;
                }

                _loginCommand = value;
                OnPropertyChanged("LoginCommand");
            }
        }
        private RelayCommand _claimDiscountsCommand;
        /// <summary>
        /// 点击领取优惠券 
        /// </summary>
        public RelayCommand ClaimDiscountsCommand
        {
            get => _claimDiscountsCommand;
            set
            {
                if (Equals(_claimDiscountsCommand, value))
                {
                    return;
                }

                _claimDiscountsCommand = value;
                OnPropertyChanged("ClaimDiscountsCommand");
            }
        }

        private RelayCommand _closeEnvelopeSwellingCommand;
        /// <summary>
        /// 关闭
        /// </summary>
        public RelayCommand CloseEnvelopeSwellingCommand
        {
            get => _closeEnvelopeSwellingCommand;
            set
            {
                if (Equals(_closeEnvelopeSwellingCommand, value))
                {
                    return;
                }
                _closeEnvelopeSwellingCommand = value;
                OnPropertyChanged("CloseEnvelopeSwellingCommand");
            }
        }
        private RelayCommand _envelopeSwellingCommand;

        /// <summary>
        /// 新年公益红包划过显示
        /// </summary>
        public RelayCommand EnvelopeSwellingCommand
        {
            get => _envelopeSwellingCommand;
            set
            {
                if (Equals(_envelopeSwellingCommand, value))
                {
                    return;
                }
                _envelopeSwellingCommand = value;
                OnPropertyChanged("EnvelopeSwellingCommand");
            }
        }
         

         
        private RelayCommand _loginOutCommand;
        /// <summary>
        /// 退出登录 
        /// </summary>
        public RelayCommand LoginOutCommand
        {
            get => _loginOutCommand;
            set
            {
                if (Equals(_loginOutCommand, value))
                {
                    return;
                }

                _loginOutCommand = value;
                OnPropertyChanged("LoginOutCommand");
            }
        }
         
        private RelayCommand _task360Command;
        /// <summary>
        ///  点击任务领永久
        /// </summary>
        public RelayCommand Task360Command
        {
            get => _task360Command;
            set
            {
                if (Equals(_task360Command, value))
                {
                    return;
                }

                _task360Command = value;
                OnPropertyChanged("Task360Command");
            }
        }
        #endregion Command
         

        public VipThreeProductVM()
        { 
            ClaimDiscountsCommand = new RelayCommand(new Action(ClaimDiscounts));
            Task360Command = new RelayCommand(new Action(Task360GetTask));
            LoginCommand = new RelayCommand(new Action(OnLogin));
            CloseEnvelopeSwellingCommand = new RelayCommand(new Action(CloseEnvelopeSwelling));
            EnvelopeSwellingCommand = new RelayCommand(async () => await EnvelopeSwelling());
            // The countdown starts here, at construction, not when the window opens.
            _dispatcherTimer.Tick += DispatcherTimer_Tick;
            _dispatcherTimer.Start();
            CreateComment();
            ChangeVipBuyText();
       
            // Both branches set the same value.
            switch (AppConfigManager.PackageChannel)
            {
                case PublishPlatform.ElectronicCommerce: //大通路
                    RetainPrice = 10;
                    break;
                default:
                    RetainPrice = 10;
                    break;

            }
        }
        private double _retainPrice = 10;
        /// <summary>
        /// Read once from the persisted coupon flag. ClaimDiscounts updates it afterwards.
        /// </summary>
        private string _userState = ConfigHelper.Instance.IsGetCoupon ? "待使用" : "待领取";
        /// <summary>
        /// 打开任务页面
        /// </summary>
        private void Task360GetTask()
        { 
            AnalysisReportHelper.ReportQhTaskStimulateEvent("DefaultVipView", "打开任务页面");
            var taskVipView = new TaskVipView();
            // Owned by the main window, because this dialog closes before the task view is shown.
            taskVipView.Owner = System.Windows.Application.Current.MainWindow;
            this.Window?.Close(); 
            taskVipView.Show();
        }
        /// <summary>
        /// 登录
        /// </summary>
        private async void OnLogin()
        {
            // The click is reported after the login call completes.
            await Torlavex.AppBase.AppManager.Current.Account.LoginAsync(null);
            AnalysisReportHelper.Report_LoginBtn("VIP界面");
        }

        private string _vipBuyText;
        /// <summary>
        /// 会员购买文本
        /// </summary>
        public string VipBuyText
        {
            get => _vipBuyText;
            set
            {
                if (string.Equals(_vipBuyText, value))
                {
                    return;
                }

                SetValue(ref _vipBuyText, value);
                OnPropertyChanged("VipBuyText");
            }
        }

        /// <summary>
        /// 多返红包
        /// </summary>
        public double RetainPrice
        {
            get => _retainPrice;
            set
            {
                if (_retainPrice == value)
                {
                    return;
                }
                SetValue(ref _retainPrice, value);
                OnPropertyChanged("RetainPrice");
            }
        }
        /// <summary>
        /// 用户状态
        /// </summary>
        public string UserState
        {
            get => _userState;
            set
            {
                if (string.Equals(_userState, value))
                {
                    return;
                }

                _userState = value;
                this.OnPropertyChanged(nameof(UserState));
                SetValue(ref _userState, value);
            }
        }
        private ObservableCollection<CommentModel> _commentItems = new ObservableCollection<CommentModel>();

        /// <summary>
        /// 会员常见问题
        /// </summary>
        public ObservableCollection<CommentModel> CommentItems
        {
            get => _commentItems;
            set
            {
                if (Equals(_commentItems, value))
                {
                    return;
                }
                _commentItems = value;
                OnPropertyChanged("CommentItems");
            }
        }
        /// <summary>
        /// Ticks every 40 ms at Render priority so the millisecond digits of the countdown keep
        /// moving.
        /// </summary>
        private DispatcherTimer _dispatcherTimer = new DispatcherTimer(DispatcherPriority.Render) { Interval = TimeSpan.FromMilliseconds(40) };  
        /// <summary>
        /// Fixed at construction: the countdown always ends five minutes after this view model is
        /// created, whenever the window is shown.
        /// </summary>
        private DateTime endTime = DateTime.Now.AddMinutes(5);   
       

        /// <summary>
        /// 循环显示会员购买文本
        /// </summary>
        public void ChangeVipBuyText()
        {
            // Runs an endless loop on the thread pool that never stops, even after the window
            // closes. It sets a new notice every three seconds.
            Task.Run(async () =>
            {
                var idList = new List<string> { "150", "152", "155", "156", "157", "158", "159",
              "170", "176", "177", "178", "182", "183", "184", "187", "188", "133", "153", "180",
              "181", "189", "134", "135", "136", "137", "138" };
                while (true)
                {
                    var number = new Random();
                    var end = new Random();
                    // The notice is built from a random entry of idList and a random number. It is
                    // not taken from any order.
                    VipBuyText = $"{idList[number.Next(0, 25)]}****{end.Next(0, 9999).ToString()}购买了永久会员";
                    await Task.Delay(3000);
                }
            });
        }

     

        private string _firstNum = "0";
        private string _secondNum = "0";
        private string _thirdNum = "0";
        private string _fourthNum = "0";
        private string _fiveNum = "0";

        /// <summary>
        /// 评论
        /// </summary>
        public void CreateComment()
        {
            // The questions, answers and avatar images are fixed text and bundled images. They are
            // not loaded from users.
            CommentItems.Add(new CommentModel()
            {
                Question = "这个永久是付完钱之后，一直可以用吗？",
                Answer = "是的，我都用了好几年了，没有再付过钱，一直在新增功能，也没有额外收费。",

                QuestionImage = ImageSourceHelper.GetBitImageSource(@"pack://application:,,,/Wallpaper;component/Images/FakeHeadImage/1.jpeg"),
                AnswerImage = ImageSourceHelper.GetBitImageSource(@"pack://application:,,,/Wallpaper;component/Images/FakeHeadImage/2.jpeg"),
            });
            CommentItems.Add(new CommentModel()
            {
                Question = "购买会员后还会有其他付费项吗？",
                Answer = "购买后没有其他限制了，所有功能和壁纸都可以使用，后面我看每周都在更新壁纸。",

                QuestionImage = ImageSourceHelper.GetBitImageSource(@"pack://application:,,,/Wallpaper;component/Images/FakeHeadImage/3.jpeg"),
                AnswerImage = ImageSourceHelper.GetBitImageSource(@"pack://application:,,,/Wallpaper;component/Images/FakeHeadImage/4.jpeg"),
            });
            CommentItems.Add(new CommentModel()
            {
                Question = "会员买了之后，可以几台设备用呢？",
                Answer = "没看到有限制，我工作有几台电脑，目前共用一个会员都没有限制，都能同时使用。",

                QuestionImage = ImageSourceHelper.GetBitImageSource(@"pack://application:,,,/Wallpaper;component/Images/FakeHeadImage/5.jpeg"),
                AnswerImage = ImageSourceHelper.GetBitImageSource(@"pack://application:,,,/Wallpaper;component/Images/FakeHeadImage/6.jpeg"),
            });


        }


        public string FirstNum
        {
            get => _firstNum;
            set
            {
                if (_firstNum != value)
                {
                    SetValue(ref _firstNum, value);
                }
                OnPropertyChanged("FirstNum");
            }
        }

        public string SecondNum
        {
            get => _secondNum;
            set
            {
                if (_secondNum != value)
                {
                    SetValue(ref _secondNum, value);
                }
                OnPropertyChanged("SecondNum");
            }
        }

        public string ThirdNum
        {
            get => _thirdNum;
            set
            {
                if (_thirdNum != value)
                {
                    SetValue(ref _thirdNum, value);
                }
                OnPropertyChanged("ThirdNum");
            }
        }
        public string FourthNum
        {
            get => _fourthNum;
            set
            {
                if (_fourthNum != value)
                {
                    SetValue(ref _fourthNum, value);
                }
                OnPropertyChanged("FourthNum");
            }
        }

        public string FiveNum
        {
            get => _fiveNum;
            set
            {
                if (_fiveNum != value)
                {
                    SetValue(ref _fiveNum, value);
                }
                OnPropertyChanged("FiveNum");
            }
        }
        private void DispatcherTimer_Tick(object sender, EventArgs e)
        {
            CaculateTime();
        }

        /// <summary>
        /// 计算时间
        /// </summary>
        private void CaculateTime()
        {
            DateTime currentTime = DateTime.Now;

            TimeSpan timeDifference = endTime - currentTime;

            int daysDifference = timeDifference.Days;
            int hoursDifference = timeDifference.Hours;
            int minutesDifference = timeDifference.Minutes;
            int secondsDifference = timeDifference.Seconds;
            int millisecondsDifference = timeDifference.Milliseconds;

            // After the end time all fields show zeros and the timer stops for good. Only a coupon
            // in ReceivedAlready becomes Expired, so the default state expires too.
            if (DateTime.Now > endTime)
            {
                FirstNum = "00";
                SecondNum = "00";
                ThirdNum = "00";
                FourthNum = "00";
                FiveNum = "000";
                _dispatcherTimer.Stop();
                if (CouponState == CouponState.ReceivedAlready)
                {
                    UserState = "已过期";
                    CouponState = CouponState.Expired;
                }
            }
            else
            {
                // Fields come from the remaining TimeSpan. With 2 min 3.5 s left, they read "00",
                // "00", "02", "03", "500". Days stay "00" inside a five-minute window.
                FirstNum = string.Format("{0:D2}", daysDifference);
                SecondNum = string.Format("{0:D2}", hoursDifference);
                ThirdNum = string.Format("{0:D2}", minutesDifference);
                FourthNum = string.Format("{0:D2}", secondsDifference);
                FiveNum = string.Format("{0:D2}", millisecondsDifference);
            }
        }

        /// <summary>
        /// 加载商品
        /// </summary>
        /// <returns></returns>
        protected override async Task LoadGoodsAsync()
        {
            IsGoodsLoading = true;
            try
            {
                var priceIds = GetPriceIds();
                var array = await AppManager.Current.Payment.GetGoodsByIdsAsync(priceIds);
                //处理商品显示
                UpdateGoods(array);

                // Sorted after UpdateGoods and by price descending, so the most expensive goods
                // comes first and becomes the default selection.
                array = array.OrderByDescending(p => p.Price).ToArray();
                GoodsCollection.Clear();
                foreach (var item in array)
                {
                    GoodsCollection.Add(item);
                }

                SelectedGoods = GoodsCollection.FirstOrDefault();

                TryShowEnvelopeSwelling();

                // Interlocked because the static counter is shared across instances. Every call of
                // this method counts, and the offer config is loaded from the second count on.
                var count = Interlocked.Increment(ref _openCount);
                IsSecondOrLaterOpen = count >= 2;
                if (IsSecondOrLaterOpen)
                {
                    LoadEnvelopeSwellingConfig();
                }
            }
            catch
            {
                // Any failure in fetching or labelling falls back to demo goods. IsGoodsLoading is
                // then still reset below.
                ShowDemoGoods();
            }
            IsGoodsLoading = false;
        }

        /// <summary>
        /// 加载二维码
        /// </summary>
        /// <returns></returns>
        protected override async Task LoadQrcodeAsync()
        {
            //不是登录状态， 或商品没加载完
            if (AppManager.Current.Account.IsLogin == false
                || IsQrcodePayMode == false
                || string.IsNullOrWhiteSpace(SelectedGoods?.Id))
            {
                return;
            }

            IsQrcodeLoading = true;
            QrcodeError = false;
            try
            {
                // The price sent is the selected goods' price. After an envelope apply, that is
                // the envelope price.
                var order = new OrderInfo()
                {
                    GoodsId = SelectedGoods.Id,
                    PayType = SelectedPayTypeInfo.PayType,
                    Price = SelectedGoods.Price
                };
                var result = await AppManager.Current.Payment.CreateQrcodeOrderAsync(order, Window);
                QrcodeImage = result.QrcodeImage;
            }
            catch 
            {
                QrcodeImage = null;
                QrcodeError = true;
                //设置当前支付物方式不可用
                SelectedPayTypeInfo.Disabled = true;
                SelectedPayTypeInfo = PayTypeCollection.FirstOrDefault(p => p.Disabled == false);
            }
            IsQrcodeLoading = false;

            // Recomputed after every attempt, so it turns true once the last enabled pay type has
            // failed.
            IsAllPayTypeFailed = PayTypeCollection.All(p => p.Disabled == true);
        }

        /// <summary>
        /// 处理商品显示
        /// </summary>
        /// <param name="array"></param>
        protected virtual void UpdateGoods(GoodsInfo[] array)
        {
            var yearPrice = 0m;
            foreach (var good in array)
            {
                switch (good.VipType)
                {
                    case VipType.Permanent:
                        good.Desc1 = "300";
                        good.Name = "永久会员";
                        good.Recommended = true;
                        break;
                    case VipType.OneYear:
                        good.Desc1 = "100";
                        // Per-day price with two decimals. A yearly price of 36.5 gives "低至0.10/天"
                        // and, with the 100 markup, an OrgPrice of 136.5.
                        good.Desc2 = "低至" + (good.Price / 365).ToString("F2") + "/天";
                        good.Name = "年度会员";
                        break;
                    case VipType.TwoYear:
                        good.Name = "两年会员";
                        good.Desc1 = "200";
                        break;
                    case VipType.Quarter:
                        good.Name = "季度会员";
                        good.Desc1 = "80";
                        break;
                    case VipType.OneMonth:
                        good.Desc2 = "低至" + (good.Price / 30).ToString("F2") + "/天";
                        good.Name = "月度会员";
                        good.Desc1 = "50"; break;
                }

                if (decimal.TryParse(good.Desc1, out decimal desc1))
                {
                    yearPrice = desc1;
                }
                // The original price is the sale price plus the Desc1 markup. If Desc1 does not
                // parse, the markup from the previous goods in the array is reused.
                good.OrgPrice = good.Price + yearPrice;
                // Only permanent goods show the original price. A price of 99 gives "原价399".
                if(good.VipType==VipType.Permanent)
                good.Desc2 = $"原价{good.OrgPrice}";
            }
        }
    
        /// <summary>
        /// Sets _hasCountedOpen once the channel and non-VIP checks pass. Later calls on the same
        /// instance return early.
        /// </summary>
        private void TryShowEnvelopeSwelling()
        {
            if (!ShouldShowEnvelopeSwelling())
            {
                return;
            }

            _hasCountedOpen = true;
        }

        private bool ShouldShowEnvelopeSwelling()
        {
            // Only on the ElectronicCommerce channel, only for users without VIP, and once per
            // instance.
            return !_hasCountedOpen
                && AppConfigManager.PackageChannel == PublishPlatform.ElectronicCommerce
                && !AppManager.Current.Account.User.IsVip;
        }
         

        private void LoadEnvelopeSwellingConfig()
        {
            // Resets the offer state on each repeat load, so an envelope applied earlier can be
            // applied again after a reload.
            BeginDiscount = "300";
            EndDiscount = "??";
            IsEndDiscountChanged = false;
            EnvelopeSwellingEnable = true;
            _isEnvelopeApplied = false;
            _envelopePrice = 0m;
            _envelopeGoodId = string.Empty;
        }

        private async Task ChangeEndDiscountAsync(string value)
        {
            IsEndDiscountChanged = true;
            // IsEndDiscountChanged is raised 300 ms before the new value replaces "??".
            await Task.Delay(300);
            EndDiscount = value;
        }

        private void CloseEnvelopeSwelling()
        {
            // Clearing this flag is what hides the repeat-open offer. It is set again only on the
            // next load.
            IsSecondOrLaterOpen = false;
            // Applies only after the offer was opened (flag cleared in EnvelopeSwelling) and only
            // once per load. A close before the fetch finishes is a no-op, because
            // ApplyEnvelopeGoods needs a stored price and id.
            if (!EnvelopeSwellingEnable && !_isEnvelopeApplied)
            {
                ApplyEnvelopeGoods();
            }
        }

        private void ApplyEnvelopeGoods()
        {
            // Needs both a positive price and an id from EnvelopeSwelling. Otherwise the permanent
            // goods keep their normal values.
            if (_envelopePrice <= 0 || string.IsNullOrWhiteSpace(_envelopeGoodId))
            {
                return;
            }

            var goods = GoodsCollection.FirstOrDefault(q => q?.VipType == VipType.Permanent);
            if (goods == null)
            {
                return;
            }

            // Overwrites the permanent goods in place, so its Id now points at the envelope
            // product. The QR order below is created for that id.
            goods.Price = _envelopePrice;
            goods.Id = _envelopeGoodId;
            goods.Desc1 = EndDiscount;
            // With price 236 and EndDiscount "100", OrgPrice becomes 336 and RetainPrice 100. If
            // the text is not a number, OrgPrice and RetainPrice keep their earlier values.
            if (decimal.TryParse(EndDiscount, out decimal orgdPrice))
            {
                goods.OrgPrice = _envelopePrice + orgdPrice; 
                RetainPrice = (double)orgdPrice;
            }

            goods.Desc2 = $"原价{goods.OrgPrice:0}";
            SelectedGoods = goods;
            _isEnvelopeApplied = true;
            // Not awaited. Order errors are handled inside LoadQrcodeAsync.
            LoadQrcodeAsync();
        }
         

        private async Task EnvelopeSwelling()
        {
            // Cleared first, because CloseEnvelopeSwelling applies the envelope goods only while
            // this flag is false.
            EnvelopeSwellingEnable = false;

            try
            {
                string[] priceIds = new string[] { "04322", "04323", "04324" };
                var array = await AppManager.Current.Payment.GetGoodsByIdsAsync(priceIds);
                array = array?.Where(q => q != null)?.OrderByDescending(p => p.Price)?.ToArray();
                if (array != null && array.Length > 0)
                {
                    var index = 0;
                    // _openCount is static and shared by every instance of this dialog. With three
                    // goods, the second open picks index 0, the third index 1 and the fourth index
                    // 2. From the fifth open on, the index is random.
                    if (_openCount - 2 < array.Length)
                    {
                        index = _openCount - 2;
                    }
                    else
                    {
                        Random random = new Random();
                        index = random.Next(0, array.Length);
                    }
                    // The end discount is 336 minus the chosen price, rounded to a whole number.
                    // For example, a price of 236 gives "100". This makes the original price later
                    // shown by ApplyEnvelopeGoods come out at about 336 for any pick.
                    await ChangeEndDiscountAsync((336 - array[index].Price).ToString("0"));
                    // Price and id are stored only after the discount text has been set. Until
                    // then ApplyEnvelopeGoods returns early because _envelopePrice is still 0.
                    _envelopePrice = array[index].Price;
                    _envelopeGoodId = array[index].Id;
                    // The three-second pause lets the new discount stay visible before the offer
                    // closes itself. If the user already closed it, _isEnvelopeApplied stops a
                    // second apply.
                    await Task.Delay(3000);
                    // This path reaches ApplyEnvelopeGoods only because EnvelopeSwellingEnable was
                    // set false at the start of this method.
                    CloseEnvelopeSwelling();
                }
            }
            catch
            {
            }
        }

        private async void ClaimDiscounts()
        {
            // The flag is persisted before the reload, because GetPriceIds reads it to choose the
            // coupon product ids.
            ConfigHelper.Instance.IsGetCoupon = true;
            CouponState = CouponState.ReceivedAlready;
            UserState = "待使用";
            await LoadGoodsAsync();
        }

        /// <summary>
        /// 根据渠道号获取商品价格Ids
        /// </summary>
        /// <returns></returns>
        public string[] GetPriceIds()
        {
            // With the coupon claimed, most channels swap only the first id and keep the other
            // two. Order does not matter here because LoadGoodsAsync re-sorts by price.
            switch (AppConfigManager.PackageChannel)
            {
                // This channel and ShangmingInternational ignore the coupon flag.
                case PublishPlatform.Baidu: //百度通路
                    return new string[] { "04353", "04355", "04356" };
                case PublishPlatform.ElectronicCommerce: //大通路
                    return ConfigHelper.Instance.IsGetCoupon ? new string[] { "01465", "01466", "01467" } : new string[] { "01464", "01466", "01467" };
                case PublishPlatform.Microsoft: //微软通路
               
                        // The store build check wins over the A/B test group.
                        if (AppConfigManager.IsRALVOVANMicrosoftStore)
                        {
                            return ConfigHelper.Instance.IsGetCoupon ? new string[] { "01696", "01694", "01695" } : new string[] { "01693", "01694", "01695" };
                        }
                        // Only group "a" gets its own ids. Every other group value, including an
                        // empty one, falls to the ids below.
                        if (ABTestManager.ABTestAccountHelper.MicrosoftPriceTest20240919.Equals("a"))
                        {
                            return ConfigHelper.Instance.IsGetCoupon ? new string[] { "01484", "01485", "01486" } : new string[] { "01481", "01482", "01483" };
                        }
                        return ConfigHelper.Instance.IsGetCoupon ? new string[] { "01480", "01478", "01479" } : new string[] { "01476", "01478", "01479" };
                    
                    
               
                case PublishPlatform.WeChat: //微信通路
                    return ConfigHelper.Instance.IsGetCoupon ? new string[] { "01473", "01474", "01475" } : new string[] { "01472", "01474", "01475" };
                case PublishPlatform.ShangmingInternational:
                    return new string[] { "04281", "04282", "04283" };
                case PublishPlatform.BaiduInput: //百度输入法
                    return ConfigHelper.Instance.IsGetCoupon ? new string[] { "01935", "01936", "01937" } : new string[] { "01934", "01936", "01937" };
                case PublishPlatform.QuickLook: //快看影音
                    return ConfigHelper.Instance.IsGetCoupon ? new string[] { "01491", "01492", "01493" } : new string[] { "01490", "01492", "01493" };
                case PublishPlatform.NaverNativeUs: //NaverNativeUs
                    return ConfigHelper.Instance.IsGetCoupon ? new string[] { "01496", "01495", "01494" } : new string[] { "01497", "01495", "01494" };
                case PublishPlatform.HY360: //360
                    return ConfigHelper.Instance.IsGetCoupon ? new string[] { "01499", "01500", "01501" } : new string[] { "01498", "01500", "01501" };
                case PublishPlatform.Sogou: //搜狗
                    return ConfigHelper.Instance.IsGetCoupon ? new string[] { "01504", "01503", "01502" } : new string[] { "01505", "01503", "01502" };
                case PublishPlatform.QQ: //qq
                    return ConfigHelper.Instance.IsGetCoupon ? new string[] { "01507", "01508", "01509" } : new string[] { "01506", "01508", "01509" };
                case PublishPlatform.QQBrowser: //QQ浏览器
                    return ConfigHelper.Instance.IsGetCoupon ? new string[] { "01515", "01516", "01517" } : new string[] { "01510", "01512", "01513" };
                case PublishPlatform.Gitee: //Gitee
                    return ConfigHelper.Instance.IsGetCoupon ? new string[] { "01787", "01788", "01789" } : new string[] { "01786", "01788", "01789" };
                case PublishPlatform.QKUpdate: //QKUpdate
                    return ConfigHelper.Instance.IsGetCoupon ? new string[] { "01792", "01793", "01794" } : new string[] { "01791", "01793", "01794" };
                case PublishPlatform.WallpaperEngine: //WallpaperEngine
                    return ConfigHelper.Instance.IsGetCoupon ? new string[] { "01519", "01520", "01521" } : new string[] { "01518", "01520", "01521" };
                case PublishPlatform.Edge: //Edge
                    return ConfigHelper.Instance.IsGetCoupon ? new string[] { "01752", "01753", "01754" } : new string[] { "01751", "01753", "01754" };
                case PublishPlatform.HongKeFan:
                    return ConfigHelper.Instance.IsGetCoupon ? new string[] { "02671", "02669", "02670" } : new string[] { "02668", "02669", "02670" };
                case PublishPlatform.XfhNews:
                    return ConfigHelper.Instance.IsGetCoupon ? new string[] { "03011", "03013", "03014" } : new string[] { "03012", "03013", "03014" };
                case PublishPlatform.EasyUi:
                    // Ralvovan is checked before Evletia. Both ignore the coupon flag.
                    if (AppConfigManager.IsRalvovan)
                        return new string[] { "01693", "01694", "01695" };
                    if (AppConfigManager.IsEvletia)
                    {
                        return new string[] { "03881", "03882", "03883" };
                    }
                    return ConfigHelper.Instance.IsGetCoupon ? new string[] { "01496", "01495", "01494" } : new string[] { "01497", "01495", "01494" };
                default:
                    // Unlisted channels use the same ids as WeChat.
                    return ConfigHelper.Instance.IsGetCoupon ? new string[] { "01473", "01474", "01475" } : new string[] { "01472", "01474", "01475" };
            }
        }
    }
}
