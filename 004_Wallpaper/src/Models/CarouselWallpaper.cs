/*
 * Runs a wallpaper carousel: a 60-second DispatcherTimer steps through the Wallpapers playlist,
 * making each chosen item current and applying it with SetAsWallpaper. In Customization mode the
 * playlist holds only what callers add. In any other CarouselType mode, reaching the last item
 * fetches the next page of 20 wallpapers for the subscribed labels through GetWallpaperTtype and
 * GetWallpaperTtypeOf20, and a short page moves on to the next label. CurrentIndex and
 * CurrentWallpaper are shared by the timer, Next, Previous and the add and remove methods, which
 * mostly change them under lockObject. Property setters raise PropertyChanged only when the value
 * actually changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Wallpaper.DataSource.Helper;
using Wallpaper.Helpers;
using Wallpaper.Infrastructure.Enum;
using Wallpaper.Tool;
using Wallpaper.ViewModel;

namespace Wallpaper.Models
{
    public class CarouselWallpaper : INotifyPropertyChanged
    {
        /// <summary>
        /// Drives automatic advancing; its Tick runs Timer_Tick on the dispatcher thread, and
        /// IsEnabled is what IsPlaying reports.
        /// </summary>
        private DispatcherTimer timer;

        private Wallpaper currentwallpaper;

        public Wallpaper CurrentWallpaper { get => currentwallpaper; set { if (Equals(currentwallpaper, value)) return; currentwallpaper = value; OnPropertyChanged(); } }



        /// <summary>
        /// 获取轮播是否已经开始
        /// </summary>
        public bool IsPlaying
        {
            get
            {
                // True between Start or SubscribeStart and Pause; the playlist being empty does
                // not affect it.
                return timer.IsEnabled;
            }
        }

        /// <summary>
        /// Serialises changes to Wallpapers, CurrentIndex and CurrentWallpaper; Pause and
        /// ChangeInterval do not take it.
        /// </summary>
        private object lockObject = new object();

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Position of CurrentWallpaper in Wallpapers; the navigation methods wrap it to 0 past the
        /// end and to Count - 1 before the start.
        /// </summary>
        private int currentwallpaperindex = 0;

        /// <summary>
        /// 获取当前播放壁纸索引
        /// </summary>
        public int CurrentIndex { get => currentwallpaperindex; set { if (currentwallpaperindex == value) return; currentwallpaperindex = value; OnPropertyChanged(); } }

        List<string> Categorys_static { get => categorys_static; set { if (Equals(categorys_static, value)) return; categorys_static = value; OnPropertyChanged(nameof(Categorys_static)); } }

        List<string> Categorys_dynamic { get => categorys_dynamic; set { if (Equals(categorys_dynamic, value)) return; categorys_dynamic = value; OnPropertyChanged(nameof(Categorys_dynamic)); } }

        

        /// <summary>
        /// The playlist the carousel cycles through, in play order; duplicates are filtered out
        /// only in GetWallpaperTtypeOf20.
        /// </summary>
        ObservableCollection<Wallpaper> wallpapers = new ObservableCollection<Wallpaper>();
        /// <summary>
        /// History of wallpapers added through AddWallpaper and InitialLoadingWallpaper;
        /// InjectionWallpaperModel and label paging do not add to it, while RemoveWallpaper removes
        /// from it.
        /// </summary>
        ObservableCollection<Wallpaper> recordWallpaper = new ObservableCollection<Wallpaper>();
        /// <summary>
        /// 获取轮播壁纸历史记录
        /// </summary>
        public ObservableCollection<Wallpaper> RecordWallpaper { get => recordWallpaper; set { if (Equals(recordWallpaper, value)) return; recordWallpaper = value; OnPropertyChanged(); } }
        /// <summary>
        /// 获取轮播壁纸集合
        /// </summary>
        public ObservableCollection<Wallpaper> Wallpapers { get => wallpapers; set { if (Equals(wallpapers, value)) return; wallpapers = value; OnPropertyChanged(); } }

        public CarouselWallpaper()
        {
            timer = new DispatcherTimer();
            timer.Interval = TimeSpan.FromSeconds(60);
            timer.Tick += Timer_Tick;
            // Removing before adding leaves at most one copy of this instance's handler on the
            // event.
            ViewModelLocator.Instance.MainWindowViewModel.DataSourceInitComplete -= DataSourceInit_Completed;
            ViewModelLocator.Instance.MainWindowViewModel.DataSourceInitComplete += DataSourceInit_Completed;
        }

        private void DataSourceInit_Completed()
        {
            try
            {
                // The remote category names are appended to whatever the list already holds, so a
                // second completion would add them again.
                foreach (var item in Tencent_Oss_DataSourceHelper.Instance.dataSource.OssDS.Categorys_0)
                {
                    Categorys_static.Add(item);
                }
                // Puts the recommend label first, ahead of the remote categories; the same is done
                // for the dynamic list below.
                Categorys_static.Insert(0, LanguageHelper.GetValue("L_Recommend"));
                foreach (var item in Tencent_Oss_DataSourceHelper.Instance.dataSource.OssDS.Categorys_1)
                {
                    Categorys_dynamic.Add(item);
                }
                Categorys_dynamic.Insert(0, LanguageHelper.GetValue("L_Recommend"));
            }
            catch (Exception ex)
            {
            }
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            lock (lockObject)
            {
                // Customization mode only cycles the existing playlist; every other mode may grow
                // the playlist by fetching the next page at its end.
                if(ConfigHelper.Instance.CarouselType == "Customization")
                {
                    // With nothing to play, the selection is cleared so the UI shows no current
                    // wallpaper, but the timer keeps ticking.
                    if (this.Wallpapers == null || this.Wallpapers.Count <= 0)
                    {
                        CurrentWallpaper = null;
                        CurrentIndex = 0;
                        return;
                    }
                    // A manual pause leaves the timer running, so playback resumes on the first
                    // tick after the status changes.
                    if (Wallpaper.PlayStatus == WallpaperPlayStatus.ManulPause)
                    {
                        return;
                    }
                    else
                    {
                        // A single-item playlist is made current but not re-applied, because the
                        // wallpaper shown does not change.
                        if (Wallpapers.Count == 1) {
                            CurrentIndex = 0;
                            CurrentWallpaper = Wallpapers[0];
                        } else
                        {
                            // At the last item the index wraps: with 5 items and CurrentIndex 4,
                            // the next tick shows index 0.
                            if (CurrentIndex >= Wallpapers.Count - 1) 
                            {
                                CurrentIndex = 0;
                                this.CurrentWallpaper = Wallpapers[CurrentIndex];
                                CurrentWallpaper.SetAsWallpaper(firstLoad: false, carousePlay: true);
                            }
                            else
                            {
                                CurrentIndex = CurrentIndex + 1;
                                this.CurrentWallpaper = Wallpapers[CurrentIndex];
                                CurrentWallpaper.SetAsWallpaper(firstLoad: false, carousePlay: true);
                            }
                        }
                    }
                }
                else
                {
                    // This branch has no empty-list check; with 0 items CurrentIndex >= -1 holds,
                    // so the fetch path below runs.
                    if (Wallpaper.PlayStatus == WallpaperPlayStatus.ManulPause)
                    {
                        return;
                    }
                    else
                    {
                        if (Wallpapers.Count == 1)
                        {
                            CurrentIndex = 0;
                            CurrentWallpaper = Wallpapers[0];
                        } else
                        {
                            if (CurrentIndex >= Wallpapers.Count - 1)
                            {
                                // Invoke returns once the async lambda reaches its first pending
                                // await, so the index update and wallpaper change after the fetch
                                // happen later, after the lock is released.
                                Application.Current.Dispatcher.Invoke(async () =>
                                {
                                    // Fetches the next page of the current label and appends it,
                                    // so Wallpapers.Count may grow before the index moves.
                                    await GetWallpaperTtype();
                                    this.CurrentIndex += 1;
                                    // With 20 items at index 19: a fetch of 20 more gives index 20
                                    // of 40 and shows item 20; if nothing was added, index 20 >=
                                    // 19 resets to 0.
                                    if (CurrentIndex >= Wallpapers.Count - 1)
                                    {
                                        this.CurrentIndex = 0;
                                    }
                                    // Guards the indexer when the fetch left the playlist empty.
                                    if (this.Wallpapers.Count > 0)
                                    {
                                        CurrentWallpaper = Wallpapers[CurrentIndex];
                                        CurrentWallpaper.SetAsWallpaper(firstLoad: false, carousePlay: true);
                                    }
                                });
                            }
                            else
                            {
                                CurrentIndex = CurrentIndex + 1;
                                this.CurrentWallpaper = Wallpapers[CurrentIndex];
                                CurrentWallpaper.SetAsWallpaper(firstLoad: false, carousePlay: true);
                            }
                        }
                    }
                }
            }
        }

        int wallpaperTypeIndex = 0;

        /// <summary>
        /// 获取或设置轮播壁纸类型索引
        /// </summary>
        public int WallpaperTypeIndex
        {
            get => wallpaperTypeIndex; set
            {
                if (Equals(wallpaperTypeIndex, value)) return; wallpaperTypeIndex = value; OnPropertyChanged();
            }
        }

        /// <summary>
        /// 添加壁纸
        /// </summary>
        /// <param name="wallpaper"></param>
        public void AddWallpaper(Wallpaper wallpaper)
        {
            lock (lockObject)
            {
                if (wallpaper == null)
                    return;

                // The item goes into both the history and the playlist, at the end of each.
                RecordWallpaper.Add(wallpaper);
                this.Wallpapers.Add(wallpaper);

                // Only the first item is applied right away; later additions wait their turn in
                // the rotation.
                if (Wallpapers.Count == 1)
                {
                    CurrentIndex = 0;
                    CurrentWallpaper = Wallpapers[CurrentIndex];
                    CurrentWallpaper.SetAsWallpaper(firstLoad: false, carousePlay: true);
                }
            }
        }
        /// <summary>
        /// 程序首次启动的时候加载轮播列表
        /// </summary>
        public void InitialLoadingWallpaper(Wallpaper wallpaper)
        {
            // Same as AddWallpaper but never calls SetAsWallpaper, so startup fills the list and
            // selects the first item without re-applying it.
            lock (lockObject)
            {
                if (wallpaper == null)
                    return;

                RecordWallpaper.Add(wallpaper);
                this.Wallpapers.Add(wallpaper);


                if (Wallpapers.Count == 1)
                {
                    CurrentIndex = 0;
                    CurrentWallpaper = Wallpapers[CurrentIndex];
                }
            }
        }
        /// <summary>
        /// 删除壁纸
        /// </summary>
        /// <param name="wallpaperGuid"></param>
        public void RemoveWallpaper(string wallpaperGuid)
        {
            lock (lockObject)
            {
                if (this.Wallpapers == null) return;

                // Only the first entry with a matching GUID is removed.
                var tempWallpaper = this.Wallpapers.FirstOrDefault(v => v.GUID == wallpaperGuid);
                if (tempWallpaper == null) return;

                RecordWallpaper.Remove(tempWallpaper);

                // The index is captured before removal because it is needed afterwards to shift
                // CurrentIndex.
                int removedIndex = this.Wallpapers.IndexOf(tempWallpaper);
                this.Wallpapers.Remove(tempWallpaper);
                if (this.Wallpapers.Count == 0)
                {
                    CurrentIndex = 0;
                    this.CurrentWallpaper = null;
                }
                else
                {
                    // The selection changes only when the removed wallpaper was the current one: its
                    // successor has moved into its slot. Otherwise CurrentIndex follows the shift.
                    if (this.CurrentWallpaper == tempWallpaper)
                    {
                        // Removing the last item while it is current leaves CurrentIndex == Count:
                        // with 3 items and index 2 removed, Count becomes 2 and the selection
                        // wraps to index 0.
                        if (CurrentIndex >= Wallpapers.Count)
                        {
                            CurrentIndex = 0;
                            CurrentWallpaper = Wallpapers[CurrentIndex];

                            // The new selection is applied only while carousel use is configured
                            // on; otherwise it is just recorded.
                            if (ConfigHelper.Instance.IsUseCarousel)
                            {
                                CurrentWallpaper.SetAsWallpaper(firstLoad: false, carousePlay: true);
                            }
                        }
                        else
                        {
                            CurrentWallpaper = Wallpapers[CurrentIndex];

                            if (ConfigHelper.Instance.IsUseCarousel)
                            {
                                CurrentWallpaper.SetAsWallpaper(firstLoad: false, carousePlay: true);
                            }
                        }
                    }
                    else if (removedIndex < CurrentIndex)
                    {
                        // Example: with current index 3, removing index 1 shifts the current item
                        // to index 2.
                        CurrentIndex = CurrentIndex - 1;
                    }
                }

            }
        }
        /// <summary>
        /// 开始轮播壁纸
        /// </summary>
        public void Start()
        {
            lock (lockObject)
            {
                // The timer starts even when the list is empty, so items added later are picked up
                // on later ticks.
                timer.Start();
                if (this.Wallpapers == null || this.Wallpapers.Count <= 0)
                    return;

                // Start always restarts from the first item, wherever the carousel was before.
                CurrentIndex = 0;
                CurrentWallpaper = Wallpapers[0];
                CurrentWallpaper.SetAsWallpaper(firstLoad: false, carousePlay: true);
            }
        }

        /// <summary>
        /// 暂停轮播壁纸
        /// </summary>
        public void Pause()
        {
            // Only stops ticking; the selection and playlist are left as they are, and Next and
            // Previous still work.
            timer.Stop();
        }

        /// <summary>
        /// Subscrib氪金壁纸时候专用
        /// </summary>
        public void SubscribeStart()
        {
            lock (lockObject)
            {
                // Starts ticking without resetting or applying anything, unlike Start.
                timer.Start();
            }
        }

        /// <summary>
        /// 变更轮播间隔
        /// </summary>
        /// <param name="interval">间隔时间/秒</param>
        public void ChangeInterval(int interval)
        {
            // The value is in seconds; DispatcherTimer throws ArgumentOutOfRangeException for a
            // negative interval.
            timer.Interval = TimeSpan.FromSeconds(interval);
        }

        /// <summary>
        /// 到下一个壁纸
        /// </summary>
        public async void Next()
        {
            // The lock body has no await, so the method completes synchronously apart from the
            // dispatched fetch below.
            lock (lockObject)
            {
                if (ConfigHelper.Instance.CarouselType == "Customization")
                {
                    if (this.Wallpapers == null || this.Wallpapers.Count <= 0)
                        return;

                    // Manual stepping ignores the ManulPause status that the timer checks, and
                    // wraps from the last item to index 0.
                    if (CurrentIndex >= Wallpapers.Count - 1)
                    {
                        CurrentIndex = 0;
                        CurrentWallpaper = Wallpapers[CurrentIndex];

                        CurrentWallpaper.SetAsWallpaper(firstLoad: false, carousePlay: true);
                    }
                    else
                    {
                        ++CurrentIndex;
                        CurrentWallpaper = Wallpapers[CurrentIndex];

                        CurrentWallpaper.SetAsWallpaper(firstLoad: false, carousePlay: true);
                    }
                }
                else
                {
                    // Same end-of-list fetch as Timer_Tick: its continuation runs after the lock
                    // is released, and the index resets to 0 when the fetch adds too few items.
                    if (CurrentIndex >= Wallpapers.Count - 1)
                    {
                        Application.Current.Dispatcher.Invoke(async () =>
                        {
                            await GetWallpaperTtype();
                            this.CurrentIndex += 1;
                            if (CurrentIndex >= Wallpapers.Count - 1)
                            {
                                this.CurrentIndex = 0;
                            }
                            if (this.Wallpapers.Count > 0)
                            {
                                CurrentWallpaper = Wallpapers[CurrentIndex];
                                CurrentWallpaper.SetAsWallpaper(firstLoad: false, carousePlay: true);
                            }
                        });
                    }
                    else
                    {
                        // Subscription mode has no single-item case here, so a lone item is
                        // re-applied whenever it is not at the end.
                        ++CurrentIndex;
                        CurrentWallpaper = Wallpapers[CurrentIndex];

                        CurrentWallpaper.SetAsWallpaper(firstLoad: false, carousePlay: true);
                    }
                }
            }
        }

        /// <summary>
        /// 回到上一个壁纸
        /// </summary>
        public void Previous()
        {
            lock (lockObject)
            {
                if (this.Wallpapers == null || this.Wallpapers.Count <= 0)
                    return;

                // Wraps backwards: from index 0 of 4 items it goes to index 3; in both modes it
                // only moves within the loaded items and never fetches.
                if (CurrentIndex == 0)
                {
                    CurrentIndex = Wallpapers.Count() - 1;
                    CurrentWallpaper = Wallpapers[CurrentIndex];

                    CurrentWallpaper.SetAsWallpaper(firstLoad: false, carousePlay: true);
                }
                else
                {
                    --CurrentIndex;
                    CurrentWallpaper = Wallpapers[CurrentIndex];

                    CurrentWallpaper.SetAsWallpaper(firstLoad: false, carousePlay: true);
                }
            }
        }

        /// <summary>
        /// 轮播专用方法
        /// </summary>
        /// <param name="wallpaper"></param>
        public void InjectionWallpaperModel(Wallpaper wallpaper)
        {
            lock (lockObject)
            {
                if (wallpaper != null)
                {
                    // Unlike AddWallpaper, the item is not recorded in RecordWallpaper.
                    this.Wallpapers.Add(wallpaper);

                    if (this.Wallpapers.Count == 1)
                    {
                        CurrentIndex = 0;
                        CurrentWallpaper = Wallpapers[CurrentIndex];
                        CurrentWallpaper.SetAsWallpaper(firstLoad: false, carousePlay: true);
                    }
                }
            }
        }

        /// <summary>
        /// 切换轮播窗口模式的时候专用
        /// </summary>
        public void ClearCarouselModel()
        {
            lock (lockObject)
            {
                // Only the playlist is emptied; CurrentIndex and CurrentWallpaper keep their old
                // values until the next navigation or tick corrects them.
                this.Wallpapers.Clear();
            }
        }
        /// <summary>
        /// 从内部通知标签接口的时候专用
        /// </summary>
        /// <param name="wallpaper"></param>
        private void AddWallpaperOfTtype(Wallpaper wallpaper)
        {
            lock (lockObject)
            {
                if (wallpaper != null)
                {
                    this.Wallpapers.Add(wallpaper);
                }
            }
        }
        /// <summary>
        /// Fetches the page of 20 starting at offset Get20 for one label and appends the new items
        /// to the playlist; returns false when fewer than 20 came back, marking the label as
        /// exhausted.
        /// </summary>
        public async Task<bool> GetWallpaperTtypeOf20(string SelectCarouselLabels, WallpaperType Type)
        {
            List<Wallpaper> WallpapersCount = new List<Wallpaper>();
            // The recommend label maps to the uncategorised fetch rather than a category index.
            if (SelectCarouselLabels == LanguageHelper.GetValue("L_Recommend"))//推荐项
            {
                var data = await Wallpaper.GetPreviewWallpaperFromInternetAsync(Type, Get20, Get20 + 20);
                WallpapersCount = data.ToList();
            }
            else
            {
                int CategoryIndex = 0;
                switch (Type)
                {
                    case WallpaperType.Static:
                        // When the category list holds the front-page label, the server index is
                        // the list position minus 2; for example, position 5 gives 3. A name that
                        // is not found gives -1, or -3 with the shift.
                        if (Tencent_Oss_DataSourceHelper.Instance.dataSource.OssDS.Categorys_0.Contains(LanguageHelper.GetValue("L_FrontPage")))
                        {
                            CategoryIndex = Tencent_Oss_DataSourceHelper.Instance.dataSource.OssDS.Categorys_0.IndexOf(SelectCarouselLabels) - 2;
                        }
                        else
                        {
                            CategoryIndex = Tencent_Oss_DataSourceHelper.Instance.dataSource.OssDS.Categorys_0.IndexOf(SelectCarouselLabels);
                        }

                        break;
                    case WallpaperType.Dynamic:
                        if (Tencent_Oss_DataSourceHelper.Instance.dataSource.OssDS.Categorys_1.Contains(LanguageHelper.GetValue("L_FrontPage")))
                        {
                            CategoryIndex = Tencent_Oss_DataSourceHelper.Instance.dataSource.OssDS.Categorys_1.IndexOf(SelectCarouselLabels) - 2;
                        }
                        else
                        {
                            CategoryIndex = Tencent_Oss_DataSourceHelper.Instance.dataSource.OssDS.Categorys_1.IndexOf(SelectCarouselLabels);
                        }
                        break;
                    // Any other type keeps category index 0.
                    default:
                        break;
                }
                var data = await Wallpaper.GetPreviewWallpaperFromInternet(Type, CategoryIndex, Get20, Get20 + 20);
                WallpapersCount = data.ToList();

            }
            // The offset advances by 20 even when the page came back short; GetWallpaperTtype
            // resets it to 0 in that case.
            Get20 += 20;

            foreach (var item in WallpapersCount)
            {
                // Skips items whose GUID is already in the playlist, so a page may add fewer than
                // it returned.
                if (!this.Wallpapers.Any(v => v.GUID == item.GUID))
                    AddWallpaperOfTtype(item);
            }

            // The short-page test uses the fetched count, not the count added after
            // de-duplication.
            if (WallpapersCount.Count < 20)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Start offset of the next page for the current label; it grows by 20 per fetch and
        /// returns to 0 when the label is exhausted.
        /// </summary>
        public int Get20 = 0;

        private List<string> categorys_static = new List<string>();
        private List<string> categorys_dynamic = new List<string>();

        public async Task GetWallpaperTtype()
        {
            // The configured carousel type must name a WallpaperType member, or Enum.Parse throws.
            var wallpaperType = (WallpaperType)Enum.Parse(typeof(WallpaperType), ConfigHelper.Instance.CarouselType);
            List<string> WallpaperTypes = new List<string>();
            switch (wallpaperType)
            {
                case WallpaperType.Static:
                    foreach (var s in ConfigHelper.Instance.SubscribecWallpapers)
                    {
                        WallpaperTypes.Add(s);
                    }
                    break;
                case WallpaperType.Dynamic:
                    foreach (var s in ConfigHelper.Instance.SubscribeDynamicWallpapers)
                    {
                        WallpaperTypes.Add(s);
                    }
                    break;
                default:
                    break;
            };
            // With no subscribed labels for this type, nothing is fetched and the playlist stays
            // as it is.
            if (WallpaperTypes.Count == 0)
            {
                return;
            }
            var standard = await GetWallpaperTtypeOf20(WallpaperTypes[WallpaperTypeIndex], wallpaperType);

            // A short page moves to the next label and fetches its first page at once. For
            // example, labels [A, B] at index 0: A returns 12, so index becomes 1 and B is fetched
            // from offset 0; if B also returns fewer than 20, index wraps to 0 without another
            // fetch.
            if (!standard)
            {
                Get20 = 0;
                if (WallpaperTypes.Count - 1 > WallpaperTypeIndex)
                {
                    WallpaperTypeIndex += 1;
                    // The recursion is bounded by the number of labels, since the index only
                    // increases until the last label.
                    await GetWallpaperTtype();
                }
                else
                {
                    WallpaperTypeIndex = 0;
                }
            }
            else
            {
                return;
            }
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // CallerMemberName supplies the calling property's name; the category setters pass the
            // name explicitly instead.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
