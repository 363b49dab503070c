/*
 * Watches system window events to tell when a shell CoreWindow, such as the start or search panel,
 * is shown or hidden, and polls for maximized top-level windows; both results are reported through
 * events. StartMenuShown installs two WinEvent hooks that send foreground changes and show/hide
 * events to WinEventProc. WinEventProc classifies the window by class name, title and owning
 * process, updates sceneMode, IsShow and ShowName, and raises OnShellMenuChanged or
 * OnExplorerChanged. StartMaximizedWindow runs a background loop around DoRequestAsync, which
 * raises OnMaximizedWindowChanged only when its answer flips. CheckShellMenuStatus and
 * CheckAnyMaximizedWindow take one-off snapshots of the same checks, and Dispose stops the loop
 * and removes both hooks.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace Wallpaper.Taskbar.Win10Taskbar;

public class StartMenuHook
{
    /// <summary>
    /// Matches the callback shape SetWinEventHook calls: the hook handle, event id, window, object
    /// and child ids, source thread and event time.
    /// </summary>
    private delegate void WinEventDelegate(nint hWinEventHook, uint eventType, nint hwnd, int idObject, int idChild, uint dwEventThread, uint dwmsEventTime);

    private delegate bool EnumWindowsProc(nint hWnd, nint lParam);
    /// <summary>
    /// Keeps the callback delegate reachable for as long as the hooks are installed, so the garbage
    /// collector cannot reclaim it while native code may still call it. Dispose clears it only
    /// after unhooking.
    /// </summary>
    private WinEventDelegate delegatePtr;
    private const uint EVENT_SYSTEM_FOREGROUND = 3;
    private const uint EVENT_OBJECT_SHOW = 0x8002;
    private const uint EVENT_OBJECT_HIDE = 0x8003;
    private const uint WINEVENT_OUTOFCONTEXT = 0;
    /// <summary>
    /// Passed as the only flag, so the hooks run out of context and skip events raised by this
    /// process's own windows.
    /// </summary>
    private const uint WINEVENT_SKIPOWNPROCESS = 2;
    /// <summary>
    /// Compared with WINDOWPLACEMENT.showCmd to tell that a window is maximized.
    /// </summary>
    private const int SW_SHOWMAXIMIZED = 3;


    /// <summary>
    /// Set to SearchMode by WinEventProc when a search CoreWindow event is accepted, and reset to
    /// Default when a non-tray window takes an event afterwards.
    /// </summary>
    public SceneMode sceneMode { get; set; } = SceneMode.Default;


    #region user32.dll


    [DllImport("user32.dll", EntryPoint = "GetDesktopWindow")]
    static extern nint GetDesktopWindow();

    [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
    static extern bool SetForegroundWindow(nint hWnd);

    [DllImport("user32.dll", EntryPoint = "SetWinEventHook")]
    static extern nint SetWinEventHook(uint eventMin, uint eventMax, nint hmodWinEventProc, WinEventDelegate lpfnWinEventProc, uint idProcess, uint idThread, uint dwFlags);

    [DllImport("user32.dll", EntryPoint = "UnhookWinEvent")]
    static extern bool UnhookWinEvent(nint hWinEventHook);

    [DllImport("user32.dll", EntryPoint = "GetClassName", SetLastError = true)]
    static extern int GetClassName(nint hWnd, StringBuilder lpClassName, int nMaxCount);

    [DllImport("user32.dll", EntryPoint = "GetWindowText", SetLastError = true)]
    static extern int GetWindowText(nint hWnd, StringBuilder lpString, int nMaxCount);

    [DllImport("user32.dll", EntryPoint = "GetWindowThreadProcessId", SetLastError = true)]
    static extern uint GetWindowThreadProcessId(nint hWnd, out uint lpdwProcessId);


    [DllImport("user32.dll", EntryPoint = "EnumWindows")]
    static extern bool EnumWindows(EnumWindowsProc lpEnumFunc, nint lParam);

    [DllImport("user32.dll", EntryPoint = "IsWindowVisible")]
    static extern bool IsWindowVisible(nint hWnd);


    [DllImport("user32.dll", EntryPoint = "GetWindowPlacement")]
    static extern bool GetWindowPlacement(nint hWnd, ref WINDOWPLACEMENT lpwndpl);

    [DllImport("user32.dll", EntryPoint = "GetCursorPos")]
    static extern bool GetCursorPos(out POINT lpPoint);

    [DllImport("user32.dll", EntryPoint = "FindWindow")]
    static extern nint FindWindow(string lpClassName, string lpWindowName);


    #endregion


    [StructLayout(LayoutKind.Sequential)]
    private struct POINT { public int X, Y; }
    [StructLayout(LayoutKind.Sequential)]
    private struct RECT { public int Left, Top, Right, Bottom; }
    /// <summary>
    /// The sequential layout mirrors the native struct so GetWindowPlacement can fill it; length
    /// must hold the marshalled size before each call.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct WINDOWPLACEMENT
    {
        public int length;
        public int flags;
        public int showCmd;
        public POINT ptMinPosition;
        public POINT ptMaxPosition;
        public RECT rcNormalPosition;
    }



    private StartMenuHook() { }
    /// <summary>
    /// Lazy builds the single instance on the first read of Instance; the constructor above is
    /// private, so no other instance can exist.
    /// </summary>
    private static Lazy<StartMenuHook> instance =
        new(() => new StartMenuHook());
    public static StartMenuHook Instance
    {
        get => instance.Value;
    }

    bool IsShowCoreWindow = false;

    /// <summary>
    /// True after a CoreWindow show or foreground event, false after a CoreWindow hide or any event
    /// on a window outside the tray classes.
    /// </summary>
    public bool IsShow { get; set; }

    public string ShowName { get; set; }

    /// <summary>
    /// Arguments are the scene mode, the shown flag and the window title.
    /// </summary>
    public event Action<SceneMode, bool, string> OnShellMenuChanged;

    public event Action<bool> OnMaximizedWindowChanged;

    public event Action OnExplorerChanged;
    /// <summary>
    /// Starts false, so a first poll that finds no maximized window raises nothing.
    /// </summary>
    private bool _lastMaximizedState { get; set; }
    nint hookForeground = IntPtr.Zero;
    nint hookCreate = IntPtr.Zero;
    /// <summary>
    /// Out-of-context hooks deliver their callbacks on the thread that installed them, so the
    /// calling thread needs a message loop for WinEventProc to run.
    /// </summary>
    public void StartMenuShown()
    {
        delegatePtr = WinEventProc;

        // Process id 0 and thread id 0 ask for events from every process and thread.
        hookForeground = SetWinEventHook(EVENT_SYSTEM_FOREGROUND, EVENT_SYSTEM_FOREGROUND, IntPtr.Zero, delegatePtr, 0, 0, WINEVENT_SKIPOWNPROCESS);
        // The range covers exactly the show and hide events, since their ids are adjacent.
        hookCreate = SetWinEventHook(EVENT_OBJECT_SHOW, EVENT_OBJECT_HIDE, IntPtr.Zero, delegatePtr, 0, 0, WINEVENT_SKIPOWNPROCESS);
    }

    /// <summary>
    /// 获取进程名
    /// </summary>
    /// <param name="hwnd"></param>
    /// <returns></returns>
    string GetWindowProcessName(nint hwnd)
    {
        // Returns null when the process lookup throws, for example when the owning process has
        // already exited.
        GetWindowThreadProcessId(hwnd, out uint pid);
        try
        {
            Process proc = Process.GetProcessById((int)pid);
            return proc.ProcessName;
        }
        catch
        {
            return null;
        }
    }
    /// <summary>
    /// 检测当前是否是左下角
    /// </summary>
    /// <returns></returns>
    public bool IsMouseInLeftBottom(int thresholdX = 50, int thresholdY = 50)
    {
        // The cursor must lie within thresholdX pixels of the left edge and within thresholdY of
        // the primary screen's bottom. With a height of 1080 and the defaults, X <= 50 and Y >=
        // 1030 both have to hold.
        GetCursorPos(out POINT pt);

        // 强制转换为整数，超大值直接按“无上限”处理
        int screenW = (SystemParameters.PrimaryScreenWidth > int.MaxValue)  ? int.MaxValue : (int)SystemParameters.PrimaryScreenWidth;
        int screenH = (SystemParameters.PrimaryScreenHeight > int.MaxValue) ? int.MaxValue : (int)SystemParameters.PrimaryScreenHeight;

        return pt.X <= thresholdX && pt.Y >= screenH - thresholdY;
    }

    /// <summary>
    /// 简化 Shell 菜单变化处理：
    /// - 若检测到 SearchApp 或 标题包含 开始/Start/搜索 => SearchMode（鼠标在左下角时不处理）
    /// - 若标题包含 任务视图 => 不处理
    /// 其它场景降级为 Default（仅在此前状态不是 Default 时发布一次）
    /// 额外：非 CoreWindow 的窗口如果属于explorer进程，发布OnExplorerChanged事件
    /// </summary>
    private void WinEventProc(nint hWinEventHook, uint eventType, nint hwnd, int idObject, int idChild, uint dwEventThread, uint dwmsEventTime)
    {
        try
        {
            // Only events about the window itself continue: a non-zero handle with idObject and
            // idChild both 0.
            if (!(hwnd != IntPtr.Zero && idObject == 0) || idChild != 0) return;

            GetWindowThreadProcessId(hwnd, out uint pid);
            // If the process cannot be found, the exception lands in the empty catch at the end
            // and the event is dropped.
            string procName = Process.GetProcessById((int)pid).ProcessName; // 只取一次

            string className = GetWindowClassName(hwnd);
            if (className == "Windows.UI.Core.CoreWindow")
            {
                string title = GetWindowText(hwnd);
                string processName = GetWindowProcessName(hwnd);

                // Any one title word or a SearchApp owner is enough to count as a search panel.
                bool isSearch = title.Contains("Start") || title.Contains("开始") || title.Contains("搜索")
                    || processName.Contains("SearchApp");
                bool isTaskView = title.Contains("任务视图");

                // These are set for every CoreWindow, even when no event is raised below. A hidden
                // CoreWindow still raises the event, so the taskbar style is applied again.
                ShowName = title;
                IsShow = eventType != EVENT_OBJECT_HIDE;
                // For example, a hide event for a search CoreWindow with the cursor away from the
                // corner raises (SearchMode, false, title). A task view window updates ShowName
                // and IsShow but raises nothing.
                if (isSearch)
                {
                    if (IsMouseInLeftBottom())
                    {
                        // 不捕获
                    }
                    else
                    {
                        sceneMode = SceneMode.SearchMode;
                        OnShellMenuChanged?.Invoke(sceneMode, IsShow, ShowName);
                    }
                }
                else if (isTaskView)
                {
                }
            }
            else
            {
                // 特殊一点的是托盘菜单操作和关闭开始菜单后会有两次切换用户事件，需要排除
                if ((className != "Shell_TrayWnd") && (className != "Shell_TrayWnd")
                    && (className != "NotifyIconOverflowWindow") && (className != "SoPY_Status"))
                {
                    // 托盘本身或托盘相关区域以外的窗口，清空状态
                    IsShow = false;
                    // The previous mode is published together with IsShow false before the state
                    // is cleared, so listeners learn which scene closed. A second such event finds
                    // Default and raises nothing.
                    if (sceneMode != SceneMode.Default)
                    {
                        OnShellMenuChanged?.Invoke(sceneMode, IsShow, ShowName);
                        sceneMode = SceneMode.Default;
                        ShowName = string.Empty;
                    }
                }

                // 如果是资源管理器窗口且事件发生，都报一次
                if (procName == "explorer")
                {
                    // This check runs for every non-CoreWindow event from explorer, including the
                    // tray windows that the filter above leaves alone.
                    OnExplorerChanged?.Invoke();
                }
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Null while no poll loop runs, which lets StartMaximizedWindow start a new one.
    /// </summary>
    private CancellationTokenSource _cts;
    private CancellationTokenSource _cts2;
    /// <summary>
    /// Ends only the maximized-window loop; the event hooks stay installed until Dispose.
    /// </summary>
    public void Stop()
    {
        _cts?.Cancel();
        _cts = null;
    }

    /// <summary>
    /// 定时检测最大化的 Windows 窗口（已最大化或双击标题栏）
    /// </summary>
    /// <param name="intervalMs">检查间隔（毫秒）</param>
    public void StartMaximizedWindow(int intervalMs = 300)
    {
        // Prevents a second polling loop while one is already running.
        if (_cts != null) return;
        _cts = new CancellationTokenSource();
        var token = _cts.Token;

        Task.Run(async () =>
        {
            try
            {
                while (!token.IsCancellationRequested)
                {
                    // Runs synchronously on the pool thread before each delay.
                    DoRequestAsync();
                    // Cancelling during the delay throws, and the catch below ends the loop
                    // quietly.
                    await Task.Delay(intervalMs, token);
                }
            }
            catch (Exception) { }
        }, token);
    }

    /// <summary>
    /// 检测是否有最大化窗口
    /// </summary>
    void DoRequestAsync()
    {
        bool hasMaximized = false;
        // EnumWindows visits top-level windows; returning false stops at the first visible
        // maximized one.
        EnumWindows(
            (w, l) =>
            {
                if (!IsWindowVisible(w))
                    return true;
                var p = default(WINDOWPLACEMENT);
                p.length = Marshal.SizeOf(typeof(WINDOWPLACEMENT));
                if (GetWindowPlacement(w, ref p))
                {
                    if (p.showCmd == SW_SHOWMAXIMIZED)
                    {
                        hasMaximized = true;
                        return false;
                    }
                }
                return true;
            },
            IntPtr.Zero);
        // An event is raised only on a change of state. For example, false then true raises
        // OnMaximizedWindowChanged(true) once, and later polls that stay true stay silent.
        if (hasMaximized != _lastMaximizedState)
        {
            _lastMaximizedState = hasMaximized;
            OnMaximizedWindowChanged?.Invoke(hasMaximized);
        }
    }

    /// <summary>
    /// Unlike WinEventProc, this reports TaskViewMode, ignores the cursor position and leaves the
    /// properties unchanged. The first matching visible CoreWindow in enumeration order wins, and
    /// (false, Default, "") is returned when none matches.
    /// </summary>
    public (bool IsShow, SceneMode Mode, string ShowName) CheckShellMenuStatus()
    {
        bool isShow = false;
        SceneMode mode = SceneMode.Default;
        string name = string.Empty;

        EnumWindows((hwnd, lParam) =>
        {
            if (!IsWindowVisible(hwnd)) return true;

            string cls = GetWindowClassName(hwnd);
            if (cls == "Windows.UI.Core.CoreWindow")
            {
                string title = GetWindowText(hwnd);
                string proc = GetWindowProcessName(hwnd);

                // ← 跟 WinEventProc 完全一致的判断
                bool isSearch = title.Contains("Start") || title.Contains("开始") || title.Contains("搜索") || (proc?.Contains("SearchApp") ?? false);
                bool isTask = title.Contains("任务视图");

                if (isSearch)
                {
                    isShow = true;
                    mode = SceneMode.SearchMode;
                    name = title;
                    return false;          // 找到就立即退出
                }
                else if (isTask)
                {
                    isShow = true;
                    mode = SceneMode.TaskViewMode;
                    name = title;
                    return false;
                }
            }
            return true;
        }, IntPtr.Zero);

        return (isShow, mode, name);
    }

    /// <summary>
    /// Uses the same test as DoRequestAsync but only returns the result, without touching
    /// _lastMaximizedState or raising an event.
    /// </summary>
    public bool CheckAnyMaximizedWindow()
    {
        bool hasMaximized = false;
        EnumWindows(
            (w, l) =>
            {
                if (!IsWindowVisible(w))
                    return true;
                var p = default(WINDOWPLACEMENT);
                p.length = Marshal.SizeOf(typeof(WINDOWPLACEMENT));
                if (GetWindowPlacement(w, ref p))
                {
                    if (p.showCmd == SW_SHOWMAXIMIZED)
                    {
                        hasMaximized = true;
                        return false;
                    }
                }
                return true;
            },
            IntPtr.Zero);

        return hasMaximized;
    }

    /// <summary>
    /// 获取窗口类名
    /// </summary>
    /// <param name="hwnd"></param>
    /// <returns></returns>
    string GetWindowClassName(nint hwnd)
    {
        // The 256-character buffer truncates longer class names.
        var sb = new StringBuilder(256);
        GetClassName(hwnd, sb, sb.Capacity);
        return sb.ToString();
    }

    /// <summary>
    /// 获取窗口标题
    /// </summary>
    /// <param name="hwnd"></param>
    /// <returns></returns>
    string GetWindowText(nint hwnd)
    {
        // Titles longer than the buffer come back cut short.
        var sb = new StringBuilder(256);
        GetWindowText(hwnd, sb, sb.Capacity);
        return sb.ToString();
    }

    /// <summary>
    /// 释放钩子
    /// </summary>
    public void Dispose()
    {
        // The loop stops first, then each hook is removed and its handle zeroed, so a repeated
        // call skips the unhook.
        try
        {
            Stop();
            if (hookForeground != IntPtr.Zero)
            {
                UnhookWinEvent(hookForeground);
                hookForeground = IntPtr.Zero;
            }
            if (hookCreate != IntPtr.Zero)
            {
                UnhookWinEvent(hookCreate);
                hookCreate = IntPtr.Zero;
            }
            delegatePtr = null;
        }
        catch (Exception)
        {
        }
    }
}
