// Stand-in for the outside MessageBoxManager helper (no registry serves it): while registered, the
// buttons of the message boxes that this thread shows carry the texts set here. It hooks the
// thread's window messages on Windows; elsewhere Register only records the texts.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace System.Windows.Forms
{
    public static class MessageBoxManager
    {
        public static string OK = "&OK";
        public static string Cancel = "Cancel";
        public static string Yes = "&Yes";
        public static string No = "&No";

        private const int WH_CALLWNDPROCRET = 12;
        private const int WM_INITDIALOG = 0x0110;
        private static IntPtr _hook = IntPtr.Zero;
        private static HookProc _hookProc;

        private delegate IntPtr HookProc(int nCode, IntPtr wParam, IntPtr lParam);

        [StructLayout(LayoutKind.Sequential)]
        private struct CWPRETSTRUCT
        {
            public IntPtr lResult;
            public IntPtr lParam;
            public IntPtr wParam;
            public uint message;
            public IntPtr hwnd;
        }

        public static void Register()
        {
            if (_hook != IntPtr.Zero || Environment.OSVersion.Platform != PlatformID.Win32NT)
                return;
            _hookProc = MessageBoxHookProc;
            _hook = SetWindowsHookEx(WH_CALLWNDPROCRET, _hookProc, IntPtr.Zero, GetCurrentThreadId());
        }

        public static void Unregister()
        {
            if (_hook == IntPtr.Zero)
                return;
            UnhookWindowsHookEx(_hook);
            _hook = IntPtr.Zero;
        }

        private static IntPtr MessageBoxHookProc(int nCode, IntPtr wParam, IntPtr lParam)
        {
            if (nCode >= 0)
            {
                var msg = (CWPRETSTRUCT)Marshal.PtrToStructure(lParam, typeof(CWPRETSTRUCT));
                var className = new StringBuilder(10);
                GetClassName(msg.hwnd, className, className.Capacity);
                // "#32770" is the class of the dialog that MessageBox.Show creates.
                if (msg.message == WM_INITDIALOG && className.ToString() == "#32770")
                {
                    SetDlgItemText(msg.hwnd, 1, OK);
                    SetDlgItemText(msg.hwnd, 2, Cancel);
                    SetDlgItemText(msg.hwnd, 6, Yes);
                    SetDlgItemText(msg.hwnd, 7, No);
                }
            }
            return CallNextHookEx(_hook, nCode, wParam, lParam);
        }

        [DllImport("user32.dll")]
        private static extern IntPtr SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hInstance, int threadId);

        [DllImport("user32.dll")]
        private static extern bool UnhookWindowsHookEx(IntPtr idHook);

        [DllImport("user32.dll")]
        private static extern IntPtr CallNextHookEx(IntPtr idHook, int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int GetClassName(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern bool SetDlgItemText(IntPtr hWnd, int nIDDlgItem, string lpString);

        [DllImport("kernel32.dll")]
        private static extern int GetCurrentThreadId();
    }
}
