/*
 * Feeds a mouse-effects preview page with three bindable lists: pointer styles, trail styles and
 * click effects. The constructor fills a private backing list with 100 pointer entries and shows
 * them one page at a time. Setting Count, CountPerPage or Current reruns CurrentPageChanged, which
 * copies the slice for the current page into MousePointerCollections. The trail and click lists
 * are filled once in the constructor with four entries each and are not paged. Every property
 * setter here returns early and raises no notification when the new value equals the old one.
 */
using Wallpaper.Infrastructure.Enum;
using Wallpaper.Services;
using Wallpaper.Tool;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Wallpaper.ViewModels
{
    public class Preview_MouseVIewModel : NavigateViewModel
    {
        /// <summary>
        /// Holds every pointer entry, while MousePointerCollections holds only the entries of the
        /// visible page.
        /// </summary>
        private List<MousePointerCollection> _sourceList = new List<MousePointerCollection>();


        private string category;
        /// <summary>
        /// 分类
        /// </summary>
        public string Category
        {
            get => category;
            set
            {
                // Ordinal comparison, so two strings that differ only in case still count as a
                // change and raise notification.
                if (string.Equals(category, value, StringComparison.Ordinal)) return;
                category = value;
                RaisePropertyChanged(nameof(Category));
            }
        }

        private WallpaperType type;
        /// <summary>
        /// 壁纸类型
        /// </summary>
        public WallpaperType Type
        {
            get => type;
            set
            {
                if (type == value) return;
                type = value;
                RaisePropertyChanged(nameof(Type));
            }
        }

        private IFrameNavigationService fNavigation;
        /// <summary>
        /// 提供帧队列导航服务。
        /// </summary>
        public IFrameNavigationService frameNavigationService
        {
            get => fNavigation;
            set
            {
                if (Equals(fNavigation, value)) return;
                fNavigation = value;
                RaisePropertyChanged(nameof(frameNavigationService));
            }
        }

        private ObservableCollection<MousePointerCollection> mousePointerCollections = new ObservableCollection<MousePointerCollection>();
        /// <summary>
        /// 鼠标指针图形
        /// </summary>
        public ObservableCollection<MousePointerCollection> MousePointerCollections
        {
            get => mousePointerCollections;
            set
            {
                if (Equals(mousePointerCollections, value)) return;
                mousePointerCollections = value;
                RaisePropertyChanged(nameof(MousePointerCollections));
            }
        }
        private ObservableCollection<MouseTrailCollection> mouseTrailCollections = new ObservableCollection<MouseTrailCollection>();
        /// <summary>
        /// 鼠标轨迹
        /// </summary>
        public ObservableCollection<MouseTrailCollection> MouseTrailCollections
        {
            get => mouseTrailCollections;
            set
            {
                if (Equals(mouseTrailCollections, value)) return;
                mouseTrailCollections = value;
                RaisePropertyChanged(nameof(MouseTrailCollections));
            }
        }


        private ObservableCollection<ClickMotionEffect> clickMotionEffects = new ObservableCollection<ClickMotionEffect>();
        /// <summary>
        /// 点击特效
        /// </summary>
        public ObservableCollection<ClickMotionEffect> ClickMotionEffects
        {
            get => clickMotionEffects;
            set
            {
                if (Equals(clickMotionEffects, value)) return;
                clickMotionEffects = value;
                RaisePropertyChanged(nameof(ClickMotionEffects));
            }
        }


        /// <summary>
        /// Shown as the total by the pager; the slice in CurrentPageChanged reads _sourceList
        /// directly and does not use this value.
        /// </summary>
        private int _count;
        /// <summary>
        /// 数据总数
        /// </summary>
        public int Count
        {
            get
            {
                return _count;
            }
            set
            {
                if (_count == value)
                {
                    return;
                }
                _count = value;
                RaisePropertyChanged(nameof(Count));
                // A changed total re-slices the page so the visible items follow the new paging
                // state.
                CurrentPageChanged();
            }
        }

        /// <summary>
        /// Defaults to 4 items per page, so the 100 constructor entries span 25 pages.
        /// </summary>
        private int _countPerPage = 4;
        /// <summary>
        /// 每页条数
        /// </summary>
        public int CountPerPage
        {
            get
            {
                return _countPerPage;
            }
            set
            {
                if (_countPerPage == value)
                {
                    return;
                }
                _countPerPage = value;
                RaisePropertyChanged(nameof(CountPerPage));
                CurrentPageChanged();
            }
        }

        /// <summary>
        /// One-based page number: page 1 skips (1 - 1) * 4 = 0 items.
        /// </summary>
        private int _current = 1;
        /// <summary>
        /// 当前位置
        /// </summary>
        public int Current
        {
            get
            {
                return _current;
            }
            set
            {
                if (_current == value)
                {
                    return;
                }
                _current = value;
                RaisePropertyChanged(nameof(Current));
                CurrentPageChanged();
            }
        }

        /// <summary>
        /// 当前页码信息通知视图更新事件
        /// </summary>
        private void CurrentPageChanged()
        {
            // The bound collection instance is cleared and refilled in place rather than replaced,
            // so the view keeps the same collection and gets its change notifications.
            MousePointerCollections.Clear();
            // Example: Current = 3 and CountPerPage = 4 skip 8 entries and take entries 8 to 11. A
            // page past the end yields nothing, leaving the list empty. Current of 0 or less gives
            // a negative skip, which Skip treats as zero, so the first page is shown.
            foreach (var c in _sourceList.Skip((Current - 1) * CountPerPage).Take(CountPerPage))
            {
                MousePointerCollections.Add(c);
            }
        }
        /// <summary>
        /// The service is stored through its property, so the assignment also raises change
        /// notification.
        /// </summary>
        public Preview_MouseVIewModel(IFrameNavigationService frameNavigationService)
        {
            this.frameNavigationService = frameNavigationService;
            // The loop index is appended to the localized name so the 100 otherwise identical
            // entries can be told apart.
            for (var i = 0; i < 100; i++)
            {
                _sourceList.Add(new MousePointerCollection()
                {
                    GroupName = "MousePointer",
                    StyleName = LanguageHelper.GetValue("L_IceBlueFrame") + i,
                    BackGroundImage = "pack://application:,,,/Images/毛玻璃（黑）@3x.png"
                });
            }
            // Count moves from 0 to 100 here, so its setter already runs CurrentPageChanged. The
            // next call clears the list and fills page 1 again, ending with the same four items.
            Count =_sourceList.Count();
            CurrentPageChanged();

            // The four trail entries are added directly to the bound collection, bypassing any
            // paging.
            MouseTrailCollections.Add(new MouseTrailCollection()
            {
                GroupName = "MouseTrail",
                StyleName = LanguageHelper.GetValue("L_PeachPowder"),
                BackGroundImage = "pack://application:,,,/Images/毛玻璃（黑）@3x.png"
            });
            MouseTrailCollections.Add(new MouseTrailCollection()
            {
                GroupName = "MouseTrail",
                StyleName = LanguageHelper.GetValue("L_PeachPowder"),
                BackGroundImage = "pack://application:,,,/Images/毛玻璃（黑）@3x.png"
            });
            MouseTrailCollections.Add(new MouseTrailCollection()
            {
                GroupName = "MouseTrail",
                StyleName = LanguageHelper.GetValue("L_PeachPowder"),
                BackGroundImage = "pack://application:,,,/Images/毛玻璃（黑）@3x.png"
            });
            MouseTrailCollections.Add(new MouseTrailCollection()
            {
                GroupName = "MouseTrail",
                StyleName = LanguageHelper.GetValue("L_PeachPowder"),
                BackGroundImage = "pack://application:,,,/Images/毛玻璃（黑）@3x.png"
            });

            // The four click entries are likewise added directly to the bound collection and are
            // never paged.
            ClickMotionEffects.Add(new ClickMotionEffect()
            {
                GroupName = "Click",
                StyleName = LanguageHelper.GetValue("L_VeryColorful"),
                BackGroundImage = "pack://application:,,,/Images/毛玻璃（黑）@3x.png"
            });
            ClickMotionEffects.Add(new ClickMotionEffect()
            {
                GroupName = "Click",
                StyleName = LanguageHelper.GetValue("L_VeryColorful"),
                BackGroundImage = "pack://application:,,,/Images/毛玻璃（黑）@3x.png"
            });
            ClickMotionEffects.Add(new ClickMotionEffect()
            {
                GroupName = "Click",
                StyleName = LanguageHelper.GetValue("L_VeryColorful"),
                BackGroundImage = "pack://application:,,,/Images/毛玻璃（黑）@3x.png"
            });
            ClickMotionEffects.Add(new ClickMotionEffect()
            {
                GroupName = "Click",
                StyleName = LanguageHelper.GetValue("L_VeryColorful"),
                BackGroundImage = "pack://application:,,,/Images/毛玻璃（黑）@3x.png"
            });
        }

        /// <summary>
        /// Adds no behaviour of its own and defers entirely to the base navigation handling.
        /// </summary>
        protected override void Navigated()
        {
            base.Navigated();
        }
    }
}
