/*
 * Filters the AutoComplete1 suggestions as the user types. An entry passes if its upper-cased text
 * contains the typed text, or if the typed text's pinyin initials appear in some combination of
 * the entry's possible initials. Each text change reassigns the filter, then writes the typed text
 * and the generator's items into textBox, one per line. GetPinYin reduces the query to initials,
 * GetMultiPinYin gives candidate initials per character of an entry, and CompareMultiPinYin
 * expands and searches them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace WpfAutoComplete
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            AutoComplete1.CustomSource = new[]{ "拗阿扒堡暴辟","红霉素","阿莫西林","ha哈","purple","盘尼西林","四环素","环丙沙星","黄连上清","蓝芩口服液","舒筋搓洗液","双黄连口服液","甲硝唑",
                "111","magenta","maroon","navy","olive","orange","pink","red","tan","teal","violet","wheat","white","yellow","李惠媛","李汇源","李晓羽","李晓转","蜻蜓","睢冰","线博"};
            AutoComplete1.TextChanged += AutoComplete1_TextChanged;
            customSource = new List<string>();
            AutoComplete1.Items.Filter = ItemFilter;
            restoreCustomSource = false;
        }

        List<string> customSource;
        bool restoreCustomSource = true;
        private void AutoComplete1_TextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            textBox.Text = AutoComplete1.Text + "\n";
            // Assigning Filter again makes the view re-evaluate each item against the new text
            // before the loop below reads the items.
            AutoComplete1.Items.Filter = ItemFilter;
            foreach (var item in AutoComplete1.ItemContainerGenerator.Items)
            {
                textBox.Text += item.ToString() + "\n";
            }
        }

        int publicI = 0;
        public bool ItemFilter(object item)
        {
            // Both sides are upper-cased so the plain match ignores case; the pinyin check runs
            // only when that match fails.
            if(((string)item).ToUpper().Contains(AutoComplete1.Text.ToUpper())
                || CompareMultiPinYin(GetPinYin(AutoComplete1.Text), GetMultiPinYin((string)item)))
            {
                AutoComplete1.AddToSelectedObjects(item);
                return true;
            }
            return false;
        }

        public bool CompareMultiPinYin(string one, string libs)
        {
            // libs has one line per character listing its candidate initials; empty lines are
            // dropped, so characters without any add no position.
            var arr = libs.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            // The spelling count is the product of the line lengths, e.g. lines "CZ" and "S" give
            // 2.
            int combinations = 1;
            foreach (var item in arr)
            {
                combinations *= item.Length;
            }
            var arrLibs = new string[combinations];
            // repeat is the product of the lengths of the lines already placed, so line i writes
            // each letter repeat times in a row and cycles until every slot is filled; for
            // "CZ","S" the first pass gives C,Z and the second appends S twice, giving CS and ZS.
            int repeat = 1;
            for (int i = 0; i < arr.Length; i++)
            {
                int j = 0;
                while (j <arrLibs.Length)
                {
                    for (int l=0;l<arr[i].Length;l++)
                    {
                        for (int r = 0; r < repeat; r++)
                        {
                            arrLibs[j] += arr[i].Substring(l,1);
                            j++;
                        }
                    }
                }
                repeat *= arr[i].Length;
            }
            for (int i = 0; i < arrLibs.Length; i++)
            {
                // The query matches if it is a substring of any single spelling.
                if (arrLibs[i].Contains(one))
                    return true;
            }
            return false;
        }

        #region Helpers 助手

        /// <summary>
        /// 返回字符串的拼音首字母集合，用回车换行符分割，ISO/GB2312
        /// 多音字也以拼音首字母输出，如果是非中文字符，则不转化为拼音
        /// </summary>
        /// <param name="s">关键字符串</param>
        /// <returns>字符串的拼音首字母集合</returns>
        public string GetMultiPinYin(string s)
        {

            char[] arrChar = s.ToCharArray();
            StringBuilder strPinYin = new StringBuilder(10);
            foreach (var ch in arrChar)
            {
                // Printable ASCII becomes one upper-cased candidate; every other character, space
                // included, is looked up as a Chinese character.
                if (ch >= 33 && ch <= 126)//[0000-007F] Basic Latin
                {
                    strPinYin.Append(ch.ToString().ToUpper() + "\n");
                }
                else
                {
                    var chin = new Microsoft.International.Converters.PinYinConverter.ChineseChar(ch);
                    var pinyins = chin.Pinyins;//取返回值
                    string converted = "";//转化返回值

                    foreach (string str in pinyins)
                    {
                        if (str != null)
                        {
                            // Only distinct first letters are kept, so readings that share an
                            // initial add one candidate.
                            if (converted.Contains(str.Substring(0, 1)))//过滤重复，如 长沙市
                            {
                                continue;
                            }
                            converted += str.Substring(0, 1);
                        }
                    }
                    strPinYin.Append(converted + "\n");
                }
            }            
            return strPinYin.ToString();
        }

        /// <summary>
        /// 返回字符串的拼音首字母集合，不带空格，ISO/GB2312
        /// </summary>
        /// <param name="s">关键字符串</param>
        /// <returns>字符串的拼音首字母集合</returns>
        public string GetPinYin(string s)
        {
            char[] arrChar = s.ToCharArray();
            string strPinYin = "";
            foreach (var ch in arrChar)
            {
                // Characters below 0xb0a1 are kept upper-cased; others give only the first letter
                // of their first non-null reading, so a polyphone yields one initial here.
                if (ch < 0xb0a1)//非汉字直接按原来的字符保存
                {
                    strPinYin += ch.ToString().ToUpper();
                }
                else
                {
                    var chin = new Microsoft.International.Converters.PinYinConverter.ChineseChar(ch);
                    var pinyins = chin.Pinyins;//取返回值
                    foreach (string str in pinyins)
                    {
                        if (str != null)
                        {
                            strPinYin += str.Substring(0, 1);
                            break;
                        }
                    }
                }
            }
            return strPinYin;
        }
        #endregion

    }
}
