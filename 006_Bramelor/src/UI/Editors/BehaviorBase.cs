/*
 * Base class for the behaviors that drive ComboEdit controls. A behavior holds the textbox
 * settings, format and value type, and one instance can serve many editors. Initialize and
 * UnInitialize keep a list of the attached editors. Every property change flows through
 * OnBehaviorChanged: it updates each attached editor directly for a few properties, passes the
 * change to the abstract per-editor overload, repaints, and then raises PropertyChanged.
 * DefaultStringForValue turns a value into display text, and ConvertValueTypeTo switches the value
 * type while converting each editor's current value. A static table holds one shared behavior per
 * built-in style, handed out by GetDefaultBehavior.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Drawing;
using System.Collections.Generic;
using System.Diagnostics;

using Bramelor;

namespace Bramelor.UI.Editors
{
    /// <summary>
    /// 动态下拉框的行为控制类
    /// </summary>
    public abstract class BehaviorBase : Component, INotifyPropertyChanged{
        #region Public Properties

        /// <summary>
        /// 获取或设置格式化文本字符串
        /// </summary>
        /// <remarks>如果可能，请用控制值的类型接口格式化字符串IFormattable来格式化文本，例如DateTime，Int32等等，否则只是简单的调用Object.ToString()方法来处理文本.</remarks>
        [DefaultValue(null)]
        public virtual string TextFormat {
            get {
                return _textFormat;
            }

            // Every setter in this class follows this pattern: store and notify only when the
            // value differs. Assigning the current value again therefore updates no editor and
            // raises no PropertyChanged.
            set {
                if (_textFormat != value) {
                    _textFormat = value;
                    PropertyChangedEventArgs e = new PropertyChangedEventArgs("TextFormat");
                    OnBehaviorChanged(e);
                }
            }
        }               

        /// <summary>
        /// 输入框里的图标
        /// </summary>
        [Category("Appearance"), DefaultValue(null)]
        public virtual Image TextBoxImage {
            get {
                return _textBoxImage;
            }

            set {
                // Images compare by reference, so a different Image object with identical pixels
                // still counts as a change.
                if (_textBoxImage != value) {
                    _textBoxImage = value;
                    PropertyChangedEventArgs e = new PropertyChangedEventArgs("TextBoxImage");
                    OnBehaviorChanged(e);
                }
            }
        }

        /// <summary>
        /// 显示或隐藏下拉箭头按钮。
        /// </summary>
        /// <remarks>注意：单独显示下拉箭头按钮，手动点击下拉箭头按钮状态无法响应。</remarks>
        [Category("Appearance"), DefaultValue(false)]
        public virtual bool ShowDropButton {
            get {
                return _showDropButton;
            }

            set {
                // OnBehaviorChanged has no case for this flag. It reaches editors only through the
                // abstract per-editor overload and PropertyChanged, as do the image, width,
                // IgnoreCharPattern, MaxLength, PopUpFocus and CurrentCulture properties.
                if (_showDropButton != value) {
                    _showDropButton = value;
                    PropertyChangedEventArgs e = new PropertyChangedEventArgs("ShowDropButton");
                    OnBehaviorChanged(e);
                }
            }
        }

        /// <summary>
        /// 动态下拉列表右边的按钮的图标
        /// </summary>
        [Category("Appearance"), DefaultValue(null)]
        public virtual Image DropButtonImage {
            get {
                return _dropButtonImage;
            }

            set {
                if (_dropButtonImage != value) {
                    _dropButtonImage = value;
                    PropertyChangedEventArgs e = new PropertyChangedEventArgs("DropButtonImage");
                    OnBehaviorChanged(e);
                }
            }
        }

        /// <summary>
        /// 动态下拉列表右边的按钮的禁用时候的图标
        /// </summary>
        [Category("Appearance"), DefaultValue(null)]
        public virtual Image DropButtonImageDisabled {
            get {
                return _dropButtonImageDisabled;
            }

            set {
                if (_dropButtonImageDisabled != value) {
                    _dropButtonImageDisabled = value;
                    PropertyChangedEventArgs e = new PropertyChangedEventArgs("DropButtonImageDisabled");
                    OnBehaviorChanged(e);
                }
            }
        }

        /// <summary>
        /// 动态下拉列表右边的按钮的宽度
        /// </summary>
        [Category("Appearance"), DefaultValue(15)]
        public virtual int DropButtonWidth {
            get {
                return _dropButtonWidth;
            }

            set {
                if (_dropButtonWidth != value) {
                    _dropButtonWidth = value;
                    PropertyChangedEventArgs e = new PropertyChangedEventArgs("DropButtonWidth");
                    OnBehaviorChanged(e);
                }
            }
        }

        /// <summary>
        /// 指定忽略指定了的字符
        /// </summary>
        [DefaultValue("")]
        public virtual string IgnoreCharPattern {
            get {
                return _ignoreCharPattern;
            }

            set {
                if (_ignoreCharPattern != value) {
                    _ignoreCharPattern = value;
                    PropertyChangedEventArgs e = new PropertyChangedEventArgs("IgnoreCharPattern");
                    OnBehaviorChanged(e);
                }
            }
        }

        /// <summary>
        /// 表示多行文本
        /// </summary>
        [DefaultValue(false)]
        public virtual bool Multiline {
            get {
                return _multiline;
            }

            set {
                // One of the three properties (with TextAlign and WordWrap) that OnBehaviorChanged
                // pushes straight into every attached editor's textbox.
                if (_multiline != value) {
                    _multiline = value;
                    PropertyChangedEventArgs e = new PropertyChangedEventArgs("Multiline");
                    OnBehaviorChanged(e);
                }
            }
        }

        /// <summary>
        /// 获取 System.Globalization.CultureInfo.
        /// </summary>
        [Description("Gets the System.Globalization.CultureInfo that represents the culture used by the current ComboEdit.")]
        public virtual CultureInfo CurrentCulture {
            get {
                return _currentCulture;
            }

            set {
                // Only DefaultStringForValue uses the culture. Changing it does not re-render
                // existing text, because OnBehaviorChanged rewrites text only for TextFormat.
                if (_currentCulture != value) {
                    _currentCulture = value;
                    PropertyChangedEventArgs e = new PropertyChangedEventArgs("CurrentCulture");
                    OnBehaviorChanged(e);
                }
            }
        }

        /// <summary>
        /// 设置文本框的对齐方式
        /// </summary>
        [Description("Gets or sets how text is aligned in a ComboEdit control."), DefaultValue(HorizontalAlignment.Left)]
        public virtual HorizontalAlignment TextAlign {
            get {
                return _textAlign;
            }

            set {
                if (_textAlign != value) {
                    _textAlign = value;
                    PropertyChangedEventArgs e = new PropertyChangedEventArgs("TextAlign");
                    OnBehaviorChanged(e);
                }
            }
        }

        /// <summary>
        /// 自动换行
        /// </summary>
        [Description("Indicates whether a multiline ComboEdit control automatically wraps words to the beginning of the next line when necessary."), DefaultValue(true)]
        public virtual bool WordWrap {
            get {
                return _wordWrap;
            }

            set {
                if (_wordWrap != value) {
                    _wordWrap = value;
                    PropertyChangedEventArgs e = new PropertyChangedEventArgs("WordWrap");
                    OnBehaviorChanged(e);
                }
            }
        }

        /// <summary>
        /// 指定文本 的最大长度
        /// </summary>
        [DefaultValue(32767)]
        public virtual int MaxLength {
            get {
                return _maxLength;
            }

            set {
                if (_maxLength != value) {
                    _maxLength = value;
                    PropertyChangedEventArgs e = new PropertyChangedEventArgs("MaxLength");
                    OnBehaviorChanged(e);
                }
            }
        }

        /// <summary>
        /// 是否允许弹出窗口抢夺焦点，如果是，会导致输入框内已经存在的文字还是选中高亮状态
        /// </summary>
        [DefaultValue(false)]
        public bool PopUpFocus {
            get {
                return _popUpFocus;
            }

            set {
                if (_popUpFocus != value) {
                    _popUpFocus = value;
                    PropertyChangedEventArgs e = new PropertyChangedEventArgs("PopUpFocus");
                    OnBehaviorChanged(e);
                }
            }
        }

        /// <summary>
        /// 返回应用此控制类的动态下拉控制实例的列表
        /// </summary>
        /// <returns></returns>
        public List<ComboEdit> GetComboEditList() {
            // Returns a copy, so the caller can iterate while editors attach or detach, and
            // changes to the returned list do not alter which editors are attached.
            return new List<ComboEdit>(_comboEditList);
        }

        /// <summary>
        /// 获取控制的当前输入值类型
        /// </summary>
        public Type ValueType {
            // Set by the constructor and by ConvertValueTypeTo; DefaultStringForValue checks every
            // non-null value against it.
            get { return _valueType; }
        }

        #endregion Public propertes

        #region Public methods

        /// <summary>
        /// 得到特定样式的默认动态下拉列表的控制类实例对象
        /// </summary>
        /// <param name="style">如果是Custom这个值，则会构建一个DefaultBehavior类型的实例对象</param>
        /// <returns></returns>
        public static BehaviorBase GetDefaultBehavior(ComboEditBehaviorStyle style) {
            // Returns the shared instance built by the static constructor. All callers asking for
            // one style get the same object, so a property set on it reaches every editor using
            // it. Custom is registered too; only a style missing from the table yields a new
            // DefaultBehavior.
            if (_defaultBehaviors.ContainsKey(style))
                return _defaultBehaviors[style];
            else
                return new DefaultBehavior();
        }

        #region Protectd evnent handlers

        /// <summary>
        /// 给控制类附属在得一个ComboEdit实例加载的时候触发
        /// </summary>
        /// <param name="comboEdit">要初始化的ComboEdit实例</param>
        public virtual void Initialize(ComboEdit comboEdit) {
            // 如果已经包含这个实例，则返回
            if (_comboEditList.Contains(comboEdit))
                return;

            // 初始化输入框，生成输入框实例
            comboEdit.InitTextBox();

            // 把实例添加到列表中
            _comboEditList.Add(comboEdit);

            // 设置输入框属性
            TextBox textBox = comboEdit.GetTextBox();
            // Colors and font come from the editor itself, while Multiline, TextAlign and WordWrap
            // come from this behavior. Later changes to those three are kept in step by
            // OnBehaviorChanged.
            textBox.BackColor = comboEdit.BackColor;
            textBox.ForeColor = comboEdit.ForeColor;
            textBox.Font = comboEdit.Font;
            textBox.Multiline = _multiline;
            textBox.TextAlign = _textAlign;
            textBox.WordWrap = _wordWrap;

            // 刷新
            comboEdit.Invalidate();
        }

        /// <summary>
        /// 当ComboEdit实例从容器中删除是时触发。
        /// </summary>
        /// <param name="comboEdit"></param>
        public virtual void UnInitialize(ComboEdit comboEdit) {
            // 如果不包含这个实例，则返回
            if (!_comboEditList.Contains(comboEdit))
                return;

            // 把实例从列表中删除
            _comboEditList.Remove(comboEdit);

            // 刷新
            comboEdit.Invalidate();
        }

        /// <summary>
        /// 默认情况下格式化输入值为字符串
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public virtual string DefaultStringForValue(object value) {
            // Result is an empty string for null or DBNull, formatted text when a format applies,
            // and plain ToString otherwise.
            string val;

            if (value == null || value == System.DBNull.Value) {
                // input object is null or DBNull.Value
                val = string.Empty;
            }
            else {
                // Values are not converted here. A type that is neither ValueType nor derived from
                // it throws; e.g. with ValueType Int32, a long value throws ComboEditException.
                if (!this.ValueType.IsAssignableFrom(value.GetType())) {
                    // input object is not assignable to the behavior's value type
                    throw new ComboEdit.ComboEditException("Cannot implicitly convert type '" + value.GetType().ToString() + "' to '" + this.ValueType.ToString() + "'");
                }

                val = null;
                bool formatted = false;
                // Formatting is tried only when TextFormat is non-empty and the value implements
                // IFormattable. E.g. int 5 with TextFormat F2 gives 5.00, with the decimal
                // separator taken from _currentCulture.
                if (this.TextFormat != null && this.TextFormat.Length > 0 && value is IFormattable) {
                    // format value for input textbox
                    try {
                        val = ((IFormattable)value).ToString(this.TextFormat, _currentCulture);
                        formatted = true;
                    }
                    catch (Exception ex) {
                        // A format the type rejects, such as Q for an int, throws FormatException.
                        // It is only written to debug output, and formatted stays false.
                        Debug.WriteLine("Exception occured while convert value to string: " + ex.Message);
                    }
                }

                // Also reached after a failed format; e.g. int 5 with format Q ends up as 5.
                if (!formatted) {
                    // use default ToString() method
                    val = value.ToString();
                }
            }

            return val;
        }

        /// <summary>
        /// 动态下拉输入值的值类型转化到另一类型，在此过程中会把输入值转化为要求类型的值
        /// </summary>
        /// <param name="destType">输入值的需要转化的类型</param>
        public void ConvertValueTypeTo(Type destType) {
            // The new type is stored before any editor is touched, so anything reading ValueType
            // during the SetValue calls below already sees destType.
            this._valueType = destType;
            // Loops over the copy from GetComboEditList, so editors attaching or detaching during
            // SetValue do not break the loop.
            foreach (ComboEdit c in this.GetComboEditList()) {
                object val;
                object convertedValue = null;

                // convet value to destType
                c.TryGetValue(out val);
                // A null value skips conversion and is written back as null.
                if (val != null) {
                    // E.g. the string 12 converted to Int32 gives 12; the string abc throws
                    // FormatException and becomes null.
                    try {
                        // A FormatException, InvalidCastException or OverflowException, e.g. 300
                        // into Byte, sets the value to null and the remaining editors are still
                        // converted.
                        convertedValue = Convert.ChangeType(val, destType);
                    }
                    catch (FormatException) {
                        // cannot convet value to destType, we will set the output value to null
                        convertedValue = null;
                    }
                    catch (InvalidCastException) {
                        convertedValue = null;
                    }
                    catch (OverflowException) {
                        convertedValue = null;
                    }
                }
                // Every editor is written, so one whose conversion failed has its value cleared
                // rather than left in the old type.
                c.SetValue(convertedValue, false);
            }
        }

        #endregion Public methods

        #endregion

        #region Protected evnent handlers

        /// <summary>
        /// 动态下拉控制属性修改时候被触发
        /// </summary>
        /// <param name="e"></param>
        protected void OnBehaviorChanged(PropertyChangedEventArgs e) {
            // Enumerates the live list, so code run from SetText or the per-editor overload must
            // not attach or detach editors on this behavior during the loop.
            foreach (ComboEdit c in _comboEditList) {
                switch (e.PropertyName) {
                    // The value stays as it is and only the text is rewritten; editors whose
                    // TryGetValue returns false keep their current text.
                    case "TextFormat": { // in this case, the output value is not changed, but the input text should refresh
                            object value;
                            if (c.TryGetValue(out value))
                                c.SetText(DefaultStringForValue(value), false);

                            break;
                        }
                    case "Multiline": {
                            c.GetTextBox().Multiline = this.Multiline;
                            break;
                        }
                    case "TextAlign": {
                            c.GetTextBox().TextAlign = this.TextAlign;
                            break;
                        }
                    case "WordWrap": {
                            c.GetTextBox().WordWrap = this.WordWrap;
                            break;
                        }
                }
                // call the Control.OnBehaviorChanged method in every ComboEdit that used this behavior.
                // the Control will decide what to do with this event
                OnBehaviorChanged(c, e);
                // Each editor is repainted after its update. PropertyChanged is then raised once
                // after the loop, even when no editor is attached.
                c.Invalidate();
            }

            // raise PropertyChanged event
            if (PropertyChanged != null)
                PropertyChanged(this, e);
        }

        #endregion

        #region Not public methods

        /// <summary>
        /// 重置动态列表行为
        /// </summary>
        /// <param name="pasSender"></param>
        /// <param name="e"></param>
        protected abstract void OnBehaviorChanged(ComboEdit pasSender, PropertyChangedEventArgs e);

        /// <summary>
        /// 初始化默认的动态下拉列表的行为
        /// </summary>
        public BehaviorBase(Type valueType) {
            // Instance field initializers have already run here, so defaults such as WordWrap
            // true, MaxLength 32767 and the thread's current culture are in place.
            this._valueType = valueType;
        }

        #endregion Not public methods

        #region Abstract methods

        /// <summary>
        /// 输入文本改变之前触发
        /// </summary>
        /// <param name="comboEdit"></param>
        /// <param name="e"></param>
        public abstract void OnTextChanging(ComboEdit comboEdit, TextChangingEventArgs e);

        /// <summary>
        /// 输入文本改变之后触发
        /// </summary>
        /// <param name="comboEdit"></param>
        /// <param name="e"></param>
        public abstract void OnTextChanged(ComboEdit comboEdit, EventArgs e);

        /// <summary>
        /// 输入值改变之前触发
        /// </summary>
        /// <param name="comboEdit"></param>
        /// <param name="e"></param>
        public abstract void OnValueChanging(ComboEdit comboEdit, ValueChangingEventArgs e);

        /// <summary>
        /// 输入值改变之后触发
        /// </summary>
        /// <param name="comboEdit"></param>
        /// <param name="e"></param>
        public abstract void OnValueChanged(ComboEdit comboEdit, EventArgs e);

        /// <summary>
        /// 输入值有效性检查
        /// </summary>
        /// <param name="comboEdit"></param>
        /// <param name="e"></param>
        public abstract void OnValidating(ComboEdit comboEdit, CancelEventArgs e);

        /// <summary>
        /// 输入值有效性检查节后触发
        /// </summary>
        /// <param name="comboEdit"></param>
        /// <param name="e"></param>
        public abstract void OnValidated(ComboEdit comboEdit, EventArgs e);

        /// <summary>
        /// 控制点击下拉按钮动作后触发
        /// </summary>
        /// <param name="comboEdit"></param>
        protected internal abstract void OnClickDropDown(ComboEdit comboEdit);
        #endregion

        #region Private Properties
        /// <summary>
        /// An empty format is treated by DefaultStringForValue the same as no format: values fall
        /// back to ToString.
        /// </summary>
        private string _textFormat = string.Empty;

        private Image _textBoxImage = null;
        private bool  _showDropButton = false;
        private Image _dropButtonImage = null;
        private Image _dropButtonImageDisabled = null;
        private int  _dropButtonWidth = 18;


        private string _ignoreCharPattern = string.Empty;
        private bool _multiline = false;
        /// <summary>
        /// Captured per instance at construction. The shared defaults therefore take the culture of
        /// whichever thread first uses BehaviorBase and runs the static constructor.
        /// </summary>
        private CultureInfo _currentCulture = CultureInfo.CurrentCulture;
        private HorizontalAlignment _textAlign = HorizontalAlignment.Left;
        private bool _wordWrap = true;
        /// <summary>
        /// Matches the default MaxLength of a WinForms TextBox.
        /// </summary>
        private int _maxLength = 32767;
        private bool _popUpFocus = false;

        // 保存ComboEdit的列表,引用了动态下拉列表控制类化的ComboEdit实例会被保存到这里
        private List<ComboEdit> _comboEditList = new List<ComboEdit>();

        /// <summary>
        /// 保存默认样式的控制类的实例对象
        /// </summary>
        private static Dictionary<ComboEditBehaviorStyle, BehaviorBase> _defaultBehaviors = new Dictionary<ComboEditBehaviorStyle, BehaviorBase>();

        /// <summary>
        /// Runs once, before BehaviorBase is first used, and fills _defaultBehaviors with one
        /// shared instance per built-in style. The dictionary's field initializer has already run,
        /// and Add would throw if a style were registered twice.
        /// </summary>
        static BehaviorBase() {
            // 基础默认样式
            _defaultBehaviors.Add(ComboEditBehaviorStyle.Custom, new DefaultBehavior());

            // 单行文本样式
            StringBehavior sb1 = new StringBehavior();
            _defaultBehaviors.Add(ComboEditBehaviorStyle.TextLine, sb1);

            // 多行文本样式
            StringBehavior sb2 = new StringBehavior();
            // At this point no editor is attached and PropertyChanged has no subscribers, so this
            // only stores the flag.
            sb2.Multiline = true;
            _defaultBehaviors.Add(ComboEditBehaviorStyle.TextBox, sb2);

            // 数字输入框样式
            NumericBehavior nb = new NumericBehavior();
            _defaultBehaviors.Add(ComboEditBehaviorStyle.Numeric, nb);

            // 静态下拉列表样式
            DropDownListBehavior ddlb = new DropDownListBehavior();
            _defaultBehaviors.Add(ComboEditBehaviorStyle.DropDownList, ddlb);

            // 其他内置样式
            DateTimeBehavior dtb = new DateTimeBehavior();
            dtb.ValueStyle = DateTimeBehavior.DateTimeStyle.ShortDateTime;
            _defaultBehaviors.Add(ComboEditBehaviorStyle.DateTimePicker, dtb);
            WeekDaysBehavior wdb = new WeekDaysBehavior();
            _defaultBehaviors.Add(ComboEditBehaviorStyle.WeekDaysPicker, wdb);
            HoursBehavior hb = new HoursBehavior();
            _defaultBehaviors.Add(ComboEditBehaviorStyle.HoursPicker, hb);
            IpAddressPickerBehavior ipcb = new IpAddressPickerBehavior();
            _defaultBehaviors.Add(ComboEditBehaviorStyle.IpAddressPicker, ipcb);
            FolderSelectBehavior fsb = new FolderSelectBehavior();
            _defaultBehaviors.Add(ComboEditBehaviorStyle.FolderSelect, fsb);
            FileSelectBehavior fb = new FileSelectBehavior();
            _defaultBehaviors.Add(ComboEditBehaviorStyle.FileSelect, fb);

            SearchSelectBehavior ssb = new SearchSelectBehavior();
            _defaultBehaviors.Add(ComboEditBehaviorStyle.SearchSelect, ssb);

            //多项选择
            MultiSelectListBehavior mslb = new MultiSelectListBehavior();
            _defaultBehaviors.Add(ComboEditBehaviorStyle.MultiSelectList, mslb);
        }

        #endregion

        private System.Type _valueType;
        /// <summary>
        /// Raised by OnBehaviorChanged after all attached editors are updated, with the same
        /// PropertyName they received.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;


    }
}
