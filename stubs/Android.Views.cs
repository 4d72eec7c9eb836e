// Stand-in for Android.Views and Android.Widget of Mono.Android: plain views that the stand-in phone
// (StandIn.Phone) builds from the app's layout XML, with the members that the app calls.
using Android.Content;
using StandIn;

namespace Android.Views
{
    public class View
    {
        public int Id { get; set; }
        public ViewStates Visibility { get; set; } = ViewStates.Visible;
        public bool Enabled { get; set; } = true;
        // Views are not laid out on the stand-in phone, so they have no measured size.
        public int Width => 0;
        public int Height => 0;
        internal ViewGroup Parent { get; set; }
        internal IOnTouchListener TouchListener { get; private set; }

        public event EventHandler Click;

        public virtual bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }

        public void SetOnTouchListener(IOnTouchListener listener) => TouchListener = listener;

        public T FindViewById<T>(int id) where T : View => (T)Find(id);

        internal virtual View Find(int id) => Id == id ? this : null;

        public interface IOnTouchListener
        {
            bool OnTouch(View v, MotionEvent e);
        }
    }

    public class ViewGroup : View
    {
        internal List<View> Children { get; } = new();

        /// <summary>
        /// There is no check that the child is free: Android throws an IllegalStateException when
        /// the child already has a parent, while here the child takes the new parent but stays in
        /// the old parent's children.
        /// </summary>
        public void AddView(View child)
        {
            child.Parent = this;
            Children.Add(child);
        }

        internal override View Find(int id) => base.Find(id) ?? Children.Select(child => child.Find(id)).FirstOrDefault(found => found != null);

        public class LayoutParams
        {
            public const int WrapContent = -2;
        }
    }

    public enum ViewStates { Visible = 0, Invisible = 4 }

    public enum GravityFlags { Center = 17 }

    public enum WindowManagerTypes { Phone = 2002, ApplicationOverlay = 2038 }

    [Flags]
    public enum WindowManagerFlags { NotFocusable = 8 }

    public enum MotionEventActions { Down = 0, Move = 2 }

    public class MotionEvent
    {
        public MotionEvent(MotionEventActions action, float rawX, float rawY)
        {
            Action = action;
            RawX = rawX;
            RawY = rawY;
        }

        public MotionEventActions Action { get; }
        public float RawX { get; }
        public float RawY { get; }
    }

    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        /// <summary>
        /// Only the window type is kept; width, height, flags and pixel format are dropped, whereas
        /// Android's constructor stores all of them.
        /// </summary>
        public WindowManagerLayoutParams(int w, int h, WindowManagerTypes type, WindowManagerFlags flags, Graphics.Format format)
        {
            Type = type;
        }

        public WindowManagerTypes Type { get; set; }
        public GravityFlags Gravity { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
    }

    public interface IWindowManager
    {
        void AddView(View view, ViewGroup.LayoutParams @params);
        void UpdateViewLayout(View view, ViewGroup.LayoutParams @params);
        void RemoveView(View view);
    }

    public class LayoutInflater
    {
        public static LayoutInflater From(Context context) => new();

        /// <summary>
        /// The root is ignored and the view comes back unattached; Android's Inflate adds the view
        /// to a non-null root and returns the root.
        /// </summary>
        public View Inflate(int resource, ViewGroup root) => Phone.Current.Inflate(resource);
    }
}

namespace Android.Widget
{
    using Android.Views;

    public class TextView : View
    {
        public string Text { get; set; } = string.Empty;
    }

    public class EditText : TextView
    {
    }

    public class Button : TextView
    {
    }

    public class CompoundButton : Button
    {
        bool isChecked;

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value)
                    return;
                isChecked = value;
                // A button checked in a RadioGroup unchecks the others of the group.
                if (value && Parent is RadioGroup group)
                    foreach (var other in group.Children.OfType<CompoundButton>().Where(other => other != this))
                        other.Checked = false;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
            }
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) => IsChecked = isChecked;

            public bool IsChecked { get; }
        }
    }

    public class RadioButton : CompoundButton
    {
        public override bool PerformClick()
        {
            Checked = true;
            return base.PerformClick();
        }
    }

    public class ImageView : View
    {
        internal Graphics.Bitmap Bitmap { get; private set; }

        public void SetImageBitmap(Graphics.Bitmap bm) => Bitmap = bm;
    }

    public class LinearLayout : ViewGroup
    {
    }

    public class RadioGroup : LinearLayout
    {
    }
}
