/*
 * Backs the personal page that lists the user's own wallpapers from a local data source, split by
 * a two-entry first-level choice and filtered by an all, dynamic or static second-level choice,
 * and also shows the signed-in user's avatar, name, id and VIP flag. The nav commands clear the
 * shared Wallpapers collection and reload it through AddItemsToWallpapers, while the
 * GetNewWallpaper override turns the two selected indexes into a paged local query. Imports hash
 * the file on a worker thread, add a description to the data source's model list, register the
 * files with it and persist the list with UpdateLocalDataSource before the view reloads. Deletion
 * undoes the same steps for one GUID. The user fields change only when the login state really
 * changes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Policy;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using GalaSoft.MvvmLight.Command;
using HandyControl.Controls;
using HandyControl.Tools.Extension;
using MessageBox = HandyControl.Controls.MessageBox;
using Torlavex.AppBase;
using Torlavex.AppBase.Account;
using Torlavex.Models.App;
using Wallpaper.DataSource.Helper;
using Wallpaper.Enums;
using Wallpaper.Helper;
using Wallpaper.Helpers;
using Wallpaper.Infrastructure.Enum;
using Wallpaper.Models;
using Wallpaper.Services;
using Wallpaper.Tool;
using Wallpaper.ViewModel;
using Wallpaper.Views;

namespace Wallpaper.ViewModels;

public class Preview_MineViewModel : PreviewBase
{
    /// <summary>
    /// Two entries, so SelectedFirstNavIndex is 0 or 1; index 1 turns on IsImportable in
    /// SelectedFirstNav, and the index is passed unchanged to the local query.
    /// </summary>
    private string[] firstNav = new string[]
        { LanguageHelper.GetValue("L_HistoricalWallpaper"), LanguageHelper.GetValue("L_LocalWallpaper") };

    public string[] FirstNav
    {
        get => firstNav;
        set
        {
            if (Equals(firstNav, value))
                return;
            firstNav = value;
            base.RaisePropertyChanged();
        }
    }

    /// <summary>
    /// Index order matters: GetNewWallpaper maps 1 to description Type 1 (what SaveFilePath writes
    /// for videos), 2 to Type 0 (what SaveStaticWallpaperFilePath writes) and 0 to no type filter.
    /// </summary>
    private string[] secondNav = new string[]
        { LanguageHelper.GetValue("L_All"), LanguageHelper.GetValue("L_Dynamic"), LanguageHelper.GetValue("L_Static") };

    public string[] SecondNav
    {
        get => secondNav;
        set
        {
            if (Equals(secondNav, value))
                return;
            secondNav = value;
            base.RaisePropertyChanged();
        }
    }

    private int selectedFirstNavIndex = 0;

    public int SelectedFirstNavIndex
    {
        get => selectedFirstNavIndex;
        set
        {
            if (selectedFirstNavIndex == value) return;
            selectedFirstNavIndex = value;
            base.RaisePropertyChanged();
        }
    }

    private int _selectedSecondNavIndex;

    public int SelectedSecondNavIndex
    {
        get => _selectedSecondNavIndex;
        set
        {
            if (_selectedSecondNavIndex == value) return;
            _selectedSecondNavIndex = value;
            base.RaisePropertyChanged();
        }
    }

    private RelayCommand _addWallpaperCommand;

    public RelayCommand AddWallpaperCommand
    {
        get => _addWallpaperCommand;
        set
        {
            if (Equals(_addWallpaperCommand, value))
                return;
            _addWallpaperCommand = value;
            base.RaisePropertyChanged();
        }
    }

    private RelayCommand<string> _DeleteWallpaperCommand;

    public RelayCommand<string> DeleteWallpaperCommand
    {
        get => _DeleteWallpaperCommand;
        set
        {
            if (Equals(_DeleteWallpaperCommand, value))
                return;
            _DeleteWallpaperCommand = value;
            base.RaisePropertyChanged();
        }
    }


    private RelayCommand _selectedFirstNavCommand;

    public RelayCommand SelectedFirstNavCommand
    {
        get => _selectedFirstNavCommand;
        set
        {
            if (Equals(_selectedFirstNavCommand, value))
                return;
            _selectedFirstNavCommand = value;
            base.RaisePropertyChanged();
        }
    }

    private RelayCommand _selectedSecondNavCommand;

    public RelayCommand SelectedSecondNavCommand
    {
        get => _selectedSecondNavCommand;
        set
        {
            if (Equals(_selectedSecondNavCommand, value))
                return;
            _selectedSecondNavCommand = value;
            base.RaisePropertyChanged();
        }
    }

    /// <summary>
    /// Removes only when the GUID is found both in the on-screen collection and in the data
    /// source's list. The view item goes first, then DeleteLocal, then the description, and
    /// UpdateLocalDataSource runs last so the saved list matches the in-memory one.
    /// </summary>
    public void DeleteWallpaper(string guid)
    {
        var localDesc = Tencent_Oss_DataSourceHelper.Instance.dataSource.LocalDS.WallpaperModels.FirstOrDefault(v => v.GUID == guid);
        var localWallpaper = this.Wallpapers.FirstOrDefault(v => v.GUID == guid);
        if (localWallpaper != null && localDesc != null)
        {
            Wallpapers.Remove(localWallpaper);
            Tencent_Oss_DataSourceHelper.Instance.dataSource.DeleteLocal(localDesc.GUID);
            Tencent_Oss_DataSourceHelper.Instance.dataSource.LocalDS.WallpaperModels.Remove(localDesc);
            Tencent_Oss_DataSourceHelper.Instance.dataSource.UpdateLocalDataSource();
        }

        // Checked even when nothing was removed, so an already empty list also sets IsEmpty.
        if (Wallpapers.Count == 0 && !IsEmpty)
        {
            IsEmpty = true;
        }
    }


    private bool _isUserLogin;

    public bool IsUserLogin
    {
        get => _isUserLogin;
        set
        {
            if (_isUserLogin == value) return;
            _isUserLogin = value;
            base.RaisePropertyChanged();
        }
    }

    private ImageSource _userHeader;

    public ImageSource UserHeader
    {
        get => _userHeader;
        set
        {
            if (Equals(_userHeader, value)) return;
            _userHeader = value;
            base.RaisePropertyChanged();
        }
    }

    private string _userName;

    public string UserName
    {
        get => _userName;
        set
        {
            if (string.Equals(_userName, value, StringComparison.Ordinal)) return;
            _userName = value;
            base.RaisePropertyChanged();
        }
    }

    private string _userId;

    public string UserId
    {
        get => _userId;
        set
        {
            if (string.Equals(_userId, value, StringComparison.Ordinal)) return;
            _userId = value;
            base.RaisePropertyChanged();
        }
    }

    private bool _isUploadingWallpaper;

    public bool IsUploadingWallpaper
    {
        get => _isUploadingWallpaper;
        set
        {
            if (_isUploadingWallpaper == value) return;
            _isUploadingWallpaper = value;
            base.RaisePropertyChanged();
        }
    }

    private bool _isImportable;

    public bool IsImportable
    {
        get => _isImportable;
        set
        {
            if (_isImportable == value) return;
            _isImportable = value;
            RaisePropertyChanged();
        }
    }

    /// <summary>
    /// Nullable so an unknown VIP state stays apart from false; OsCharge treats null the same as
    /// false.
    /// </summary>
    private bool? _isVip;

    public bool? IsVip
    {
        get => _isVip;
        set
        {
            if (Nullable.Equals(_isVip, value)) return;
            Set(ref _isVip, value);
            base.RaisePropertyChanged();
        }
    }

    /// <summary>
    /// Commands are created first; SetUserStatus then fills the user fields from the current
    /// account's login state.
    /// </summary>
    public Preview_MineViewModel(IFrameNavigationService navigationService)
        : base(navigationService)
    {
        SelectedFirstNavCommand = new RelayCommand(SelectedFirstNav);
        SelectedSecondNavCommand = new RelayCommand(SelectedSecondNav);
        DeleteWallpaperCommand = new RelayCommand<string>(DeleteWallpaper);

        SetUserStatus(AppManager.Current.Account.LoginState);

        IsVip = AppManager.Current.Account.User.IsVip;
    }

    /// <summary>
    /// Acts only on a change: the IsUserLogin guard skips a repeated Logged or Logout, so the
    /// avatar is decoded from Base64 once per login rather than on every call.
    /// </summary>
    private void SetUserStatus(LoginState status)
    {
        if (status == LoginState.Logged && IsUserLogin == false)
        {
            UserHeader = ImageSourceHelper.Base64ToImageSource(Torlavex.AppBase.AppManager.Current.Account.User.Avatar);
            UserName = Torlavex.AppBase.AppManager.Current.Account.User.Name;
            UserId = Torlavex.AppBase.AppManager.Current.Account.User.Id;
            IsUserLogin = true;
        }
        else if (status == LoginState.Logout && IsUserLogin == true)
        {
            UserHeader = null;
            UserName = LanguageHelper.GetValue("L_NotLogin");
            UserId = "0000000000";
            IsUserLogin = false;
        }
    }

    /// <summary>
    /// Waits one second on a thread-pool task, then marshals to the UI dispatcher because the bound
    /// properties must be set on the UI thread. It rereads LoginState from the account instead of
    /// using args.
    /// </summary>
    private void OnLoginStatus(object? sender, LoginState args)
    {
        Task.Run(() =>
        {
            Task.Delay(1000).Wait();
            Application.Current.Dispatcher.Invoke(() =>
            {
                SetUserStatus(AppManager.Current.Account.LoginState);
                IsVip = AppManager.Current.Account.User.IsVip;
            });
        });
    }

    /// <summary>
    /// Clears before reloading so the paging in GetNewWallpaper, which starts at Wallpapers.Count,
    /// begins at zero for the new selection.
    /// </summary>
    public void SelectedFirstNav()
    {
        Wallpapers.Clear();
        AddItemsToWallpapers(false);
        // Only the second first-level entry allows importing.
        if (SelectedFirstNavIndex == 1)
        {
            this.IsImportable = true;
        }
        else
        {
            this.IsImportable = false;
        }
    }

    public void SelectedSecondNav()
    {
        Wallpapers.Clear();
        AddItemsToWallpapers(false);
    }

    public void AddWallpaper(string[] videoFilePaths)
    {
    }

    /// <summary>
    /// Returns false only when the OS is Windows 7 and IsVip is null or false, after showing the
    /// VIP prompt dialog; every other case returns true.
    /// </summary>
    public bool? OsCharge()
    {
        if (App.Config.OsType == OsType.Win7)
            if (IsVip == null || IsVip == false)
            {
                var result1 = Dialog.Show<OsTipView>()
                    .Initialize<OsTipViewModel>(v =>
                    {
                        v.Description = LanguageHelper.GetValue("L_OnlyVipTip");
                        v.ButtonContent = LanguageHelper.GetValue("L_OpenVip");
                    })
                    .GetResultAsync<bool>();
                return false;
            }

        return true;
    }

    /// <summary>
    /// Hashing and both checks run on the thread pool so the UI stays responsive while
    /// IsUploadingWallpaper is shown.
    /// </summary>
    public async void CheckWallpaper(string videoFilePath)
    {
        IsUploadingWallpaper = true;
        // Item1 true means the file is rejected and Item2 holds the message to show; (false, null)
        // means it passed both checks.
        var checkResult = await Task.Run(() =>
        {
            string md5Str = MD5Helper.CalculateMD5(videoFilePath);
            // The duplicate check compares content MD5, so the same video under another file name
            // is still caught. If LocalDS is null the lookup yields null and the file goes on to
            // the media check.
            var localDesc = Tencent_Oss_DataSourceHelper.Instance.dataSource.LocalDS
                ?.WallpaperModels
                .FirstOrDefault(v => v.MD5 == md5Str);
            if (localDesc != null)
            {
                string str = LanguageHelper.GetValue("") + localDesc.Name;
                return new Tuple<bool, string>(true, str);
            }
            else
            {
                var check = MediaInfoHelper.IsValid(videoFilePath);
                if (check == false)
                {
                    string str = LanguageHelper.GetValue("") + Path.GetFileNameWithoutExtension(videoFilePath) +
                                 LanguageHelper.GetValue("");
                    return new Tuple<bool, string>(true, str);
                }
                else
                    return new Tuple<bool, string>(false, null);
            }
        });

        // IsUploadingWallpaper is cleared on both paths; on success the list reloads only after
        // SaveFilePath has persisted the new description.
        if (checkResult.Item1)
        {
            MessageBox.Show(checkResult.Item2);
            IsUploadingWallpaper = false;
        }
        else
        {
            await SaveFilePath(videoFilePath);
            IsUploadingWallpaper = false;
            AddItemsToWallpapers(false);
        }
    }
    
    /// <summary>
    /// Unlike CheckWallpaper, no duplicate or validity check runs before a still image is saved.
    /// </summary>
    public async void LocalImportStaticWallpaper(string staticFilePath)
    {
        IsUploadingWallpaper = true;
        await this.SaveStaticWallpaperFilePath(staticFilePath);
        IsUploadingWallpaper = false;
        AddItemsToWallpapers(false);
    }

    /// <summary>
    /// A new GUID is made per import, so importing the same file twice gives two entries. The
    /// resized copy, written to the temp folder as GUID.jpg, is registered as Wallpaper4k and the
    /// original file as Preview; Type 0 marks it static for the second-level filter.
    /// </summary>
    public Task SaveStaticWallpaperFilePath(string staticFilePath)
    {
        return Task.Run(() => {
            string MD5 = MD5Helper.CalculateMD5(staticFilePath);
            string guid = System.Guid.NewGuid().ToString();
            string pngFilePath4k = System.IO.Path.Combine(Path.GetTempPath(), guid + ".jpg");
            ImageHelper.ResizeResolution(staticFilePath, pngFilePath4k, 640, 320);
            //预览图
            WallpaperDescriptionJsonModel desc = new()
            {
                MD5 = MD5,
                GUID = guid,
                Type = 0,
                Name = System.IO.Path.GetFileNameWithoutExtension(staticFilePath),
                UserUpload = 1,
                Extension = Path.GetExtension(staticFilePath)
            };

            Tencent_Oss_DataSourceHelper.Instance.dataSource.LocalDS.WallpaperModels.Add(desc);
            Tencent_Oss_DataSourceHelper.Instance.dataSource.SetLocalWallpaper(pngFilePath4k, guid, ResolutionType.Wallpaper4k);
            Tencent_Oss_DataSourceHelper.Instance.dataSource.SetLocalWallpaper(staticFilePath, guid, ResolutionType.Preview);
            Tencent_Oss_DataSourceHelper.Instance.dataSource.UpdateLocalDataSource();
        });

        
    }

    /// <summary>
    /// 把视频文件复制到壁纸引擎数据库中
    ///  把本地json保存
    /// </summary>
    public Task SaveFilePath(string videoFilePath)
    {
        // Extracts the frame at one second into the temp folder as GUID.png, resizes it into
        // GUID.jpg and registers that jpg as Wallpaper4k with the video itself as Preview; Type 1
        // marks it dynamic for the second-level filter.
        return Task.Run(() =>
        {
            string md5Str = MD5Helper.CalculateMD5(videoFilePath);
            string guid = System.Guid.NewGuid().ToString();
            string pngFilePath = System.IO.Path.Combine(Path.GetTempPath(), guid + ".png");
            string pngFilePath4k = System.IO.Path.Combine(Path.GetTempPath(), guid + ".jpg");
            VideoHelper.ExtractFrame(videoFilePath, pngFilePath, TimeSpan.FromSeconds(1));
            ImageHelper.ResizeResolution(pngFilePath, pngFilePath4k, 640, 320);
            //预览图
            WallpaperDescriptionJsonModel desc = new()
            {
                MD5 = md5Str,
                GUID = guid,
                Type = 1,
                Name = System.IO.Path.GetFileNameWithoutExtension(videoFilePath),
                UserUpload = 1,
                Extension = Path.GetExtension(videoFilePath)
            };

            // The description joins the in-memory list before the files are registered, and
            // UpdateLocalDataSource runs last to persist the result.
            Tencent_Oss_DataSourceHelper.Instance.dataSource.LocalDS.WallpaperModels.Add(desc);
            Tencent_Oss_DataSourceHelper.Instance.dataSource.SetLocalWallpaper(pngFilePath4k, guid, ResolutionType.Wallpaper4k);
            Tencent_Oss_DataSourceHelper.Instance.dataSource.SetLocalWallpaper(videoFilePath, guid, ResolutionType.Preview);
            Tencent_Oss_DataSourceHelper.Instance.dataSource.UpdateLocalDataSource();
        });
    }

    public void VideoFileToWallpaper(string videoFilePath)
    {
    }

    /// <summary>
    /// Loads items on every navigation to the page, after the base class has handled the
    /// navigation.
    /// </summary>
    protected override void Navigated()
    {
        base.Navigated();
        AddItemsToWallpapers(false);
    }

    /// <summary>
    /// Maps the second-level index to a type filter and asks for the next 20 after what is already
    /// shown: with 40 items loaded the call passes 40 and 60, with the first-level index choosing
    /// the source.
    /// </summary>
    protected override Task<Wallpaper.Models.Wallpaper[]> GetNewWallpaper()
    {
        int? type = null;
        if (SelectedSecondNavIndex == 1)
        {
            type = 1;
        }

        if (SelectedSecondNavIndex == 2)
        {
            type = 0;
        }

        return Models.Wallpaper.GetWallpaperFromLocal(SelectedFirstNavIndex, type, Wallpapers.Count(),
            Wallpapers.Count() + 20);
    }

    /// <summary>
    /// Searches only the items currently loaded, so a GUID not yet paged in returns null.
    /// </summary>
    protected override Wallpaper.Models.Wallpaper FindWallpaperById(string GUID)
    {
        return Wallpapers.FirstOrDefault(v => v.GUID == GUID);
    }
}
