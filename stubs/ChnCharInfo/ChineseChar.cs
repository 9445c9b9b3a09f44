// Replaces ChnCharInfo's ChineseChar (Microsoft Visual Studio International Pack), which is not served here.
// ICU's Han-Latin transliterator gives one reading a character, where the real class lists every reading
// of a polyphonic character (多音字).
using System.Collections.ObjectModel;
using ICU4N.Text;

namespace Microsoft.International.Converters.PinYinConverter
{
    public class ChineseChar
    {
        static readonly Transliterator toPinyin = Transliterator.GetInstance("Han-Latin; Latin-ASCII");

        public ChineseChar(char ch)
        {
            // Tones dropped; the real class appends tone digits.
            Pinyins = new ReadOnlyCollection<string>(new[] { toPinyin.Transliterate(ch.ToString()).ToUpperInvariant() });
        }

        /// <summary>
        /// 读音，大写拉丁字母，如 红 为 HONG
        /// </summary>
        public ReadOnlyCollection<string> Pinyins { get; private set; }
    }
}
