/*
 * Supplies a fixed, localized list of beautification entries and the per-entry state a list view
 * binds to. The list view model fills six BeautifyLtem objects in its constructor, reading their
 * texts through LanguageHelper; only the first gets an image path. Each BeautifyLtem raises change
 * notifications when a value changes, and setting EffectImage also drives IsBeautification. The
 * remove command reaches the shared list through ViewModelLocator.Instance rather than through the
 * row it belongs to.
 */
using GalaSoft.MvvmLight;
using System.Collections.ObjectModel;
using Wallpaper.Tool;
using Wallpaper.ViewModel;


namespace Wallpaper.ViewModels
{
    public class BeautifyLtemApplicationListViewModel : ViewModelBase
    {
        private ObservableCollection<BeautifyLtem> beautifyLtems = new ObservableCollection<BeautifyLtem>();
        /// <summary>
        /// The setter compares references, so assigning the same collection raises nothing, while a
        /// new collection notifies the view to rebind. Adding to the existing collection notifies
        /// through ObservableCollection itself.
        /// </summary>
        public ObservableCollection<BeautifyLtem> BeautifyLtems
        {
            get { return beautifyLtems; }
            set
            {
                if (Equals(beautifyLtems, value))
                    return;
                beautifyLtems = value;
                this.RaisePropertyChanged("BeautifyLtems");
            }
        }



        /// <summary>
        /// Items are added in the order the list shows them. Their texts are read from
        /// LanguageHelper keys once, here, and stored as plain strings on each item.
        /// </summary>
        public BeautifyLtemApplicationListViewModel()
        {
                // Only this entry sets EffectImage, and its setter turns IsBeautification true.
                // The other five keep the default false, because the EffectImage setter never runs
                // for them.
                BeautifyLtems.Add(new BeautifyLtem
                {
                    DisplayName = LanguageHelper.GetValue("L_MousePointTip"),
                    BackgroundTips = LanguageHelper.GetValue("L_MousePoint"),
                    EffectImage = @"pack://application:,,,/Images/毛玻璃（黑）@3x.png",
                });
                BeautifyLtems.Add(new BeautifyLtem
                {
                    DisplayName = LanguageHelper.GetValue("L_MouseTailTip"),
                    BackgroundTips = LanguageHelper.GetValue("L_MouseTail"),
                });
                BeautifyLtems.Add(new BeautifyLtem
                {
                    DisplayName = LanguageHelper.GetValue("L_MouseActionTip"),
                    BackgroundTips = LanguageHelper.GetValue("L_MouseAction"),
                });
                BeautifyLtems.Add(new BeautifyLtem
                {
                    DisplayName = LanguageHelper.GetValue("L_TaskbarTip"),
                    BackgroundTips = LanguageHelper.GetValue("L_Taskbar"),
                });

                BeautifyLtems.Add(new BeautifyLtem
                {
                    DisplayName = LanguageHelper.GetValue("L_IconBeautificationTip"),
                    BackgroundTips = LanguageHelper.GetValue("L_IconBeautification")
                });

                BeautifyLtems.Add(new BeautifyLtem
                {
                    DisplayName = LanguageHelper.GetValue("L_StartMenuTip"),
                    BackgroundTips = LanguageHelper.GetValue("L_StartMenu")
                });

        }
    }


    /// <summary>
    /// One row of the list. Each setter compares with ordinal equality, so null and an empty string
    /// count as different values and switching between them raises a notification.
    /// </summary>
    public class BeautifyLtem : ViewModelBase
    {
        public BeautifyLtem()
        { }
        private string displayname;
        public string DisplayName
        {
            get { return displayname; }
            set
            {
                if (string.Equals(displayname, value, System.StringComparison.Ordinal))
                    return;
                displayname = value;
                this.RaisePropertyChanged(nameof(DisplayName));
            }
        }

        private string backgroundtips;
        public string BackgroundTips
        {
            get { return backgroundtips; }
            set
            {
                if (string.Equals(backgroundtips, value, System.StringComparison.Ordinal))
                    return;
                backgroundtips = value;
                this.RaisePropertyChanged(nameof(BackgroundTips));

                Set<string>(() => this.BackgroundTips, ref backgroundtips, value);
            }
        }
        private string effectimage;
        public string EffectImage
        {
            get { return effectimage; }
            set
            {
                // Example: setting "a.png" on an item with no image stores it, raises EffectImage
                // and sets IsBeautification to true; setting null afterwards flips it back to
                // false. Any direct write to IsBeautification is overwritten the next time
                // EffectImage changes.
                if (string.Equals(effectimage, value, System.StringComparison.Ordinal))
                    return;
                effectimage = value;
                this.RaisePropertyChanged(nameof(EffectImage));
                // IsNullOrEmpty treats null and "" alike here, although the guard above treats
                // them as different values.
                if (string.IsNullOrEmpty(effectimage))
                {
                    IsBeautification = false;
                    this.RaisePropertyChanged(nameof(IsBeautification));
                }
                else
                {
                    IsBeautification = true;
                    this.RaisePropertyChanged(nameof(IsBeautification));
                }
            }
        }

        private bool isbeautification;
        public bool IsBeautification
        {
            get { return isbeautification; }
            set
            {
                if (isbeautification == value)
                    return;
                isbeautification = value;
                this.RaisePropertyChanged(nameof(IsBeautification));
            }
        }

        #region 列表页删除按钮
        /// <summary>
        /// 列表页删除按钮
        /// </summary>
        private GalaSoft.MvvmLight.Command.RelayCommand<object> removeCommand = new GalaSoft.MvvmLight.Command.RelayCommand<object>((object item) =>
         {
             // The parameter must be the ListBoxItem itself rather than its data item; anything
             // else makes the command do nothing. Its DataContext is cast directly, so a context
             // of another type throws InvalidCastException.
             if (item is System.Windows.Controls.ListBoxItem c)
             {
                 var d = (BeautifyLtem)c.DataContext;

                 // A field initializer cannot use this, so the lambda finds the list through
                 // ViewModelLocator.Instance. That returns the shared default list view model. The
                 // loop checks whether any entry has the same BackgroundTips text (== on strings,
                 // ordinal). On the first match it clears the clicked row d, not the matched ck,
                 // which sets d's IsBeautification to false, then stops.
                 foreach (var ck in ViewModelLocator.Instance.BeautifyLtemApplicationListViewModel.BeautifyLtems)
                 {
                     if (ck.BackgroundTips == d.BackgroundTips)
                     {
                         d.EffectImage = null;
                         break;
                     }
                 }

             }
         }, false);
        /// <summary>
        /// Replacing the command raises a notification, so a view bound to RemoveCommand picks up
        /// the new instance. Assigning the same one raises nothing.
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand<object> RemoveCommand
        {
            get { return removeCommand; }
            set
            {
                if (Equals(removeCommand, value))
                    return;
                removeCommand = value;
                this.RaisePropertyChanged(nameof(RemoveCommand));
            }
        }

        #endregion

        #region 列表页添加按钮
        /// <summary>
        /// 列表页添加按钮
        /// </summary>
        private GalaSoft.MvvmLight.Command.RelayCommand<object> addCommand = new GalaSoft.MvvmLight.Command.RelayCommand<object>((object item) =>
         {
             if (item is System.Windows.Controls.ListBoxItem c)
             {
             }
         }, false);
        public GalaSoft.MvvmLight.Command.RelayCommand<object> AddCommand
        {
            get { return addCommand; }
            set
            {
                if (Equals(addCommand, value))
                    return;
                addCommand = value;
                this.RaisePropertyChanged(nameof(AddCommand));
            }
        }

        #endregion
    }
}
