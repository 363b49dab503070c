/*
 * Drives a VIP purchase window for users who are not permanent VIPs. LoadGoodsAsync fetches four
 * fixed goods ids, relabels and reorders them, and picks the recommended item, which lets the base
 * class build a QR payment order through LoadQrcodeAsync. The static _openCount, shared by every
 * instance, counts loads; from the second load on, a red-envelope panel is offered. Running that
 * panel fetches one of three other goods, swaps its price and id into the permanent item, and
 * reselects it. A background loop rotates a purchase message every three seconds, and a 40 ms
 * timer counts down five minutes from construction.
 */
using Torlavex.AppBase;
using Torlavex.AppBase.Pay;
using Torlavex.Models.App;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using ViewModelBase = GalaSoft.MvvmLight.ViewModelBase;
using GalaSoft.MvvmLight.Command;
using Wallpaper.Config;
using Wallpaper.Enums;
using Wallpaper.Helpers;
using Wallpaper.Models;

namespace Wallpaper.ViewModels.BuyVip
{
    public class VipFourProducViewModel : GoodsWindowVm
    {
        /// <summary>
        /// Shared by all instances and raised with Interlocked in LoadGoodsAsync, so every load in
        /// the process counts, including the reload after ClaimDiscounts; EnvelopeSwelling also
        /// reads it to pick a goods index.
        /// </summary>
        private static int _openCount;

        /// <summary>
        /// Goods id and price picked by EnvelopeSwelling. ApplyEnvelopeGoods does nothing until
        /// both are set, with a non-blank id and a price above zero.
        /// </summary>
        private string _envelopeGoodId = string.Empty;
        /// <summary>
        /// Text shown as the envelope's end value. It holds the "??" placeholder until
        /// ChangeEndDiscountAsync sets the computed difference.
        /// </summary>
        private string _endDiscount = "??";
        private decimal _envelopePrice;
        /// <summary>
        /// Set once by TryShowEnvelopeSwelling and never cleared, so ShouldShowEnvelopeSwelling is
        /// true at most once per instance.
        /// </summary>
        private bool _hasCountedOpen;
        /// <summary>
        /// Guards ApplyEnvelopeGoods so the envelope price is written into the goods only once per
        /// envelope round; LoadEnvelopeSwellingConfig clears it.
        /// </summary>
        private bool _isEnvelopeApplied;
        private bool _isSecondOrLaterOpen;
        private bool _envelopeSwellingEnable;
        private string _beginDiscount;
        private bool _isEndDiscountChanged;

        private RelayCommand _loginCommand;
        private RelayCommand _claimDiscountsCommand;
        private RelayCommand _closeEnvelopeSwellingCommand;
        private RelayCommand _envelopeSwellingCommand;
        private RelayCommand _loginOutCommand;

        /// <summary>
        /// Starts as already received when the saved config flag is set, so a reopened window does
        /// not offer the coupon again.
        /// </summary>
        private CouponState _couponState =
            ConfigHelper.Instance.IsGetCoupon ? CouponState.ReceivedAlready : CouponState.GettingCoupons;

        /// <summary>
        /// Starts at 500 and is replaced by the parsed envelope discount in ApplyEnvelopeGoods.
        /// </summary>
        private double _retainPrice = 500;

        /// <summary>
        /// Starts the countdown timer and the rotating message loop at construction, so both run
        /// before any goods are loaded.
        /// </summary>
        public VipFourProducViewModel()
        {
            ClaimDiscountsCommand = new RelayCommand(ClaimDiscounts);
            LoginCommand = new RelayCommand(OnLogin);
            CloseEnvelopeSwellingCommand = new RelayCommand(CloseEnvelopeSwelling);
            // EnvelopeSwelling swallows its own exceptions, so awaiting it inside the lambda does
            // not throw into the command.
            EnvelopeSwellingCommand = new RelayCommand(async () => await EnvelopeSwelling());
         
            _dispatcherTimer.Tick += DispatcherTimer_Tick;
            _dispatcherTimer.Start();
            CreateComment();
 
            ChangeVipBuyText();
        }

        public bool IsSecondOrLaterOpen
        {
            get => _isSecondOrLaterOpen;
            set
            {
                if (_isSecondOrLaterOpen == value) return;
                SetValue(ref _isSecondOrLaterOpen, value);
                OnPropertyChanged();
            }
        }

        public bool EnvelopeSwellingEnable
        {
            get => _envelopeSwellingEnable;
            set
            {
                if (_envelopeSwellingEnable == value) return;
                SetValue(ref _envelopeSwellingEnable, value);
                OnPropertyChanged();
            }
        }

        public string BeginDiscount
        {
            get => _beginDiscount;
            set
            {
                if (string.Equals(_beginDiscount, value, StringComparison.Ordinal)) return;
                SetValue(ref _beginDiscount, value);
                OnPropertyChanged();
            }
        }

        public string EndDiscount
        {
            get => _endDiscount;
            set
            {
                if (string.Equals(_endDiscount, value, StringComparison.Ordinal)) return;
                SetValue(ref _endDiscount, value);
                OnPropertyChanged();
            }
        }

        public bool IsEndDiscountChanged
        {
            get => _isEndDiscountChanged;
            set
            {
                if (_isEndDiscountChanged == value) return;
                SetValue(ref _isEndDiscountChanged, value);
                OnPropertyChanged();
            }
        }

        public CouponState CouponState
        {
            get => _couponState;
            set
            {
                if (_couponState == value) return;
                _couponState = value;
                OnPropertyChanged();
                SetValue(ref _couponState, value);
            }
        }

        /// <summary>
        /// Hides the window from permanent VIPs, whatever the other VIP flags say.
        /// </summary>
        public override bool CanOpen => !AppManager.Current.Account.User.IsPermanentVip;

        public RelayCommand LoginCommand
        {
            get => _loginCommand;
            set
            {
                if (Equals(_loginCommand, value)) return;
                _loginCommand = value;
                OnPropertyChanged();
            }
        }

        public RelayCommand ClaimDiscountsCommand
        {
            get => _claimDiscountsCommand;
            set
            {
                if (Equals(_claimDiscountsCommand, value)) return;
                _claimDiscountsCommand = value;
                OnPropertyChanged();
            }
        }

        public RelayCommand CloseEnvelopeSwellingCommand
        {
            get => _closeEnvelopeSwellingCommand;
            set
            {
                if (Equals(_closeEnvelopeSwellingCommand, value)) return;
                _closeEnvelopeSwellingCommand = value;
                OnPropertyChanged();
            }
        }

        public RelayCommand EnvelopeSwellingCommand
        {
            get => _envelopeSwellingCommand;
            set
            {
                if (Equals(_envelopeSwellingCommand, value)) return;
                _envelopeSwellingCommand = value;
                OnPropertyChanged();
            }
        }
        
        public RelayCommand LoginOutCommand
        {
            get => _loginOutCommand;
            set
            {
                if (Equals(_loginOutCommand, value)) return;
                _loginOutCommand = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Opens the account login and only reports the button click after LoginAsync completes.
        /// </summary>
        private async void OnLogin()
        {
            await AppManager.Current.Account.LoginAsync(null);
            AnalysisReportHelper.Report_LoginBtn("VIP界面");
        }

        #region 底部滚动文字

        private string _vipBuyText;

        public string VipBuyText
        {
            get => _vipBuyText;
            set
            {
                if (string.Equals(_vipBuyText, value, StringComparison.Ordinal)) return;
                SetValue(ref _vipBuyText, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 备选价格
        /// </summary>
        public double RetainPrice
        {
            get => _retainPrice;
            set
            {
                if (_retainPrice == value) return;
                SetValue(ref _retainPrice, value);
                OnPropertyChanged();
            }
        }

        private ObservableCollection<CommentModel> _commentItems = new ObservableCollection<CommentModel>();

        public ObservableCollection<CommentModel> CommentItems
        {
            get => _commentItems;
            set
            {
                if (Equals(_commentItems, value)) return;
                _commentItems = value; 
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Starts a background task that never ends. Every three seconds it builds a message from a
        /// random prefix, four masked digits, a random number from 0 to 9998 and a fixed suffix,
        /// then writes it to VipBuyText from the thread-pool thread.
        /// </summary>
        public void ChangeVipBuyText()
        {
            Task.Run(async () =>
            {
                var listName = new List<string>()
                {
                    "150", "152", "155", "156", "157", "158", "159", "170", "176", "177", "178", "182", "183", "184",
                    "187", "188", "133", "153", "180", "181", "189", "134", "135", "136", "137", "138"
                };
                while (true)
                {
                    Random random = new Random();
                    Random random1 = new Random();
                    VipBuyText = listName[random.Next(0, 25)] + "****" + random1.Next(0, 9999) + "购买了永久会员";
                    await Task.Delay(3000);
                }
            });
        }
        #endregion

        #region 滚动付款弹窗

        /// <summary>
        /// Fixed ids of the four goods shown in the main list; the envelope flow uses a separate
        /// set of ids.
        /// </summary>
        public string[] GetPriceIds()
        {
            return new[] { "01630", "01629", "01628", "01627" };
        }

        /// <summary>
        /// Reorders the fetched goods as follows. The list is sorted by descending price, the
        /// three-year item is moved to the front, and the rest follow with nulls and duplicates
        /// skipped. For example, with prices 298, 198, 98 and 30, where 198 is the three-year item,
        /// the order becomes 198, 298, 98, 30.
        /// </summary>
        protected override async Task LoadGoodsAsync()
        {
            IsGoodsLoading = true;

            try
            {
                var array = await AppManager.Current.Payment.GetGoodsByIdsAsync(GetPriceIds());
                // Relabelling runs before sorting so that UpdateGoods has already set Recommended
                // when the selection below reads it.
                UpdateGoods(array);

                // 按从上至下的顺序显示
                array = array.OrderByDescending(p => p.Price).ToArray();
                GoodsCollection.Clear();
                // 把三年会员放到第一位
                var threeYearGood = array.FirstOrDefault(x => x.VipType == VipType.Three);
                if (threeYearGood != null)
                {
                    GoodsCollection.Add(threeYearGood);
                }

                foreach (var p in array)
                {
                    if (p == null || GoodsCollection.Contains(p))
                    {
                        continue;
                    }

                    GoodsCollection.Add(p);
                }

                // Selects the first recommended item, which UpdateGoods sets only on the permanent
                // tier. If no such item exists, the selection becomes null.
                SelectedGoods = GoodsCollection.FirstOrDefault(x => x.Recommended);

                TryShowEnvelopeSwelling();

                // Increments the shared count on every successful load up to this point, so the
                // second and later loads open the envelope panel and reset its state.
                IsSecondOrLaterOpen = Interlocked.Increment(ref _openCount) >= 2;
                if (IsSecondOrLaterOpen)
                {
                    LoadEnvelopeSwellingConfig();
                }
            }
            catch
            {
                // Any failure in fetching or arranging goods falls back to the base class demo
                // goods; the open count is not incremented on this path.
                ShowDemoGoods();
            }

            IsGoodsLoading = false;
        }

        /// <summary>
        /// Builds a QR order only when the user is logged in, the QR pay mode is active and a goods
        /// id is selected. On failure it clears the image and sets QrcodeError so the view can show
        /// an error state.
        /// </summary>
        protected override async Task LoadQrcodeAsync()
        {
            if (AppManager.Current.Account.IsLogin && IsQrcodePayMode && !string.IsNullOrWhiteSpace(SelectedGoods ?.Id))
            {
                IsQrcodeLoading = true;
                QrcodeError = false;

                try
                {
                    var order = await AppManager.Current.Payment.CreateQrcodeOrderAsync(new OrderInfo
                    {
                        GoodsId = SelectedGoods.Id,
                        PayType = SelectedPayTypeInfo.PayType,
                        Price = SelectedGoods.Price,
                    }, Window);
                    QrcodeImage = order.QrcodeImage;
                }
                catch
                {
                    QrcodeImage = null;
                    QrcodeError = true;
                }

                IsQrcodeLoading = false;
            }
        }

        /// <summary>
        /// Sets the name, Desc1 and per-day Desc2 for each tier, then sets OrgPrice to the price
        /// plus the last parsed Desc1. For example, a permanent item priced 198 gets Desc1 "500",
        /// OrgPrice 698 and Desc2 "原价698". A 99-priced annual item gets Desc2 with "0.27". Every
        /// tier, including monthly and quarterly, is divided by 365.
        /// </summary>
        protected virtual void UpdateGoods(GoodsInfo[] array)
        {
            decimal maxDesc1 = 0;
            // 更改商品显示信息
            foreach (var item in array)
            {
                switch (item.VipType)
                {
                    case VipType.Permanent:
                        item.Desc1 = "500";
                        item.Name = "永久会员";
                        item.Recommended = true;
                        break;
                    case VipType.Three:
                        item.Desc1 = "300";
                        item.Desc2 = "低至" + (item.Price / 365).ToString("F2") + "/天";
                        item.Name = "三年会员";
                        break;
                    case VipType.Annual:
                        item.Desc1 = "100";
                        item.Desc2 = "低至" + (item.Price / 365).ToString("F2") + "/天";
                        item.Name = "年度会员";
                        break;
                    case VipType.Biennial:
                        item.Name = "两年会员";
                        item.Desc2 = "低至" + (item.Price / 365).ToString("F2") + "/天";
                        item.Desc1 = "200";
                        break;
                    case VipType.Quarterly:
                        item.Name = "季度会员";
                        item.Desc2 = "低至" + (item.Price / 365).ToString("F2") + "/天";
                        item.Desc1 = "80";
                        break;
                    case VipType.Monthly:
                        item.Desc2 = "低至" + (item.Price / 365).ToString("F2") + "/天";
                        item.Name = "月度会员";
                        item.Desc1 = "50";
                        break;
                    default:
                        break;
                }

                // maxDesc1 is not reset per item. An item whose Desc1 does not parse, such as a
                // default-type item, keeps the previous item's value.
                if (decimal.TryParse(item.Desc1, out var current))
                {
                    maxDesc1 = current;
                }

                item.OrgPrice = item.Price + maxDesc1;
                if (item.VipType == VipType.Permanent)
                {
                    item.Desc2 = string.Format("原价{0}", item.OrgPrice);
                }
            }
        }

        #endregion

        #region 红包滑动

        /// <summary>
        /// Marks the instance as counted only when the guard passes; no panel is shown from here,
        /// since the second-open check in LoadGoodsAsync drives that.
        /// </summary>
        private void TryShowEnvelopeSwelling()
        {
            if (!ShouldShowEnvelopeSwelling())
            {
                return;
            }

            _hasCountedOpen = true;
        }

        /// <summary>
        /// True only on the first call per instance, for the WPS Office package channel, for users
        /// who are not VIPs.
        /// </summary>
        private bool ShouldShowEnvelopeSwelling()
        {
            return !_hasCountedOpen
                   && AppConfigManager.PackageChannel == PublishPlatform.WPSOffice
                   && !AppManager.Current.Account.User.IsVip;
        }

        /// <summary>
        /// Resets the envelope panel to its start values on each later open. The end value goes
        /// back to the placeholder, the button is re-enabled, and the previous envelope goods and
        /// applied flag are cleared.
        /// </summary>
        private void LoadEnvelopeSwellingConfig()
        {
            BeginDiscount = "500";
            EndDiscount = "??";
            IsEndDiscountChanged = false;
            EnvelopeSwellingEnable = true;
            _isEnvelopeApplied = false;
            _envelopePrice = 0;
            _envelopeGoodId = string.Empty;
        }

        /// <summary>
        /// Raises IsEndDiscountChanged first and sets the new text 300 ms later, which gives the
        /// view a short delay between the flag and the new value.
        /// </summary>
        private async Task ChangeEndDiscountAsync(string value)
        {
            IsEndDiscountChanged = true;
            await Task.Delay(300);
            EndDiscount = value;
        }

        /// <summary>
        /// Runs both from the close command and at the end of EnvelopeSwelling. Goods are applied
        /// only after the envelope button has been used and not yet applied; closing before that
        /// just hides the panel.
        /// </summary>
        private void CloseEnvelopeSwelling()
        {
            IsSecondOrLaterOpen = false;
            if (!EnvelopeSwellingEnable && !_isEnvelopeApplied)
            {
                ApplyEnvelopeGoods();
            }
        }

        /// <summary>
        /// Rewrites the permanent item in place with the envelope price, id and end value, then
        /// reselects it and starts a new QR order without awaiting it. For example, with an
        /// envelope price of 98 and an EndDiscount of "500", the item gets OrgPrice 598,
        /// RetainPrice 500 and Desc2 "原价598".
        /// </summary>
        private void ApplyEnvelopeGoods()
        {
            if (_envelopePrice <= 0 || string.IsNullOrWhiteSpace(_envelopeGoodId))
            {
                return;
            }

            var goods = GoodsCollection?.FirstOrDefault(x => x != null && x.VipType == VipType.Permanent);
            if (goods == null)
            {
                return;
            }

            goods.Price = _envelopePrice;
            goods.Id = _envelopeGoodId;
            goods.Desc1 = EndDiscount;
            if (decimal.TryParse(EndDiscount, out var discount))
            {
                goods.OrgPrice = _envelopePrice + discount;
                RetainPrice = (double)discount;
            }

            goods.Desc2 = string.Format("原价{0:0}", goods.OrgPrice);

            SelectedGoods = goods;
            _isEnvelopeApplied = true;
            _ = LoadQrcodeAsync();
        }

        #endregion

        #region 50-750 随机商品
        /// <summary>
        /// Disables the button first so repeated clicks do nothing, then fetches three goods sorted
        /// by descending price. The second open takes index 0, the third takes index 1 and the
        /// fourth takes index 2; later opens pick at random. The end value is 598 minus the chosen
        /// price, and the goods are applied three seconds later.
        /// </summary>
        async Task EnvelopeSwelling()
        {
            EnvelopeSwellingEnable = false;
            // 第二次触发
            try
            {
                var priceIds = new[] { "04322", "04323", "04324" };
                var array = await AppManager.Current.Payment.GetGoodsByIdsAsync(priceIds);
                var list = array?.Where(q => q != null).OrderByDescending(q => q.Price).ToArray();
                if (list == null || list.Length == 0)
                {
                    return;
                }

                var index = 0;
                if (_openCount - 2 < list.Length)
                {
                    index = _openCount - 2;
                }
                else
                {
                    var rd = new Random();
                    index = rd.Next(0, list.Length);
                }

                await ChangeEndDiscountAsync(((decimal)598 - list[index].Price).ToString("0"));
                // Stored only after the end text is shown, so ApplyEnvelopeGoods cannot run with a
                // half-set envelope until both fields are filled.
                _envelopePrice = list[index].Price;
                _envelopeGoodId = list[index].Id;
                await Task.Delay(3000);
                CloseEnvelopeSwelling();
            }
            catch
            {
                // ignore
            }
        }
        #endregion

        // 领取红包
        private async void ClaimDiscounts()
        {
            ConfigHelper.Instance.IsGetCoupon = true;
            CouponState = CouponState.ReceivedAlready;
            await LoadGoodsAsync();
        }

        /// <summary>
        /// Adds three fixed question-and-answer entries with avatar images from packed resources;
        /// each call appends them again.
        /// </summary>
        public void CreateComment()
        {
            CommentItems.Add(new CommentModel
            {
                Question = "这个永久是付完钱之后，一直可以用吗？",
                Answer = "是的，我都用了好几年了，没有再付过钱，一直在新增功能，也没有额外收费。",
                QuestionImage = ImageSourceHelper.GetBitImageSource("pack://application:,,,/Wallpaper;component/Images/FakeHeadImage/1.jpeg"),
                AnswerImage = ImageSourceHelper.GetBitImageSource("pack://application:,,,/Wallpaper;component/Images/FakeHeadImage/2.jpeg"),
            });
            CommentItems.Add(new CommentModel
            {
                Question = "购买会员后还会有其他付费项吗？",
                Answer = "购买后没有其他限制了，所有功能和壁纸都可以使用，后面我看每周都在更新壁纸。",
                QuestionImage = ImageSourceHelper.GetBitImageSource("pack://application:,,,/Wallpaper;component/Images/FakeHeadImage/3.jpeg"),
                AnswerImage = ImageSourceHelper.GetBitImageSource("pack://application:,,,/Wallpaper;component/Images/FakeHeadImage/4.jpeg"),
            });
            CommentItems.Add(new CommentModel
            {
                Question = "会员买了之后，可以几台设备用呢？",
                Answer = "没看到有限制，我工作有几台电脑，目前共用一个会员都没有限制，都能同时使用。",
                QuestionImage = ImageSourceHelper.GetBitImageSource("pack://application:,,,/Wallpaper;component/Images/FakeHeadImage/5.jpeg"),
                AnswerImage = ImageSourceHelper.GetBitImageSource("pack://application:,,,/Wallpaper;component/Images/FakeHeadImage/6.jpeg"),
            });
        }

        #region 持续时间计算属性
        /// <summary>
        /// Countdown digit fields. Each setter raises a change notification even when the value is
        /// unchanged, so the bindings refresh on every tick.
        /// </summary>
        private string _firstNum = "0";
        public string FirstNum
        {
            get => _firstNum;
            set
            {
                if (_firstNum != value)
                {
                    SetValue(ref _firstNum, value);
                }

                OnPropertyChanged();
            }
        }
        private string _secondNum = "0";
        public string SecondNum
        {
            get => _secondNum;
            set
            {
                if (_secondNum != value)
                {
                    SetValue(ref _secondNum, value);
                }

                OnPropertyChanged();
            }
        }
        private string _thirdNum = "0";
        public string ThirdNum
        {
            get => _thirdNum;
            set
            {
                if (_thirdNum != value)
                {
                    SetValue(ref _thirdNum, value);
                }
                OnPropertyChanged();
            }
        }
        private string _fourthNum = "0";
        public string FourthNum
        {
            get => _fourthNum;
            set
            {
                if (_fourthNum != value)
                {
                    SetValue(ref _fourthNum, value);
                }
                OnPropertyChanged();
            }
        }
        private string _fiveNum = "0";
        public string FiveNum
        {
            get => _fiveNum;
           
            set
            {
                if (_fiveNum != value)
                {
                    SetValue(ref _fiveNum, value);
                }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Render priority with a 40 ms interval gives about 25 updates per second.
        /// </summary>
        private readonly DispatcherTimer _dispatcherTimer =
            new DispatcherTimer(DispatcherPriority.Render) { Interval = TimeSpan.FromMilliseconds(40) };
        /// <summary>
        /// Fixed at construction, so each new instance starts a fresh five-minute countdown.
        /// </summary>
        private readonly DateTime endTime = DateTime.Now.AddMinutes(5);
        private void DispatcherTimer_Tick(object sender, EventArgs e)
        {
            CaculateTime();
        }

        /// <summary>
        /// Splits the time left into day, hour, minute, second and millisecond components for the
        /// digit fields. For example, with 3 min 12.345 s left, the fields become 00, 00, 03, 12
        /// and 345. Once the end time passes, the fields are set to zeros and the timer stops.
        /// </summary>
        private void CaculateTime()
        {
            DateTime now = DateTime.Now;
            TimeSpan timeSpan = endTime - now;
            int days = timeSpan.Days;
            int hours = timeSpan.Hours;
            int minutes = timeSpan.Minutes;
            int seconds = timeSpan.Seconds;
            int milliSeconds = timeSpan.Milliseconds;
            //如果现在的时间已经大于结束时间
            if (DateTime.Now > endTime)
            {
                FirstNum = "00";
                SecondNum = "00";
                ThirdNum = "00";
                FourthNum = "00";
                FiveNum = "000";
                _dispatcherTimer.Stop();
            }
            else
            {
                FirstNum = $"{days:D2}";
                SecondNum = $"{hours:D2}";
                ThirdNum = $"{minutes:D2}";
                FourthNum = $"{seconds:D2}";
                FiveNum = $"{milliSeconds:D2}";
            }
        }


        #endregion
    }
}
