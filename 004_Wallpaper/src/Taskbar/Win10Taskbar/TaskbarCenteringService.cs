/*
 * Keeps the taskbar button strip on each taskbar centered, or shifted by an offset, by moving its
 * task-list window on a timer. Start launches LooperAsync on a long-running task. On each pass,
 * under _cycleLock, it finds the primary and secondary taskbar windows, walks down to each
 * MSTaskListWClass child and hands the lists to PositionCalculator. That method measures button
 * bounds through MSAA, waits until they have held still for StableDelayMs, computes a target
 * offset, and calls SetWindowPos only when the target differs from the last one applied. Pause and
 * Dispose move the lists back to zero through RevertToZero, and _boundsState carries per-list
 * measurements from one pass to the next.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace Wallpaper.Taskbar.Win10Taskbar;

public sealed class TaskbarCenteringService : IDisposable
{
    /// <summary>
    /// Keyed by task-list window handle; holds each list's last measurements and last applied
    /// position.
    /// </summary>
    private readonly Dictionary<IntPtr, BoundsInfo> _boundsState = new();
    /// <summary>
    /// Reused on each pass to collect the task lists found for that pass.
    /// </summary>
    private readonly List<IntPtr> _tempTaskLists = new(4);
    /// <summary>
    /// Serialises a loop pass against Pause's RevertToZero, so a revert cannot interleave with a
    /// move in progress.
    /// </summary>
    private readonly object _cycleLock = new();

    /// <summary>
    /// Start reads this to tell whether a loop is still running.
    /// </summary>
    public Task _loopTask = null;
    private const uint SWP_NOSIZE = 0x0001;
    private const uint SWP_ASYNCWINDOWPOS = 0x4000;
    private const uint SWP_NOACTIVATE = 0x0010;
    private const uint SWP_NOSENDCHANGING = 0x0400;
    private const uint SWP_NOZORDER = 0x0004;
    private CancellationTokenSource _cts;
    /// <summary>
    /// Starts set, meaning running. Pause resets it so the loop blocks at Wait, and Resume and Stop
    /// set it again.
    /// </summary>
    private readonly ManualResetEventSlim _pauseEvent = new(true);
    /// <summary>
    /// A measurement must stay unchanged this long before the list is moved. StableCheckSleepMs is
    /// the gap between the two samples taken in one pass.
    /// </summary>
    private const int StableDelayMs = 250;
    private const int StableCheckSleepMs = 30;

    /// <summary>
    /// Added to the computed position on the primary taskbar; SecondaryOffset applies to every
    /// other taskbar.
    /// </summary>
    public int PrimaryOffset { get; set; } = 0;

    public int SecondaryOffset { get; set; } = 0;

    /// <summary>
    /// Each flag suppresses moves on the other kind of taskbar. With both set, no taskbar is moved.
    /// </summary>
    public bool CenterPrimaryOnly { get; set; } = false;
    public bool CenterSecondaryOnly { get; set; } = false;


    /// <summary>
    /// Delay between passes, in milliseconds.
    /// </summary>
    public int LoopRefreshMs { get; set; } = 100;

    /// <summary>
    /// 居中按钮按照所在区域平分
    /// </summary>
    public bool CenterBetweenStartAndTray { get; set; }

    /// <summary>
    /// LastSetPosition starts at -9999 as a marker for "nothing applied", so the first computed
    /// position is sent. LastChangeTimeUtc records the moment the button count or horizontal bounds
    /// last changed.
    /// </summary>
    private sealed class BoundsInfo
    {
        public int LastBtnCount;
        public int LastIconsLeft;
        public int LastIconsRight;
        public int LastIconsTop;
        public int LastIconsBottom;
        public int LastTaskListLeft;
        public int LastTaskListTop;
        public DateTime LastChangeTimeUtc;
        public int LastSetPosition = -9999;
    }

    #region user32.dll

    private delegate bool EnumWindowsProc(IntPtr hWnd, int lParam);

    [DllImport("user32.dll")]
    static extern bool EnumWindows(EnumWindowsProc lpEnumFunc, int lParam);

    [DllImport("user32.dll", CharSet = CharSet.Auto)]
    private static extern int GetClassName(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);

    [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

    [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern IntPtr FindWindowEx(IntPtr parentHandle, IntPtr childAfter, string lclassName, string windowTitle);

    [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
    private static extern IntPtr GetParent(IntPtr hWnd);


    [DllImport("user32.dll", SetLastError = true)]
    private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

    [DllImport("user32.dll")]
    private static extern int SendMessage(IntPtr hWnd, int wMsg, bool wParam, int lParam);
    #endregion

    /// <summary>
    /// A new token source is created on each start, so a stopped service can be started again.
    /// </summary>
    public void Start()
    {
        // 已在运行就直接返回
        if (_loopTask != null && !_loopTask.IsCompleted) return;

        _cts = new CancellationTokenSource();
        _pauseEvent.Set();          // 确保没暂停
        // The long-running option gives a dedicated thread to the part before the first await;
        // later iterations continue on pool threads after Task.Delay.
        _loopTask = Task.Factory.StartNew(() => LooperAsync(_cts.Token), _cts.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default).Unwrap(); // Unwrap 把嵌套 Task 展开，避免 await 不到
    }

    public void Pause()
    {
        // Reset happens before the lock is taken, so a pass that is waiting for the lock sees the
        // flag cleared and skips. A pass already inside the lock finishes first, and then the
        // revert runs.
        _pauseEvent.Reset();        // 阻塞转换分支
        lock (_cycleLock) RevertToZero();
    }

    /// <summary>
    /// RevertToZero moved the lists back to zero, so the remembered positions are cleared to force
    /// the next pass to reapply them even when the computed value has not changed.
    /// </summary>
    public void Resume()
    {
        foreach (var info in _boundsState.Values)
        {
            info.LastSetPosition = -9999;
        }
        _pauseEvent.Set();          // 释放阻塞
    }
    /// <summary>
    /// Setting the event releases a loop blocked by Pause so that it can observe the cancellation.
    /// </summary>
    public void Stop()
    {
        _cts?.Cancel();
        _pauseEvent.Set();                // 防止永久阻塞
    }
    /// <summary>
    /// Cancelling during either delay or the Wait throws and ends the task.
    /// </summary>
    private async Task LooperAsync(CancellationToken token)
    {
        // 等 Shell_TrayWnd 可用（跨进程等待）
        while (FindWindow("Shell_TrayWnd", null) == IntPtr.Zero && !token.IsCancellationRequested)
            await Task.Delay(1000, token);

        while (!token.IsCancellationRequested)
        {
            // 阻塞，直到转换分支调用 Pause()
            _pauseEvent.Wait(token);

            try
            {
                lock (_cycleLock)
                {
                // This second check runs under the lock. When it fails, the pass skips straight to
                // the next Wait without delaying.
                if (!_pauseEvent.IsSet) continue;
                // Rebuilds the shared _trayWnds list on every pass, so taskbars that appear or
                // disappear are picked up.
                FindTaskbars();

                _tempTaskLists.Clear();
                foreach (var trayWnd in _trayWnds)
                {
                    string cls = GetClass(trayWnd);
                    IntPtr taskList = IntPtr.Zero;
                    // The primary taskbar nests the list as ReBarWindow32, then MSTaskSwWClass,
                    // then MSTaskListWClass; a secondary taskbar nests it under WorkerW.
                    if (cls == "Shell_TrayWnd")
                    {
                        IntPtr reBar = FindWindowEx(trayWnd, IntPtr.Zero, "ReBarWindow32", null);
                        IntPtr tbBand = FindWindowEx(reBar, IntPtr.Zero, "MSTaskSwWClass", null);
                        taskList = FindWindowEx(tbBand, IntPtr.Zero, "MSTaskListWClass", null);
                    }
                    else if (cls == "Shell_SecondaryTrayWnd")
                    {
                        IntPtr workerW = FindWindowEx(trayWnd, IntPtr.Zero, "WorkerW", null);
                        taskList = FindWindowEx(workerW, IntPtr.Zero, "MSTaskListWClass", null);
                    }

                    if (taskList != IntPtr.Zero) _tempTaskLists.Add(taskList);
                }
                if (_tempTaskLists.Count > 0) PositionCalculator(_tempTaskLists, token);
                }
            }
            catch { }

            await Task.Delay(LoopRefreshMs, token);
        }
    }

    private void PositionCalculator(List<nint> taskLists, CancellationToken token)
    {
        foreach (IntPtr taskList in taskLists)
        {
            if (token.IsCancellationRequested) return;

            // A list without an accessible object is skipped for this pass.
            Accessibility.IAccessible acc = MSAA.GetAccessibleObjectFromHandle(taskList);
            if (acc == null) continue;

            // 先拿 section 对象并保存
            Accessibility.IAccessible sectionAcc = null;
            try
            {
                MSAA.Rect taskListRect = MSAA.GetLocation(acc, 0);
                foreach (Accessibility.IAccessible child in MSAA.GetAccessibleChildren(acc))
                {
                    if (child != null)
                    {
                        try
                        {
                            // Only the first child with this role is kept. A child whose role
                            // query throws is released at once.
                            if (Convert.ToInt32(child.get_accRole(0)) == 22) //Section
                            {
                                sectionAcc = child;
                                break;
                            }
                        }
                        catch
                        {
                            Marshal.ReleaseComObject(child);
                        }
                    }
                }
                if (sectionAcc == null) continue;   // 没找到 section 就跳过

                /* 计算图标范围 */
                int iconsLeft = int.MaxValue, iconsRight = int.MinValue,
                    iconsTop = int.MaxValue, iconsBottom = int.MinValue, btnCount = 0;
                // A failed count is treated as 0, which leaves the bounds untouched and skips the
                // list below.
                try { btnCount = sectionAcc.accChildCount; } catch { btnCount = 0; }

                // MSAA child ids start at 1 because id 0 refers to the object itself.
                for (int j = 1; j <= btnCount; j++)   // j 1-based
                {
                    try
                    {
                        MSAA.Rect iconRect = MSAA.GetLocation(sectionAcc, j);
                        // Buttons with zero or negative size are left out of the bounds.
                        if (iconRect.width <= 0 || iconRect.height <= 0) continue;

                        // The union box of all buttons is built here. For buttons at left 100 and
                        // left 140, both 40 wide, iconsLeft becomes 100 and iconsRight becomes
                        // 180.
                        if (iconRect.left < iconsLeft) iconsLeft = iconRect.left;
                        if (iconRect.top < iconsTop) iconsTop = iconRect.top;
                        if (iconRect.left + iconRect.width > iconsRight) iconsRight = iconRect.left + iconRect.width;
                        if (iconRect.top + iconRect.height > iconsBottom) iconsBottom = iconRect.top + iconRect.height;
                    }
                    catch { }
                }
                // Skips the list when no button has been measured or the box has no width.
                if (iconsLeft == int.MaxValue || iconsRight <= iconsLeft) continue;

                // A second sample 30 ms later supplies the button count that is stored and the
                // list rectangle used for orientation.
                Thread.Sleep(StableCheckSleepMs);   // 再采一次，看抖不抖
                MSAA.Rect taskListRect2 = MSAA.GetLocation(acc, 0);
                int btnCount2 = 0;
                try { btnCount2 = sectionAcc.accChildCount; }
                catch { btnCount2 = btnCount; }

                // A list seen for the first time starts its stability timer now, so it waits at
                // least StableDelayMs before its first move.
                if (!_boundsState.TryGetValue(taskList, out var bi))
                {
                    bi = new BoundsInfo { LastChangeTimeUtc = DateTime.UtcNow };
                    _boundsState[taskList] = bi;
                }

                // Only the button count and the horizontal edges are compared; vertical bounds do
                // not restart the timer.
                bool changed = btnCount2 != bi.LastBtnCount ||
                               iconsLeft != bi.LastIconsLeft ||
                               iconsRight != bi.LastIconsRight;

                if (changed)
                {
                    bi.LastBtnCount = btnCount2;
                    bi.LastIconsLeft = iconsLeft;
                    bi.LastIconsRight = iconsRight;
                    bi.LastChangeTimeUtc = DateTime.UtcNow;
                }

                // 还没稳定就放行原生定位，下次再看
                if ((DateTime.UtcNow - bi.LastChangeTimeUtc).TotalMilliseconds < StableDelayMs) continue;

                /* 窗口宽/高（水平 or 垂直） */
                string orient = taskListRect2.height >= taskListRect2.width ? "V" : "H";
                // A list whose height is at least its width counts as vertical and uses top and
                // bottom edges. leftOffset is how far the first button sits from the list's own
                // leading edge.
                int iconsSpan = orient == "H" ? iconsRight - iconsLeft : iconsBottom - iconsTop;
                int leftOffset = orient == "H" ? iconsLeft - taskListRect2.left : iconsTop - taskListRect2.top;

                // rebarWnd is the list's direct parent, the band or WorkerW window walked through
                // in the loop. Two levels up is the tray on secondary taskbars but ReBarWindow32
                // on the primary one, which needs one more step.
                IntPtr rebarWnd = GetParent(taskList);
                IntPtr trayWnd = GetParent(GetParent(taskList));
                if (GetClass(trayWnd) == "ReBarWindow32") trayWnd = GetParent(trayWnd);
                string trayWndCls = GetClass(trayWnd);

                Accessibility.IAccessible rebarAcc = MSAA.GetAccessibleObjectFromHandle(rebarWnd);
                Accessibility.IAccessible trayAcc = MSAA.GetAccessibleObjectFromHandle(trayWnd);
                // Without accessible objects for both parent and tray, no position can be
                // computed, and the list is skipped.
                if (rebarAcc == null || trayAcc == null) continue;

                MSAA.Rect trayRect = MSAA.GetLocation(trayAcc, 0);
                MSAA.Rect rebarRect = MSAA.GetLocation(rebarAcc, 0);

                // 基础屏幕宽/高
                int barSize; // 工作区
                int barLeftOffset; // 整个容器相对屏幕左/上
                // Centers within the whole tray. For example, with a tray 1920 wide, a parent
                // starting 60 px in, icons 400 wide and leftOffset 0, the position is 960 - 200 -
                // 60 - 0 = 700.
                if (orient == "H")
                {
                    barSize = Math.Abs(trayRect.width);
                    barLeftOffset = Math.Abs(rebarRect.left - trayRect.left);
                }
                else
                {
                    barSize = Math.Abs(trayRect.height);
                    barLeftOffset = Math.Abs(rebarRect.top - trayRect.top);
                }

                /* 按开始区和通知区之间居中的逻辑 */
                int setPosition;
                // Centering between the start button and the notification area applies only on the
                // primary taskbar.
                if (CenterBetweenStartAndTray && trayWndCls == "Shell_TrayWnd")
                {
                    // 主屏，取中间
                    // 获取开始按钮和托盘通知区，作为窗口的左右边界
                    IntPtr trayNotifyWnd = FindWindowEx(trayWnd, IntPtr.Zero, "TrayNotifyWnd", null);
                    IntPtr taskbarItem = FindWindowEx(trayWnd, IntPtr.Zero, "Start", null);

                    Accessibility.IAccessible trayNotifyAcc = MSAA.GetAccessibleObjectFromHandle(trayNotifyWnd);
                    Accessibility.IAccessible taskbarItemAcc = MSAA.GetAccessibleObjectFromHandle(taskbarItem);

                    // A window that cannot be found leaves its rectangle at all zeros.
                    MSAA.Rect trayNotifyRect = trayNotifyAcc != null ? MSAA.GetLocation(trayNotifyAcc, 0) : default;
                    MSAA.Rect taskbarItemRect = taskbarItemAcc != null ? MSAA.GetLocation(taskbarItemAcc, 0) : default;

                    // 计算中间位置

                    if (orient == "H")
                    {
                        int startEdge = taskbarItemRect.left + taskbarItemRect.width;
                        int trayEdge = trayNotifyRect.left;
                        // For example, a start button at left 0 that is 48 wide gives startEdge
                        // 48. With the tray at 1700, middle is 48 + 826 = 874. Icons 400 wide with
                        // rebar left 60 and leftOffset 0 give 874 - 200 - 60 - 0 = 614.
                        int middle = startEdge + (trayEdge - startEdge) / 2;
                        setPosition = middle - iconsSpan / 2 - rebarRect.left - leftOffset;
                    }
                    else
                    {
                        int startEdge = taskbarItemRect.top + taskbarItemRect.height;
                        int trayEdge = trayNotifyRect.top;
                        int middle = startEdge + (trayEdge - startEdge) / 2;
                        setPosition = middle - iconsSpan / 2 - rebarRect.top - leftOffset;
                    }

                    if (trayNotifyAcc != null) Marshal.ReleaseComObject(trayNotifyAcc);
                    if (taskbarItemAcc != null) Marshal.ReleaseComObject(taskbarItemAcc);
                }
                else
                {
                    // 从整个容器的位置开始，计算到图标左侧的偏移量
                    setPosition = barSize / 2 - iconsSpan / 2 - barLeftOffset - leftOffset;
                }

                // The user offset is added after centering in both modes.
                setPosition += (trayWndCls == "Shell_TrayWnd") ? PrimaryOffset : SecondaryOffset;

                // SetWindowPos is called only when the target changes, which avoids a move on
                // every 100 ms pass.
                if (bi.LastSetPosition != setPosition)
                {
                    bool isPrimary = trayWndCls == "Shell_TrayWnd";
                    if (!(CenterPrimaryOnly && !isPrimary || CenterSecondaryOnly && isPrimary))
                    {
                        // Only the coordinate along the bar is set, and the other is 0. The flags
                        // keep size and z-order, skip activation and post the move without waiting
                        // for the taskbar's thread.
                        if (orient == "H") SetWindowPos(taskList, IntPtr.Zero, setPosition, 0, 0, 0, SWP_ASYNCWINDOWPOS | SWP_NOACTIVATE | SWP_NOZORDER | SWP_NOSENDCHANGING | SWP_NOSIZE);
                        else SetWindowPos(taskList, IntPtr.Zero, 0, setPosition, 0, 0, SWP_ASYNCWINDOWPOS | SWP_NOACTIVATE | SWP_NOZORDER | SWP_NOSENDCHANGING | SWP_NOSIZE);

                        // Recorded only when a move was made, so a list skipped by the
                        // only-primary or only-secondary flags keeps its old value.
                        bi.LastSetPosition = setPosition;
                    }
                }

                // 记得把耦合的 COM 对象释放掉
                if (rebarAcc != null) Marshal.ReleaseComObject(rebarAcc);
                if (trayAcc != null) Marshal.ReleaseComObject(trayAcc);
            }
            catch { }                               // 吞掉所有异常防止进程崩溃
            finally
            {
                // The finally also runs when a continue inside the try leaves early, so the
                // section and list objects are released on every path.
                if (sectionAcc != null) Marshal.ReleaseComObject(sectionAcc);
                if (acc != null) Marshal.ReleaseComObject(acc);
            }
        }
    }

    #region Revert to zero

    /// <summary>
    /// 恢复原状
    /// </summary>
    public void RevertToZero()
    {
        // Called under the lock by Pause and without it by Dispose. Each task list is placed back
        // at 0, 0; LastSetPosition is not cleared here, and Resume clears it.
        try
        {
            FindTaskbars();
            foreach (IntPtr trayWnd in _trayWnds)
            {
                string cls = GetClass(trayWnd);
                // 找到底层 MSTaskListWClass 窗口
                IntPtr taskList = IntPtr.Zero;
                if (cls == "Shell_TrayWnd")
                {
                    IntPtr reBar = FindWindowEx(trayWnd, IntPtr.Zero, "ReBarWindow32", null);
                    IntPtr tbBand = FindWindowEx(reBar, IntPtr.Zero, "MSTaskSwWClass", null);
                    taskList = FindWindowEx(tbBand, IntPtr.Zero, "MSTaskListWClass", null);
                }
                else if (cls == "Shell_SecondaryTrayWnd")
                {
                    IntPtr workerW = FindWindowEx(trayWnd, IntPtr.Zero, "WorkerW", null);
                    taskList = FindWindowEx(workerW, IntPtr.Zero, "MSTaskListWClass", null);
                }
                if (taskList != IntPtr.Zero)
                {
                    // 发送强制刷新
                    IntPtr rebarWnd = GetParent(GetParent(taskList));
                    SendMessage(rebarWnd, 0x000B, true, 0);
                    SetWindowPos(taskList, IntPtr.Zero, 0, 0, 0, 0,
                                    SWP_ASYNCWINDOWPOS | SWP_NOSIZE | SWP_NOZORDER | SWP_NOACTIVATE | SWP_NOSENDCHANGING);
                }
            }
        }
        catch { }
    }
    #endregion

    #region Taskbar window helpers
    /// <summary>
    /// Static, so it is shared by every instance; FindTaskbars clears and refills it.
    /// </summary>
    private static readonly List<IntPtr> _trayWnds = new List<IntPtr>();

    private static void FindTaskbars()
    {
        _trayWnds.Clear();
        // Only top-level windows are enumerated, and enumeration never stops early, so every
        // primary and secondary taskbar is collected.
        EnumWindows((hwnd, lParam) =>
        {
            StringBuilder sb = new StringBuilder(256);
            GetClassName(hwnd, sb, sb.Capacity);
            string cls = sb.ToString();
            if (cls == "Shell_TrayWnd" || cls == "Shell_SecondaryTrayWnd") _trayWnds.Add(hwnd);
            return true;
        }, 0);
    }

    private static string GetClass(IntPtr hwnd)
    {
        StringBuilder sb = new StringBuilder(256);
        GetClassName(hwnd, sb, sb.Capacity);
        return sb.ToString();
    }
    #endregion

    /// <summary>
    /// Waits up to 500 ms for the loop to end before disposing its handles and reverting the lists,
    /// so a pass still running is less likely to move a list after the revert.
    /// </summary>
    public void Dispose()
    {
        Stop();
        try { _loopTask?.Wait(500); } catch { }
        _cts?.Dispose();
        _pauseEvent?.Dispose();
        RevertToZero();
        _boundsState.Clear();
    }
}
