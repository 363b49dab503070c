// Stand-in for the maker's library (Torlavex.AppBase.Pay): the base view model of a goods window.
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using Torlavex.Models.App;
using Torlavex.UI.Mvvm;

namespace Torlavex.AppBase.Pay
{
    public class GoodsWindowVm : UIVm
    {
        private GoodsInfo _selectedGoods;
        private PayTypeInfo _selectedPayTypeInfo;
        private bool _isGoodsLoading;
        private bool _isQrcodeLoading;
        private bool _qrcodeError;
        private ImageSource _qrcodeImage;

        public Window Window { get; internal set; }

        public virtual bool CanOpen => true;

        public ObservableCollection<GoodsInfo> GoodsCollection { get; } = new ObservableCollection<GoodsInfo>();
        public ObservableCollection<PayTypeInfo> PayTypeCollection { get; } = new ObservableCollection<PayTypeInfo>();

        public GoodsInfo SelectedGoods
        {
            get => _selectedGoods;
            set
            {
                if (SetValue(ref _selectedGoods, value))
                {
                    OnPropertyChanged(nameof(SelectedGoods));
                    _ = LoadQrcodeAsync();
                }
            }
        }

        public PayTypeInfo SelectedPayTypeInfo
        {
            get => _selectedPayTypeInfo;
            set
            {
                if (SetValue(ref _selectedPayTypeInfo, value))
                {
                    OnPropertyChanged(nameof(SelectedPayTypeInfo));
                    OnPropertyChanged(nameof(IsQrcodePayMode));
                    _ = LoadQrcodeAsync();
                }
            }
        }

        public bool IsQrcodePayMode => SelectedPayTypeInfo != null
            && (SelectedPayTypeInfo.PayType == PayType.WxQrcode || SelectedPayTypeInfo.PayType == PayType.AliQrcode || SelectedPayTypeInfo.PayType == PayType.EvritraQrcode);

        public bool IsGoodsLoading
        {
            get => _isGoodsLoading;
            set { if (SetValue(ref _isGoodsLoading, value)) OnPropertyChanged(nameof(IsGoodsLoading)); }
        }

        public bool IsQrcodeLoading
        {
            get => _isQrcodeLoading;
            set { if (SetValue(ref _isQrcodeLoading, value)) OnPropertyChanged(nameof(IsQrcodeLoading)); }
        }

        public bool QrcodeError
        {
            get => _qrcodeError;
            set { if (SetValue(ref _qrcodeError, value)) OnPropertyChanged(nameof(QrcodeError)); }
        }

        public ImageSource QrcodeImage
        {
            get => _qrcodeImage;
            set { if (SetValue(ref _qrcodeImage, value)) OnPropertyChanged(nameof(QrcodeImage)); }
        }

        protected virtual Task LoadGoodsAsync() => Task.CompletedTask;

        protected virtual Task LoadQrcodeAsync() => Task.CompletedTask;

        /// <summary>Called when the goods cannot be loaded. The billing service is not here and offers no goods, so the list is left empty.</summary>
        protected void ShowDemoGoods()
        {
            GoodsCollection.Clear();
        }

        internal async Task LoadAsync(PayType[] payTypes)
        {
            PayTypeCollection.Clear();
            foreach (var payType in payTypes)
            {
                PayTypeCollection.Add(new PayTypeInfo { PayType = payType });
            }
            SelectedPayTypeInfo = PayTypeCollection.FirstOrDefault();
            await LoadGoodsAsync();
        }
    }
}
