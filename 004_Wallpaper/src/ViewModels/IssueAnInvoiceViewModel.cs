/*
 * Collects invoice request details for an order and sends a lookup of that order to the server.
 * Each text property compares ordinally before storing, so setting the same string again raises
 * nothing. Submit validates the required fields in two steps, then queries the order's state by
 * order number through ServerApiHelper. Missing fields, a server failure and exceptions are all
 * reported as toasts. DownloadPdf opens DownloadPdfUrl through the shell.
 */
using System;
using System.Diagnostics;
using System.Windows.Media;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Wallpaper.Helpers;

using Torlavex.Server;
using Torlavex.AppBase;
using Torlavex.Server.Models.Pay;
using Torlavex.Server.Models;

namespace Wallpaper.ViewModels
{
   public class IssueAnInvoiceViewModel : ViewModelBase
    {

        #region 公共属性

        private string _OrderNumber;

        public string OrderNumber

        {

            get => _OrderNumber;
            set
            {

                // The comparison is ordinal, so a difference in letter case alone still counts as
                // a change, and null and empty count as different values. The other string
                // properties compare the same way.
                if (string.Equals(_OrderNumber, value, StringComparison.Ordinal)) return;

                Set(() => OrderNumber, ref _OrderNumber, value);
                this.RaisePropertyChanged("OrderNumber");
            }
        }

        private string _InvoiceHeadUp;
        /// <summary>
        /// 发票抬头
        /// </summary>
        public string InvoiceHeadUp
        {

            get => _InvoiceHeadUp;
            set
            {

                if (string.Equals(_InvoiceHeadUp, value, StringComparison.Ordinal)) return;

                Set(() => InvoiceHeadUp, ref _InvoiceHeadUp, value);
                this.RaisePropertyChanged("InvoiceHeadUp");
            }
        }

        private string _TaxNumber;
        /// <summary>
        /// 统一社会信用代码 纳税人识别号
        /// </summary>
        public string TaxNumber
        {

            get => _TaxNumber;
            set
            {

                if (string.Equals(_TaxNumber, value, StringComparison.Ordinal)) return;

                Set(() => TaxNumber, ref _TaxNumber, value);
                this.RaisePropertyChanged("TaxNumber");
            }
        }

        private string _Address;


        /// <summary>
        /// 注册地址
        /// </summary>
        public string Address
        {

            get => _Address;
            set
            {

                if (string.Equals(_Address, value, StringComparison.Ordinal)) return;

                Set(() => Address, ref _Address, value);
                this.RaisePropertyChanged("Address");
            }
        }

        private string _Phone;

        /// <summary>
        /// 注册电话
        /// </summary>
        public string Phone
        {

            get => _Phone;
            set
            {

                if (string.Equals(_Phone, value, StringComparison.Ordinal)) return;

                Set(() => Phone, ref _Phone, value);
                this.RaisePropertyChanged("Phone");
            }
        }

        private string _BankName;

        /// <summary>
        /// 开户银行
        /// </summary>
        public string BankName
        {

            get => _BankName;
            set
            {

                if (string.Equals(_BankName, value, StringComparison.Ordinal)) return;

                Set(() => BankName, ref _BankName, value);
                this.RaisePropertyChanged("BankName");
            }
        }

        private string _BankAccount;

        /// <summary>
        /// 银行账号
        /// </summary>
        public string BankAccount
        {

            get => _BankAccount;
            set
            {

                if (string.Equals(_BankAccount, value, StringComparison.Ordinal)) return;

                Set(() => BankAccount, ref _BankAccount, value);
                this.RaisePropertyChanged("BankAccount");
            }
        }

        private string _UserEmail;
        /// <summary>
        /// 邮箱地址
        /// </summary>
        public string UserEmail
        {

            get => _UserEmail;
            set
            {

                if (string.Equals(_UserEmail, value, StringComparison.Ordinal)) return;

                Set(() => UserEmail, ref _UserEmail, value);
                this.RaisePropertyChanged("UserEmail");
            }
        }

        private string _Remark;
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {

            get => _Remark;
            set
            {

                if (string.Equals(_Remark, value, StringComparison.Ordinal)) return;

                Set(() => Remark, ref _Remark, value);
                this.RaisePropertyChanged("Remark");
            }
        }

        private ImageSource _qrCode;

        /// <summary>
        /// PDF纠错二维码
        /// </summary>
        public ImageSource QrCode
        {
            get => _qrCode;
            set
            {
                if (Equals(this._qrCode, value)) return;

                Set(() => QrCode, ref _qrCode, value);
                this.RaisePropertyChanged("QrCode");
            }
        }

        #region 提交成功信息

        private bool _isOpenSucceedInfo = false;

        /// <summary>
        /// 是否开启提交成功信息显示
        /// </summary>
        public bool IsOpenSucceedInfo
        {
            get => _isOpenSucceedInfo;
            set
            {
                if (_isOpenSucceedInfo == value) return;

                Set(() => IsOpenSucceedInfo, ref _isOpenSucceedInfo, value);
                this.RaisePropertyChanged("IsOpenSucceedInfo");
            }
        }

        /// <summary>
        /// Besides its own name, the setter raises DownloadPdfCommand, which makes bindings read
        /// that property again. Its getter builds a new RelayCommand on each read, so they receive
        /// a fresh command.
        /// </summary>
        public string DownloadPdfUrl
        {
            get => _downloadPdfUrl;
            set
            {
                if (string.Equals(_downloadPdfUrl, value, StringComparison.Ordinal)) return;
                _downloadPdfUrl = value;
                RaisePropertyChanged(() => DownloadPdfCommand);
                RaisePropertyChanged(() => DownloadPdfUrl);
            }
        }

        #endregion
        #endregion

        #region 公共命令
        /// <summary>
        /// 提交
        /// </summary>
        public RelayCommand SubmitCommand => new RelayCommand(Submit);

        /// <summary>
        /// 下载PDF
        /// </summary>
        public RelayCommand DownloadPdfCommand => new RelayCommand(DownloadPdf);
        private string _downloadPdfUrl;
        #endregion

        #region 私有函数
        private void DownloadPdf()
        {
            // With UseShellExecute true, the shell opens the value with its default handler, so a
            // web address opens in the browser. DownloadPdfUrl must be set before this runs,
            // because Process.Start throws on an empty FileName.
            Process.Start(new ProcessStartInfo
            {
                FileName = DownloadPdfUrl,
                UseShellExecute = true,
            });
        }
     
        /// <summary>
        /// 提交
        /// </summary>
        private async void Submit()
        {
            // The success panel is hidden at the start of every attempt, including attempts that
            // stop at validation.
            IsOpenSucceedInfo = false;
            try
            {
               
                // The order number is checked on its own before the invoice fields, and both
                // checks show the same required-fields toast. For example, with OrderNumber set
                // but BankName empty, Submit stops at the second check and makes no server call.
                if(string.IsNullOrEmpty(OrderNumber))
                {
                    ToastHelper.ShowMessage("请检查必填项！");

                    return ;
                }
           

                // These six fields are required. UserEmail and Remark are not checked.
                if (string.IsNullOrEmpty(InvoiceHeadUp) ||
                    string.IsNullOrEmpty(TaxNumber) || string.IsNullOrEmpty(Address) || string.IsNullOrEmpty(Phone) || string.IsNullOrEmpty(BankAccount)||string.IsNullOrEmpty(BankName))
                {

                    ToastHelper.ShowMessage("请检查必填项！");

                    return;
                }


                // The order is identified by a TradeNo equal to OrderNumber and tagged with the
                // PcWallpaper data source. The app-wide ServerAppConfig from AppManager.Current is
                // passed along.
                var historyData = await ServerApiHelper.QueryOrderStateAsync(new QueryOrderStateParams()
                {
                    DataSource = OrderDataSource.PcWallpaper,
             
                     TradeNo  = OrderNumber,

                }, AppManager.Current.ServerAppConfig);
                if (historyData.Success)
                {
                    var Data = historyData.Data;

                }
                else
                {
                    
                    // A reply without Success shows this failure toast and nothing else.
                    ToastHelper.ShowMessage("获取失败,请联系客服咨询");

                }
            }
            catch (Exception)
            {
                // Any exception from the validation step onward, the server call included, ends
                // here as a toast. Because Submit is async void, no caller could observe it
                // otherwise.
                ToastHelper.ShowMessage("异常,请联系客服咨询");

            }


          
        }



        #endregion
    }
}
