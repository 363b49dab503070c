/*
 * Drives a retention offer popup that inherits goods and payment handling from GoodsWindowVm: it
 * picks one goods ID per distribution channel, fetches those goods, sets their display prices, and
 * creates a QR-code payment order for the selected goods. LoadGoodsAsync calls GetPriceIds and
 * then UpdateGoods before filling GoodsCollection and choosing the first item as SelectedGoods,
 * which gives LoadQrcodeAsync a goods ID to order against. When a payment type fails to produce a
 * QR code, it is disabled and the next enabled one is selected, and IsAllPayTypeFailed reports
 * when none remain.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using GalaSoft.MvvmLight.Command;
using Torlavex.AppBase;
using Torlavex.AppBase.Pay;
using Wallpaper.Helpers;

namespace Wallpaper.ViewModels.BuyVip;

/// <summary>
///     关闭时挽留的优惠弹窗
/// </summary>
public class PromotionPopup1ViewModel : GoodsWindowVm
{
    public PromotionPopup1ViewModel()
    {
        // The command is created once here, and the LoginCommand setter raises a change
        // notification only when a different instance is assigned.
        LoginCommand = new RelayCommand(OnLogin);
    }

    /// <summary>
    /// This is async void because it serves as a command handler. The report call runs only after
    /// LoginAsync completes, and an exception from LoginAsync skips the report and is not caught
    /// here.
    /// </summary>
    private async void OnLogin()
    {
        await AppManager.Current.Account.LoginAsync();

        AnalysisReportHelper.Report_LoginBtn("关闭软件挽留");
    }

    public bool IsAllPayTypeFailed
    {
        get { return _isAllPayTypeFailed; }
        set
        {
            // Returns early for an unchanged value so bindings are not notified needlessly.
            if (_isAllPayTypeFailed == value) return;
            SetValue(ref _isAllPayTypeFailed, value);
            OnPropertyChanged(nameof(IsAllPayTypeFailed));
        }
    }

    public string Description
    {
        get { return _description; }
        set
        {
            if (string.Equals(_description, value)) return;
            SetValue(ref _description, value);
            OnPropertyChanged(nameof(Description));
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

    private bool _isAllPayTypeFailed;
    /// <summary>
    /// This default stays on screen until UpdateGoods replaces it based on the VIP type of a loaded
    /// goods item.
    /// </summary>
    private string _description = "7天VIP";

    public override bool CanOpen
    {
        // The popup opens only for users who are neither VIP nor of account type 七天会员.
        get { return !AppManager.Current.Account.User.IsVip && AppManager.Current.Account.User.AccountType != Torlavex.Models.App.AccountType.七天会员; }
    }

    /// <summary>
    /// Each channel maps to exactly one goods ID. IDs stay strings to keep their leading zeros.
    /// Unlisted channels fall back to 01524, the same as the plain Torlavex build.
    /// </summary>
    public string[] GetPriceIds()
    {
        // The Microsoft and Torlavex cases branch further on config flags. In the Torlavex case
        // IsYsg is checked before IsXsj, so a build with both flags set gets 01698.
        switch (Config.AppConfigManager.PackageChannel)
        {
            case Torlavex.Models.App.PublishPlatform.Xiaomi:
                return new[] { "01489" };
            case Torlavex.Models.App.PublishPlatform.Microsoft:
                if (Config.AppConfigManager.IsYSGMicrosoftStore)
                {
                    return new[] { "01698" };
                }

                return new[] { "01487" };
            case Torlavex.Models.App.PublishPlatform.SamsungVip:
                return new[] { "01488" };
            case Torlavex.Models.App.PublishPlatform.Letv:
                return new[] { "04284" };
            case Torlavex.Models.App.PublishPlatform.YouDataVip:
                return new[] { "01938" };
            case Torlavex.Models.App.PublishPlatform.Sinawallpaper:
                return new[] { "01526" };
            case Torlavex.Models.App.PublishPlatform.Sohu:
                return new[] { "01524" };
            case Torlavex.Models.App.PublishPlatform.VivoVip:
                return new[] { "04358" };
            case Torlavex.Models.App.PublishPlatform.BaiduVip:
                return new[] { "01528" };
            case Torlavex.Models.App.PublishPlatform.Huawei:
                return new[] { "01525" };
            case Torlavex.Models.App.PublishPlatform.Sogou:
                return new[] { "01527" };
            case Torlavex.Models.App.PublishPlatform.EvritraVip:
                return new[] { "01522" };
            case Torlavex.Models.App.PublishPlatform.KG:
                return new[] { "01514" };
            case Torlavex.Models.App.PublishPlatform.Hao4k:
                return new[] { "01790" };
            case Torlavex.Models.App.PublishPlatform.WeiSiLingVip:
                return new[] { "01795" };
            case Torlavex.Models.App.PublishPlatform.LuckyMeeting:
                return new[] { "01755" };
            case Torlavex.Models.App.PublishPlatform.DuoYou_FGMVP:
                return new[] { "03015" };
            case Torlavex.Models.App.PublishPlatform.Torlavex:
                if (Config.AppConfigManager.IsYsg)
                {
                    return new[] { "01698" };
                }
                if (Config.AppConfigManager.IsXsj)
                {
                    return new[] { "03884" };
                }
                else
                {
                    return new[] { "01524" };
                }
            default:
                return new[] { "01524" };
        }
    }

    /// <summary>
    ///     加载商品
    /// </summary>
    protected override async Task LoadGoodsAsync()
    {
        // IsGoodsLoading is cleared at the end whether loading succeeded or fell back to demo
        // goods, because the catch below swallows every exception.
        IsGoodsLoading = true;

        try
        {
            var list = await AppManager.Current.Payment.GetGoodsByIdsAsync(GetPriceIds());
            // UpdateGoods runs before sorting so that OrgPrice and Description are set on the same
            // objects that end up in GoodsCollection.
            UpdateGoods(list);
            // Sorting puts the highest price first, so FirstOrDefault below selects the most
            // expensive goods. An empty result makes SelectedGoods null.
            list = list.OrderByDescending(p => p.Price).ToArray();
            GoodsCollection.Clear();
            foreach (var p in list)
            {
                GoodsCollection.Add(p);
            }

            SelectedGoods = GoodsCollection.FirstOrDefault();
        }
        catch
        {
            ShowDemoGoods();
        }

        IsGoodsLoading = false;
    }

    /// <summary>
    ///     加载二维码
    /// </summary>
    protected override async Task LoadQrcodeAsync()
    {
        // Requires a logged-in account, QR pay mode and a non-blank goods ID. Otherwise nothing
        // loads and IsAllPayTypeFailed keeps its previous value.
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
                // The failing pay type is marked disabled so the next pick skips it. If every type
                // is disabled, SelectedPayTypeInfo becomes null.
                SelectedPayTypeInfo.Disabled = true;
                SelectedPayTypeInfo = PayTypeCollection.FirstOrDefault(p => p.Disabled == false);
            }

            IsQrcodeLoading = false;

            // Recomputed after each attempt. All returns true for an empty PayTypeCollection.
            IsAllPayTypeFailed = PayTypeCollection.All(p => p.Disabled);
        }
    }

    /// <summary>
    /// Sets Desc1 per VIP type and derives OrgPrice as Price plus Desc1 parsed as a decimal.
    /// Example: a 七天vip item priced 12 gets Desc1 "8" and OrgPrice 20. Because orgPrice is declared
    /// outside the loop, an item whose Desc1 does not parse reuses the previous item's value.
    /// </summary>
    protected virtual void UpdateGoods(Torlavex.Models.App.GoodsInfo[] array)
    {
        decimal orgPrice = 0;
        foreach (var p in array)
        {
            switch (p.VipType)
            {
                case Torlavex.Models.App.VipType.七天vip:
                    p.Desc1 = "8";
                    // Description follows the last matching item in the array, since each match
                    // overwrites it.
                    Description = "7天VIP";
                    break;
                case Torlavex.Models.App.VipType.永久:
                    p.Desc1 = "20";
                    Description = "永久VIP";
                    break;
            }

            if (decimal.TryParse(p.Desc1, out decimal result))
            {
                orgPrice = result;
            }

            p.OrgPrice = p.Price + orgPrice;
        }
    }
}
