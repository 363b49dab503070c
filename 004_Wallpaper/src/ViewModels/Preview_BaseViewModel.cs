/*
 * Shared logic for preview pages whose items can be applied. UseCommand takes an item GUID, which
 * the subclass resolves through GetPreviewableModelByGUID. UseCommandHandler then reports the
 * click, snapshots the current wallpaper state, applies the item, waits three seconds, runs the
 * permission check, and calls the subclass's AfterUsePreviewModel. For non-VIP users the check
 * shows a VIP prompt whose callbacks call StopUse on the applied item. LastWallpaperSnapshot holds
 * the state captured before the most recent use, for subclasses to read.
 */
using CommonServiceLocator;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Torlavex.AppBase;
using Wallpaper.Config;
using Wallpaper.Enums;
using Wallpaper.Helpers;
using Wallpaper.Models.PreviewableModel;
using Wallpaper.Services;
using Wallpaper.Tool;
using Wallpaper.ViewModels.BuyVip;

namespace Wallpaper.ViewModels
{
    public abstract class Preview_BaseViewModel<T> : NavigateViewModel where T : IPreviewableModel
    {
        private RelayCommand<string> _useCommand;

        public RelayCommand<string> UseCommand
        {
            get => _useCommand;
            set
            {
                if (Equals(_useCommand, value)) return;
                _useCommand = value;
                RaisePropertyChanged(nameof(UseCommand));
            }
        }

        /// <summary>
        /// Replaced on every use that finds a model, before Use runs. It stays null until the first
        /// such use.
        /// </summary>
        private WallpaperStateSnapshot _lastWallpaperSnapshot;

        /// <summary>
        /// 最后一次使用前的壁纸快照
        /// </summary>
        protected WallpaperStateSnapshot LastWallpaperSnapshot
        {
            get => _lastWallpaperSnapshot;
            private set
            {
                if (Equals(_lastWallpaperSnapshot, value)) return;
                _lastWallpaperSnapshot = value;
                RaisePropertyChanged(nameof(LastWallpaperSnapshot));
            }
        }

        public Preview_BaseViewModel()
        {
            UseCommand = new RelayCommand<string>(UseCommandHandler);
        }

        /// <summary>
        /// 当使用选择的壁纸后执行
        /// </summary>
        protected abstract void AfterUsePreviewModel(T usedModel);

        /// <summary>
        /// 当使用前的检查
        /// </summary>
        /// <param name="usedModel"></param>
        /// <returns>返回检查是否通过</returns>
        protected virtual bool BeferUsePreviewModelCheck(T usedModel)
        {
            // title and functionalType keep their starting values unless the model is a
            // BeautificationModel, so the catch below opens the VIP view with whatever was set so
            // far.
            string title = string.Empty;
            var functionalType = FunctionalType.None;
            // When both config flags are true, the check passes at once without looking at the
            // account. Otherwise only VIP users pass.
            switch (AppConfigManager.IsRALVOVANMicrosoftStore && AppConfigManager.IsAbroad)
            {
                case true:
                    //微软商店版图标不需要判断权限
                    return true;
                case false:
                    //只有非会员才判断
                    if (!AppManager.Current.Account.User.IsVip)
                    {
                        // For non-VIP users the result is false whatever happens inside.
                        // Beautification models get the VIP prompt, any other model type gets
                        // nothing, and control falls through to return false.
                        try
                        {
                            switch (usedModel)
                            {
                                case BeautificationModel:

                                    // Picks the prompt title and feature type from the concrete
                                    // model type. For example, a CursorModel gets the
                                    // L_SetTheCursor text and FunctionalType.Cursor. Any other
                                    // BeautificationModel falls to the theme entry.
                                    switch (usedModel)
                                    {
                                        case TaskbarModel:
                                            title = LanguageHelper.GetValue("L_SetTheTaskbar");
                                            functionalType = FunctionalType.Taskbar;
                                            break;
                                        case IconModel:
                                            title = LanguageHelper.GetValue("L_SetTheIcon");

                                            functionalType = FunctionalType.Icon;

                                            break;
                                        case FileExplorerModel:
                                            title = LanguageHelper.GetValue("L_Folder");
                                            functionalType = FunctionalType.FileExplorer;
                                            break;
                                        case CursorModel:
                                            title = LanguageHelper.GetValue("L_SetTheCursor");
                                            functionalType = FunctionalType.Cursor;
                                            break;
                                        case StartMenuModel:
                                            title = LanguageHelper.GetValue("L_StartMenu_2");
                                            functionalType = FunctionalType.StartMenu;
                                            break;
                                        case ClockModel:
                                            title = LanguageHelper.GetValue("L_DesktopClock");
                                            functionalType = FunctionalType.Clock;
                                            break;
                                        default:
                                            title = LanguageHelper.GetValue("L_Theme");
                                            functionalType = FunctionalType.Theme;
                                            break;
                                    }
                                    //恢复之前的美化选项
                                    var useModel = usedModel as BeautificationModel;
                                    // Both callbacks passed to the prompt do the same thing: they
                                    // call StopUse on the item that was just applied.
                                    PayHelper.Instance.PopUpVipWallpaperTips(() =>
                                        {
                                            useModel.StopUse();
                                        }, () =>
                                        {
                                            useModel.StopUse();
                                        },
                                        title,
                                        functionalType
                                        , false);
                                    break;
                            }
                        }
                        catch (System.Exception)
                        {
                            // If building or showing the prompt throws, the VIP view opens
                            // directly with the title chosen so far.
                            PayHelper.Instance.ShowVipView(title);
                        }

                        return false;
                    }
                    else
                    {
                        return true;
                    }
                default:

                    return true;
            }
        }

        /// <summary>
        /// Every exception from lookup, use or the follow-up steps is caught and dropped here, so
        /// the caller sees no error. An unknown GUID does nothing.
        /// </summary>
        public async void UseCommandHandler(string GUID)
        {
            try
            {
                var usedPreviewModel =
                    GetPreviewableModelByGUID(GUID);
                if (usedPreviewModel != null)
                {
                    //报告用户点击
                    AnalysisReportHelper.DesktopBeautification(usedPreviewModel);
                    //保存设置前的快照
                    LastWallpaperSnapshot = WallpaperStateSnapshot.Capture();
                    //执行使用
                    await usedPreviewModel.Use();
                    // Runs only after Use completes, and the check and AfterUsePreviewModel follow
                    // three seconds later. The check's return value is not read, so
                    // AfterUsePreviewModel runs whether the check passes or fails.
                    await System.Threading.Tasks.Task.Delay(3000);
                    //执行使用后的检查
                    BeferUsePreviewModelCheck(usedPreviewModel);
                    //执行使用结束后的一些操作
                    AfterUsePreviewModel(usedPreviewModel);
                }
            }
            catch (System.Exception)
            {
            }
        }


        /// <summary>
        /// 将调用方在此方法中返回想要预览的模型
        /// </summary>
        public abstract T GetPreviewableModelByGUID(string guid);
    }
}
