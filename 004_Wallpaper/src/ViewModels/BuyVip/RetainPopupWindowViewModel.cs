/*
 * Backs a VIP retention popup that loads per-channel goods and creates QR-code orders like the
 * other GoodsWindowVm popups, and also runs two timed displays. The constructor starts a 40 ms
 * DispatcherTimer whose ticks split the time left before a five-minute deadline into five digit
 * properties. It also starts a background loop that replaces VipBuyText every three seconds.
 * LoadGoodsAsync fetches goods by the IDs from GetPriceIds, sets their prices in UpdateGoods,
 * selects the highest-priced one and then derives PriceBeforeRetain from it. LoadQrcodeAsync
 * disables a payment type whose order fails and moves to the next enabled one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using ABTestManager;
using GalaSoft.MvvmLight.Command;
using Torlavex.AppBase;
using Torlavex.AppBase.Pay;
using Wallpaper.Config;
using Wallpaper.Helpers;

namespace Wallpaper.ViewModels.BuyVip;

/// <summary>
///     VIP挽留弹窗
/// </summary>
public class RetainPopupWindowViewModel : GoodsWindowVm
{
    public RetainPopupWindowViewModel()
    {
        LoginCommand = new RelayCommand(OnLogin);
        // The handler is attached before Start so the first tick is handled. endTime is a field
        // initializer, so the deadline is fixed before this constructor body runs.
        _dispatcherTimer.Tick += DispatcherTimer_Tick;
        _dispatcherTimer.Start();
        // Starts a loop on a thread-pool thread. The loop has no exit condition and keeps updating
        // VipBuyText after the constructor returns.
        ChangeVipBuyText();
    }

    public bool IsAllPayTypeFailed
    {
        get { return _isAllPayTypeFailed; }
        set
        {
            if (_isAllPayTypeFailed == value) return;
            SetValue(ref _isAllPayTypeFailed, value);
            OnPropertyChanged(nameof(IsAllPayTypeFailed));
        }
    }

    private bool _isAllPayTypeFailed;

    private string _originalPriceCode;

    public string OriginalPriceCode
    {
        get => _originalPriceCode;
        set
        {
            if (string.Equals(_originalPriceCode, value)) return;
            _originalPriceCode = value;
            OnPropertyChanged(nameof(OriginalPriceCode));
        }
    }

    /// <summary>
    ///     登录命令
    /// </summary>
    RelayCommand _loginCommand;

    public RelayCommand LoginCommand
    {
        get => _loginCommand;
        set
        {
            if (Equals(_loginCommand, value)) return;
            _loginCommand = value;
            OnPropertyChanged(nameof(LoginCommand));
        }
    }

    public override bool CanOpen
    {
        // The popup opens only for users who are neither VIP nor of account type 七天会员.
        get { return !AppManager.Current.Account.User.IsVip && AppManager.Current.Account.User.AccountType != Torlavex.Models.App.AccountType.七天会员; }
    }

    private async void OnLogin()
    {
        // The report is sent only after LoginAsync completes. An exception from LoginAsync
        // propagates out of this async void handler.
        await AppManager.Current.Account.LoginAsync();

        AnalysisReportHelper.Report_LoginBtn("关闭VIP挽留");
    }

    public string[] GetPriceIds()
    {
        // The Microsoft case first checks IsYSGMicrosoftStore. It then picks between two IDs by
        // the A/B value MicrosoftPriceTest20240919, where only the exact string "a" selects 01484.
        // Unlisted channels fall back to 01473, which differs from the 01496 returned by the
        // Torlavex case when neither flag is set.
        switch (AppConfigManager.PackageChannel)
        {
            case Torlavex.Models.App.PublishPlatform.Xiaomi:
                return new[] { "01465" };
            case Torlavex.Models.App.PublishPlatform.Microsoft:
                if (AppConfigManager.IsYSGMicrosoftStore)
                {
                    return new[] { "01696" };
                }
                if (ABTestAccountHelper.MicrosoftPriceTest20240919.Equals("a"))
                {
                    return new[] { "01484" }; // 品牌墙VIP价格提高
                }
                else
                {
                    return new[] { "01480" };
                }
            case Torlavex.Models.App.PublishPlatform.SamsungVip:
                return new[] { "01473" };
            case Torlavex.Models.App.PublishPlatform.Letv:
                return new[] { "04285" };
            case Torlavex.Models.App.PublishPlatform.YouDataVip:
                return new[] { "01935" };
            case Torlavex.Models.App.PublishPlatform.Sinawallpaper:
                return new[] { "01491" };
            case Torlavex.Models.App.PublishPlatform.Sohu:
                return new[] { "01496" };
            case Torlavex.Models.App.PublishPlatform.VivoVip:
                return new[] { "04357" };
            case Torlavex.Models.App.PublishPlatform.BaiduVip:
                return new[] { "01499" };
            case Torlavex.Models.App.PublishPlatform.Huawei:
                return new[] { "01504" };
            case Torlavex.Models.App.PublishPlatform.Sogou:
                return new[] { "01507" };
            case Torlavex.Models.App.PublishPlatform.KG:
                return new[] { "01515" };
            case Torlavex.Models.App.PublishPlatform.Hao4k:
                return new[] { "01787" };
            case Torlavex.Models.App.PublishPlatform.WeiSiLingVip:
                return new[] { "01792" };
            case Torlavex.Models.App.PublishPlatform.EvritraVip:
                return new[] { "01519" };
            case Torlavex.Models.App.PublishPlatform.LuckyMeeting:
                return new[] { "01752" };
            case Torlavex.Models.App.PublishPlatform.DuoYou_3DWorld:
                return new[] { "02672" };
            case Torlavex.Models.App.PublishPlatform.DuoYou_FGMVP:
                return new[] { "03012" };
            case Torlavex.Models.App.PublishPlatform.Torlavex:
                if (AppConfigManager.IsYsg)
                {
                    return new[] { "01696" };
                }
                if (AppConfigManager.IsXsj)
                {
                    return new[] { "03885" };
                }
                return new[] { "01496" };
            default:
                return new[] { "01473" };
        }
    }

    /// <summary>
    /// 设置挽留弹窗前的价格
    /// </summary>
    public void GetPriceBeforeRetain()
    {
        // Both branches add 10 to the selected price. For example, a price of 39 gives
        // PriceBeforeRetain 49.
        switch (AppConfigManager.PackageChannel)
        {
            case Torlavex.Models.App.PublishPlatform.Xiaomi:
                PriceBeforeRetain = SelectedGoods.Price + 10;
                break;
            default:
                PriceBeforeRetain = SelectedGoods.Price + 10;
                break;
        }
    }

    /// <summary>
    /// 挽留弹窗前的价格
    /// </summary>
    public decimal PriceBeforeRetain
    {
        get { return _priceBeforeRetain; }
        set
        {
            // Returns early when the value is unchanged, so no notification is raised.
            if (decimal.Equals(_priceBeforeRetain, value)) return;
            _priceBeforeRetain = value;
            OnPropertyChanged(nameof(PriceBeforeRetain));
            SetValue(ref _priceBeforeRetain, value);
        }
    }

    private decimal _priceBeforeRetain;

    /// <summary>
    /// 加载商品
    /// </summary>
    protected override async Task LoadGoodsAsync()
    {
        IsGoodsLoading = true;

        try
        {
            var list = await AppManager.Current.Payment.GetGoodsByIdsAsync(GetPriceIds());

            // UpdateGoods runs before sorting so that the markup is applied to the same objects
            // added to GoodsCollection.
            UpdateGoods(list);
            list = list.OrderByDescending(p => p.Price).ToArray();
            GoodsCollection.Clear();
            foreach (var p in list)
            {
                GoodsCollection.Add(p);
            }

            // After the descending sort, this selects the highest-priced goods, or null if the
            // list is empty.
            SelectedGoods = GoodsCollection.FirstOrDefault();
            // Must follow the SelectedGoods assignment because it reads SelectedGoods.Price. With
            // an empty goods list SelectedGoods is null, the call throws, and the catch shows demo
            // goods instead.
            GetPriceBeforeRetain();
        }
        catch
        {
            ShowDemoGoods();
        }

        IsGoodsLoading = false;
    }

    /// <summary>
    /// 加载二维码
    /// </summary>
    protected override async Task LoadQrcodeAsync()
    {
        // Nothing loads unless the user is logged in, QR pay mode is on and the selected goods has
        // a non-blank ID.
        if (AppManager.Current.Account.IsLogin && IsQrcodePayMode && !string.IsNullOrWhiteSpace(SelectedGoods?.Id))
        {
            IsQrcodeLoading = true;
            QrcodeError = false;

            try
            {
                QrcodeImage = (await AppManager.Current.Payment.CreateQrcodeOrderAsync(new OrderInfo
                {
                    GoodsId = SelectedGoods.Id,
                    PayType = SelectedPayTypeInfo.PayType,
                    Price = SelectedGoods.Price,
                }, Window)).QrcodeImage;
            }
            catch
            {
                QrcodeImage = null;
                QrcodeError = true;
                // Disabling the failed type keeps it from being chosen again. SelectedPayTypeInfo
                // becomes null once every type is disabled.
                SelectedPayTypeInfo.Disabled = true;
                SelectedPayTypeInfo = PayTypeCollection.FirstOrDefault(p => p.Disabled == false);
            }

            IsQrcodeLoading = false;

            // Evaluated after every attempt, success or failure. An empty PayTypeCollection counts
            // as all failed.
            IsAllPayTypeFailed = PayTypeCollection.All(p => p.Disabled);
        }
    }


    /// <summary>
    /// Marks the 永久 item as recommended, sets Desc1 per VIP type, and derives OrgPrice as Price
    /// plus Desc1 parsed as a decimal. Example: a 年度 item at 98 gets OrgPrice 298. For an unlisted
    /// VIP type, Desc1 keeps its existing value. If that value does not parse, the previous item's
    /// markup carries over, because orgPrice lives outside the loop.
    /// </summary>
    protected virtual void UpdateGoods(Torlavex.Models.App.GoodsInfo[] array)
    {
        decimal orgPrice = 0;
        foreach (var p in array)
        {
            switch (p.VipType)
            {
                case Torlavex.Models.App.VipType.永久:
                    p.Desc1 = "300";
                    p.Recommended = true;
                    break;
                case Torlavex.Models.App.VipType.季度:
                    p.Desc1 = "100";
                    break;
                case Torlavex.Models.App.VipType.年度:
                    p.Desc1 = "200";
                    break;
                case Torlavex.Models.App.VipType.月度:
                    p.Desc1 = "50";
                    break;
            }

            if (decimal.TryParse(p.Desc1, out decimal result))
            {
                orgPrice = result;
            }

            p.OrgPrice = p.Price + orgPrice;
        }
    }

    public string VipBuyText
    {
        get { return _vipBuyText; }
        set
        {
            if (string.Equals(_vipBuyText, value)) return;
            _vipBuyText = value;
            OnPropertyChanged(nameof(VipBuyText));
            SetValue(ref _vipBuyText, value);
        }
    }

    private string _vipBuyText;

    public void ChangeVipBuyText()
    {
        Task.Run(async () =>
        {
            // The list holds 26 three-digit prefixes.
            List<string> telnum = new List<string>() { "150", "152", "155", "156", "157", "158", "159", "170", "176", "177", "178", "182", "183", "184", "187", "188", "133", "153", "180", "181", "189", "134", "135", "136", "137", "138" };
            while (true)
            {
                // New Random instances are created on every pass through the loop.
                var rnd1 = new Random();
                var rnd2 = new Random();
                // The text is a prefix, four asterisks, a number from 0 to 9998 printed without
                // zero padding, and then the fixed suffix.
                VipBuyText = telnum[rnd1.Next(0, 25)] + "****" + rnd2.Next(0, 9999) + "购买了永久会员";
                // The three-second delay sets the pace of text changes. The loop repeats
                // indefinitely.
                await Task.Delay(3000);
            }
        });
    }

    /// <summary>
    /// 关闭需要减去的定时器部分使用的常量
    /// </summary>
    private readonly DispatcherTimer _dispatcherTimer = new DispatcherTimer(DispatcherPriority.Render)
    { Interval = TimeSpan.FromMilliseconds(40) };
    /// <summary>
    /// Fixed once per instance. CaculateTime counts down to this moment.
    /// </summary>
    private readonly DateTime endTime = DateTime.Now.AddMinutes(5); // 五分钟定时

    public string FirstNum
    {
        get { return _firstNum; }
        set
        {
            // PropertyChanged is raised on every set, even for an unchanged value, because the
            // notification sits outside the if. The other four digit properties follow the same
            // pattern.
            if (_firstNum != value)
            {
                SetValue(ref _firstNum, value);
            }
            OnPropertyChanged(nameof(FirstNum));
        }
    }

    public string SecondNum
    {
        get { return _secondNum; }
        set
        {
            if (_secondNum != value)
            {
                SetValue(ref _secondNum, value);
            }
            OnPropertyChanged(nameof(SecondNum));
        }
    }

    public string ThirdNum
    {
        get { return _thirdNum; }
        set
        {
            if (_thirdNum != value)
            {
                SetValue(ref _thirdNum, value);
            }
            OnPropertyChanged(nameof(ThirdNum));
        }
    }

    public string FourthNum
    {
        get { return _fourthNum; }
        set
        {
            if (_fourthNum != value)
            {
                SetValue(ref _fourthNum, value);
            }
            OnPropertyChanged(nameof(FourthNum));
        }
    }

    public string FiveNum
    {
        get { return _fiveNum; }
        set
        {
            if (_fiveNum != value)
            {
                SetValue(ref _fiveNum, value);
            }
            OnPropertyChanged(nameof(FiveNum));
        }
    }

    /// <summary>
    /// These initial values are shown until the first timer tick about 40 ms after construction.
    /// </summary>
    private string _firstNum = "0";
    private string _secondNum = "0";
    private string _thirdNum = "0";
    private string _fourthNum = "0";
    private string _fiveNum = "0";

    private void DispatcherTimer_Tick(object sender, EventArgs e)
    {
        CaculateTime();
    }

    private void CaculateTime()
    {
        var nowTime = DateTime.Now;
        // The TimeSpan components are parts, not totals. For example, 4 min 3.25 s left gives
        // minutes 4, seconds 3 and milliseconds 250, with days and hours 0.
        var timeLap = endTime - nowTime;
        //计算天数差
        int days = timeLap.Days;
        //计算小时差
        int hours = timeLap.Hours;
        //计算分钟差
        int minutes = timeLap.Minutes;
        //计算 秒 差
        int seconds = timeLap.Seconds;
        //计算 毫秒 差
        int msSecond = timeLap.Milliseconds;

        // DateTime.Now is read a second time here. Once past the deadline, every digit becomes
        // zero and the timer is stopped, so no further ticks arrive.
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
            // D2 pads to at least two digits, so milliseconds appear as two or three digits: 7
            // gives "07" and 250 gives "250".
            FiveNum = $"{msSecond:D2}";
        }
    }
}
