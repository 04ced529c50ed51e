/*
 * Creates a new control, wraps it in a ToolStripDropDown and shows it next to a parent control,
 * moving it above the parent when the spot below would leave the screen's working area. Instances
 * come only from the static GetInstance overloads, because the constructor is private. Each call
 * builds a new dropdown and a new child through Activator, so the child type needs a public
 * parameterless constructor. The overloads without a type argument pass TControl itself as the
 * type. PopUpHost keeps the hosting item sized to the child after it is shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Bramelor.UI
{
    /// <summary>
    /// Displays a control as dropdown
    /// </summary>
    /// <typeparam name="TControl"></typeparam>
    [ToolboxItem(false)]
    public class PopUpManager<TControl>
        where TControl : Control
    {
        ToolStripDropDown _toolStripDropDown;
        TControl _childControl;
        Control _parentControl;

        /// <summary>
        /// Private so that every instance passes through GetInstance, which fills all three fields.
        /// </summary>
        private PopUpManager()
        { }

        /// <summary>
        /// Gets a <see cref="ToolStripDropDown"/> which contains a child control
        /// </summary>
        public ToolStripDropDown ToolStripDropDown
        {
            get { return _toolStripDropDown; }
        }

        /// <summary>
        /// Gets a child control
        /// </summary>
        public TControl ChildControl
        {
            get { return _childControl; }
        }

        /// <summary>
        /// Gets the parent control
        /// </summary>
        public Control ParentControl
        {
            get { return _parentControl; }
        }

        /// <summary>
        /// Shows the control as a dropdown
        /// </summary>
        internal static PopUpManager<TControl> GetInstance<T>(Control parentControl, bool autoSize, bool autoClose)
            where T : TControl
        {
            PopUpManager<TControl> instance = new PopUpManager<TControl>();
            instance._toolStripDropDown = new ToolStripDropDown();
            instance._toolStripDropDown.AutoClose = autoClose;
            T childControl = Activator.CreateInstance<T>();

            if (autoSize)
            {
                // Only the width is adjusted, and the height stays as it is; for example, a parent
                // 120 wide and a child minimum of 200 give 200, while a parent 300 wide gives 300.
                int width = parentControl.Size.Width >= childControl.MinimumSize.Width ? parentControl.Size.Width : childControl.MinimumSize.Width;
                childControl.Size = new Size(width, childControl.Size.Height);
            }

            // The chained assignments also clear the dropdown's own padding and margin, and
            // AutoSize is off so that the host takes exactly the child's size.
            ToolStripControlHost toolStripControlHost = new ToolStripControlHost(childControl)
            {
                Padding = instance._toolStripDropDown.Padding = System.Windows.Forms.Padding.Empty,
                Margin = instance._toolStripDropDown.Margin = System.Windows.Forms.Padding.Empty,
                AutoSize = false,
                Size = childControl.Size
            };
            instance._toolStripDropDown.Items.Add(toolStripControlHost);
            // Hooked before Show so that any resize of the child after this point reaches the
            // host.
            PopUpHost.FollowControlSize(toolStripControlHost);

            Point screenPoint = parentControl.PointToScreen(new Point(0, 0));

            // Only the bottom-left corner of the dropped child is tested; for example, parent top
            // at screen y 700, height 20 and child height 150 give y 870, and if the working area
            // ends at 840 the child opens 151 pixels above the parent's top instead.
            Point dropPointTest = new Point(screenPoint.X, parentControl.PointToScreen(new Point(0, parentControl.Height + childControl.Height)).Y);

            Screen screen = Screen.FromPoint(dropPointTest);
            if (screen.WorkingArea.Contains(dropPointTest))
                instance._toolStripDropDown.Show(parentControl, new Point(0, parentControl.Height),
                    ToolStripDropDownDirection.Right);
            else
                instance._toolStripDropDown.Show(parentControl, new Point(0, -childControl.Size.Height - 1),
                    ToolStripDropDownDirection.Right);

            // The fields are assigned only after Show has returned.
            instance._childControl = childControl;
            instance._parentControl = parentControl;
            return instance;
        }

        /// <summary>
        /// Shows the control as a dropdown
        /// </summary>
        internal static PopUpManager<TControl> GetInstance<T>(Control parentControl,
            bool autoClose, Point position)
            where T : TControl
        {
            PopUpManager<TControl> instance = new PopUpManager<TControl>();
            instance._toolStripDropDown = new ToolStripDropDown();
            instance._toolStripDropDown.AutoClose = autoClose;
            T childControl = Activator.CreateInstance<T>();
            ToolStripControlHost toolStripControlHost = new ToolStripControlHost(childControl)
            {
                Padding = instance._toolStripDropDown.Padding = System.Windows.Forms.Padding.Empty,
                Margin = instance._toolStripDropDown.Margin = System.Windows.Forms.Padding.Empty,
                AutoSize = false,
                Size = childControl.Size
            };
            instance._toolStripDropDown.Items.Add(toolStripControlHost);
            PopUpHost.FollowControlSize(toolStripControlHost);

            // The same corner test as the other overload, using a point relative to the parent's
            // client area instead of its bottom edge.
            Point dropPointTest = new Point(parentControl.PointToScreen(new Point(0, 0)).X + position.X,
                parentControl.PointToScreen(new Point(0, position.Y + childControl.Height)).Y);

            Screen screen = Screen.FromPoint(dropPointTest);
            // When the test fails, the child is shown so that it ends one pixel above position.Y.
            if (screen.WorkingArea.Contains(dropPointTest))
                instance._toolStripDropDown.Show(parentControl, new Point(position.X, position.Y),
                    ToolStripDropDownDirection.Right);
            else
                instance._toolStripDropDown.Show(parentControl, new Point(position.X, position.Y - childControl.Height - 1),
                    ToolStripDropDownDirection.Right);

            instance._childControl = childControl;
            instance._parentControl = parentControl;

            return instance;
        }

        /// <summary>
        /// Shortcut that shows a TControl itself rather than a derived type.
        /// </summary>
        public static PopUpManager<TControl> GetInstance(Control parentControl, bool autoSize, bool autoClose)
        {
            return GetInstance<TControl>(parentControl, autoSize, autoClose);
        }

        /// <summary>
        /// Shortcut for placing a TControl itself at a given point relative to the parent.
        /// </summary>
        public static PopUpManager<TControl> GetInstance(Control parentControl,
            bool autoClose, Point position)
        {
            return GetInstance<TControl>(parentControl, autoClose, position);
        }


    }

    /// <summary>
    /// A pop-up's host follows its control's later resizing, as it does on .NET; Mono's host
    /// keeps its first size.
    /// </summary>
    internal static class PopUpHost
    {
        internal static void FollowControlSize(ToolStripControlHost host)
        {
            Control control = host.Control;
            // The handler captures the host, copies the control's new size to it and moves the
            // control back to the host's origin.
            control.SizeChanged += (sender, e) =>
            {
                host.Size = control.Size;
                control.Location = Point.Empty;
            };
        }
    }
}
