// Stands in for Syncfusion's AutoComplete (Syncfusion.Tools.Wpf), which is not served here:
// an editable ComboBox with only the members that MainWindow uses.
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Syncfusion.Windows.Tools.Controls
{
    public class AutoComplete : ComboBox
    {
        readonly HashSet<object> selectedObjects = new HashSet<object>();

        public AutoComplete()
        {
            IsEditable = true;
            IsTextSearchEnabled = false;
        }

        /// <summary>
        /// 文本改变时触发
        /// </summary>
        public event PropertyChangedCallback TextChanged;

        /// <summary>
        /// 候选项，即控件的 Items
        /// </summary>
        public IEnumerable CustomSource
        {
            get { return ItemsSource; }
            set { ItemsSource = value; }
        }

        public void AddToSelectedObjects(object item)
        {
            selectedObjects.Add(item);
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == TextProperty)
            {
                if (TextChanged != null)
                    TextChanged(this, e);
                // Opens the whole list unfiltered; Syncfusion's control filters suggestions by the
                // typed text.
                IsDropDownOpen = IsKeyboardFocusWithin;//输入时展开候选列表
            }
        }
    }
}
