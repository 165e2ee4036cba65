/*
 * Seeds the shared ConstTexts dictionary with four texts, then creates a ResourcesAdapter and
 * prints what a sample of its IResourceAdapter methods return. The seeding must come first: the
 * codes and categories here are the same ones the tests seed before they check the cash remainder
 * text and the three gold titles.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Torvano.Client.Framework.Utils;
using Torvano.Client.Interfaces;
using Torvano.Client.Resources.Velvirio;

namespace Host
{
    // Does the Torvano client's part: creates the adapter and asks it once for each thing it offers.
    static class Program
    {
        static void Main()
        {
            ConstTexts.Instance.SetTextFor(13, 13, "Cash remainder");
            ConstTexts.Instance.SetTextFor(9, 960, "Gold");
            ConstTexts.Instance.SetTextFor(1, 960, "Gold orders");
            ConstTexts.Instance.SetTextFor(8, 960, "Gold notice");

            IResourceAdapter adapter = new ResourcesAdapter();
            Console.WriteLine("HasTrade: {0}, HasAlgoTrade: {1}, ShowSideBarTree: {2}", adapter.HasTrade(), adapter.HasAlgoTrade(), adapter.ShowSideBarTree());
            Console.WriteLine("Cash remainder text: " + adapter.GetCashRemainderText());
            var login = adapter.GetLoginResponseWindowStrategy();
            Console.WriteLine("Login response: commissions {0}, disclaimer {1}", login.IsShowComissions, login.IsShowDisclaimer);
            Console.WriteLine("FN take profit: " + adapter.GetShowFNTakeProfit().IsShowFNTakeProfit);
            var gold = adapter.GetGoldStrategy();
            Console.WriteLine("Gold strategy: category {0}, '{1}' / '{2}' / '{3}', image {4}", gold.DictionaryCategory, gold.MenuTitle, gold.SubMenuTitle, gold.PopupTitle, gold.NotifColImage.Size);
            Console.WriteLine("ErrorCodes text block:\n" + adapter.GetTextBlock("ErrorCodes"));
            // Language code 1 gives the non-English title and code 2 the English one, as the tests
            // assert.
            Console.WriteLine("Title, language 1: " + adapter.GetTextField("Title", 1));
            Console.WriteLine("Title, English: " + adapter.GetTextField("Title", 2));
            // The lookup is guarded by the Has check because the tests show that
            // GetForiegnCustomErrorCode throws KeyNotFoundException for a code it lacks, such as
            // 42.
            Console.WriteLine("Error 1002: " + (adapter.HasForiegnCustomErrorCode(1002) ? adapter.GetForiegnCustomErrorCode(1002) : "none"));
            Console.WriteLine("Button colours: " + string.Join(", ", adapter.GetButtonColors().Select(c => c.Key + "=" + c.Value.Name)));
            Console.WriteLine("Icon size: " + adapter.GetIcon("Velvirio.ico").Size);
            // A Label gives white, while other controls keep their own ForeColor.
            Console.WriteLine("Label fore colour: " + adapter.getForeColorByControlType(new Label()).Name);
            Console.WriteLine("My Account filters: " + string.Join(", ", adapter.GetAccountFilters()));
            Console.WriteLine("My Account tabs: " + string.Join(", ", adapter.GetMyAccountTabs()));
            // The padded " 1 " still counts as record type 1, so this prints True. By the tests,
            // balance shows only for record type 1 with group type 2.
            Console.WriteLine("IsDisplayBalance(\" 1 \", \"2\"): " + adapter.IsDisplayBalance(" 1 ", "2"));
        }
    }
}
