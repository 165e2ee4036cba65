// Stands in for the Torvano client, the host program that loads the resource adapter: the framework types the adapter creates and names.
using System.Collections.Generic;
using System.Drawing;
using Torvano.Client.Interfaces;

namespace Torvano.Client.Framework
{
    public class LoginResponseWindowStrategy : ILoginResponseWindowStrategy
    {
        public bool IsShowComissions { get; set; }
        public bool IsShowDisclaimer { get; set; }
    }

    public class ShowFNTakeProfitStrategy : IShowFNTakeProfitStrategy
    {
        public bool IsShowFNTakeProfit { get; set; }
    }

    public class GoldStrategy : IGoldStrategy
    {
        public int DictionaryCategory { get; set; }
        public string MenuTitle { get; set; }
        public string SubMenuTitle { get; set; }
        public string PopupTitle { get; set; }
        public Image NotifColImage { get; set; }
    }

    public enum MyAccountMainFormTabs
    {
        Balance,
        Positions,
        Orders,
        Transactions
    }
}

namespace Torvano.Client.Framework.Personalizition
{
    public enum ButtonColorTypes
    {
        ButtonColor1,
        ButtonColor2,
        ButtonColor3,
        ButtonColor4,
        ButtonColor5,
        ButtonColor6,
        ButtonColor7,
        ButtonColor8
    }
}

namespace Torvano.Client.Framework.Utils
{
    // The client's dictionary of constant texts, by code and category.
    public class ConstTexts
    {
        public static readonly ConstTexts Instance = new ConstTexts();

        readonly Dictionary<KeyValuePair<int, int>, string> m_Texts = new Dictionary<KeyValuePair<int, int>, string>();

        public void SetTextFor(int code, int category, string text)
        {
            m_Texts[new KeyValuePair<int, int>(code, category)] = text;
        }

        public string GetTextFor(int code, int category)
        {
            string text;
            return m_Texts.TryGetValue(new KeyValuePair<int, int>(code, category), out text) ? text : string.Empty;
        }
    }
}
