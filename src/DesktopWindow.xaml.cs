using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Animation;

namespace MoonyDesk
{
    /// <summary>
    /// DesktopWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class DesktopWindow : Window
    {

        private IntPtr _hwnd;

        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        private extern static int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        [DllImport("user32.dll", EntryPoint = "GetWindowLong")]
        private extern static int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", EntryPoint = "SetWindowPos")]
        private extern static bool SetWindowPos(
            IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy,
            uint uFlags);

        public static readonly DependencyProperty MovableProperty = DependencyProperty.Register(
                                        "Movable",
                                        typeof(bool),
                                        typeof(DesktopWindow),
                                        new PropertyMetadata(true));

        public static readonly DependencyProperty Topmost2Property = DependencyProperty.Register(
                                        "Topmost",
                                        typeof(bool),
                                        typeof(DesktopWindow),
                                        new PropertyMetadata(false));


        public DesktopWindow()
        {

            InitializeComponent();

            Width = 300;
            Top = 10;
            Left = 10;

        }

        public bool Movable
        {
            get { return (bool)GetValue(MovableProperty); }
            // Only this CLR setter applies the native style. Values set through SetValue, bindings
            // or XAML skip SetMovable. Before Loaded, _hwnd is still zero, so Window_Loaded applies
            // the value again.
            set
            {
                SetValue(MovableProperty, value);
                SetMovable(value);
            }
        }

        public bool Topmost2
        {
            get { return (bool)GetValue(Topmost2Property); }
            // As with Movable, only this setter calls SetTopmost; before Loaded it has no effect,
            // so Window_ContentRendered applies the value again.
            set
            {
                SetValue(Topmost2Property, value);
                SetTopmost(value);
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //ウィンドウのハンドルを取得する。
            _hwnd = (new WindowInteropHelper(this)).Handle;

            // ウィンドウのスタイルを変更する。
            SetWindowLong(_hwnd, -20, GetWindowLong(_hwnd, -20) | 0x00000080);
            SetMovable(Movable);
        }
        private void Window_ContentRendered(object sender, EventArgs e)
        {
            // A topmost widget goes above other windows, any other beneath them with HWND_BOTTOM
            // (1). SetTopmost's SetWindowPos flags 0x1|0x2|0x8 are
            // SWP_NOSIZE|SWP_NOMOVE|SWP_NOREDRAW, so the zero position and size arguments are
            // ignored.
            SetTopmost(Topmost2);
        }

        /// <summary>
        /// 0x20 is WS_EX_TRANSPARENT. When it is set, mouse input passes through to what lies
        /// beneath the window. Movable clears it so the window can take clicks and be dragged.
        /// </summary>
        private void SetMovable(bool Movable)
        {
            if (Movable)
            {
                SetWindowLong(_hwnd, -20,
                    GetWindowLong(_hwnd, -20) & ~0x00000020);
            }
            else
            {
                SetWindowLong(_hwnd, -20,
                    GetWindowLong(_hwnd, -20) | 0x00000020);
            }
        }



        private void SetTopmost(bool Topmost)
        {
            if (Topmost)
            {
                // HWND_TOPMOST (-1) keeps the window above non-topmost windows.
                SetWindowPos(_hwnd, new IntPtr(-1), 0, 0, 0, 0, 0x1 | 0x2 | 0x8);
            }
            else
            {
                //問答無用！
                SetWindowPos(_hwnd, new IntPtr(1), 0, 0, 0, 0, 0x1 | 0x2 | 0x8);
                SetWindowPos(_hwnd, new IntPtr(1), 0, 0, 0, 0, 0x1 | 0x2 | 0x8);
            }
        }
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove requires the left button to be down, which this handler guarantees.
            DragMove();
        }
    }
}
