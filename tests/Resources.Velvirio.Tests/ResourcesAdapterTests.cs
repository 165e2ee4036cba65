/*
 * Tests ResourcesAdapter only through IResourceAdapter. The areas covered are its fixed feature
 * switches, embedded text blocks and files, brand colours, custom error codes, strategy objects
 * and My Account lists. Each test seeds the static ConstTexts singleton in the constructor before
 * it calls the adapter, because the cash remainder and gold tests expect exactly those seeded
 * texts back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Torvano.Client.Framework;
using Torvano.Client.Framework.Personalizition;
using Torvano.Client.Framework.Utils;
using Torvano.Client.Interfaces;
using Torvano.Client.Resources.Velvirio;
using Xunit;

namespace Resources.Velvirio.Tests
{
    public class ResourcesAdapterTests
    {
        /// <summary>
        /// xUnit builds a new instance of this class for each test, so each test calls its own
        /// adapter object.
        /// </summary>
        readonly IResourceAdapter m_Adapter = new ResourcesAdapter();

        /// <summary>
        /// ConstTexts.Instance is static and shared by all tests. SetTextFor overwrites by its
        /// (code, category) key, so seeding it again for every test leaves the same four entries.
        /// </summary>
        public ResourcesAdapterTests()
        {
            ConstTexts.Instance.SetTextFor(13, 13, "Cash remainder");
            ConstTexts.Instance.SetTextFor(9, 960, "Gold");
            ConstTexts.Instance.SetTextFor(1, 960, "Gold orders");
            ConstTexts.Instance.SetTextFor(8, 960, "Gold notice");
        }

        [Fact]
        public void FeatureSwitches()
        {
            Assert.True(m_Adapter.HasTrade());
            Assert.False(m_Adapter.HasAlgoTrade());
            Assert.True(m_Adapter.IsProtfolioManadatory());
            Assert.True(m_Adapter.ShowSideBarTree());
            Assert.False(m_Adapter.AllowDerivativesInEquitiesBook());
            Assert.False(m_Adapter.RelocateTechAnalysis());
            Assert.False(m_Adapter.ExtraDataInAccountView());
        }

        [Fact]
        public void TextBlockIsReadFromTheEmbeddedFileUntilOverridden()
        {
            // The default block holds code|text lines, the same format later passed to
            // OverrideForiegnCustomErrorCodes.
            Assert.StartsWith("1001|", m_Adapter.GetTextBlock("ErrorCodes"));
            // The override replaces the whole block for that type, so the next read gives exactly
            // "9|Other".
            m_Adapter.OverrideTextBlock("ErrorCodes", "9|Other");
            Assert.Equal("9|Other", m_Adapter.GetTextBlock("ErrorCodes"));
        }

        [Fact]
        public void TextFieldIsReadInLanguageOneOrEnglish()
        {
            Assert.Equal("ולוויריו מסחר", m_Adapter.GetTextField("Title", 1));
            Assert.Equal("Velvirio Trade", m_Adapter.GetTextField("Title", 2));
        }

        [Fact]
        public void TextFieldSkipsCommentLinesAndUnknownTypes()
        {
            // "# type" can only match a comment line. The empty result shows that lines starting
            // with # are skipped, and that an unknown type gives an empty string rather than null
            // or an exception.
            Assert.Equal(string.Empty, m_Adapter.GetTextField("# type", 2));
            Assert.Equal(string.Empty, m_Adapter.GetTextField("Unknown", 1));
        }

        [Fact]
        public void BrandColors()
        {
            Assert.Equal(new[] { Color.FromArgb(36, 171, 222), Color.FromArgb(7, 16, 57) }, m_Adapter.GetTabButtonSelectedColors());
            // The bottom tab buttons use the same two colours as the top ones.
            Assert.Equal(m_Adapter.GetTabButtonSelectedColors(), m_Adapter.GetTabBottomButtonSelectedColors());
            // The main background gradient is the tab pair reversed: the dark colour first, then
            // the light blue.
            Assert.Equal(new[] { Color.FromArgb(7, 16, 57), Color.FromArgb(36, 171, 222) }, m_Adapter.GetMainBackgroundGradientColors());
            Assert.Equal(new[] { Color.FromArgb(160, 160, 160), Color.FromArgb(60, 60, 60) }, m_Adapter.GetMainToolstripGradientColors());
            Dictionary<ButtonColorTypes, Color> buttonColors = m_Adapter.GetButtonColors();
            Assert.Equal(8, buttonColors.Count);
            // The count of 8 matches the eight ButtonColorTypes members, and only the last entry's
            // value is checked.
            Assert.Equal(Color.FromArgb(74, 94, 127), buttonColors[ButtonColorTypes.ButtonColor8]);
        }

        [Fact]
        public void ForeColorIsWhiteForALabelOnly()
        {
            Assert.Equal(Color.White, m_Adapter.getForeColorByControlType(new Label()));
            // Any control other than a Label keeps its own colour, so a button set to Red comes
            // back Red.
            Assert.Equal(Color.Red, m_Adapter.getForeColorByControlType(new Button() { ForeColor = Color.Red }));
        }

        [Fact]
        public void EmbeddedFilesAndArt()
        {
            // Files are named by a dotted resource path. The caller owns the returned stream and
            // disposes it here through the StreamReader.
            using (var reader = new StreamReader(m_Adapter.GetFile("Texts.DiffText.ENG.txt")))
            {
                Assert.StartsWith("#", reader.ReadLine());
            }
            Assert.Equal(new Size(1, 1), m_Adapter.GetImage("Trade.one_but.gif").Size);
            Assert.Equal(new Size(16, 16), m_Adapter.GetIcon("Velvirio.ico").Size);
        }

        [Fact]
        public void CustomErrorCodes()
        {
            Assert.True(m_Adapter.HasForiegnCustomErrorCode(1002));
            Assert.Equal("Trading in this security is halted", m_Adapter.GetForiegnCustomErrorCode(1002));
            Assert.False(m_Adapter.HasForiegnCustomErrorCode(42));
            // With no entry for 42, the getter throws instead of returning a default, so callers
            // test with HasForiegnCustomErrorCode first.
            Assert.Throws<KeyNotFoundException>(() => m_Adapter.GetForiegnCustomErrorCode(42));
            // GetOpenEquityErrorCode gives an empty string even for 1002, which is a known foreign
            // code.
            Assert.Equal(string.Empty, m_Adapter.GetOpenEquityErrorCode(1002));
        }

        [Fact]
        public void OverrideReplacesAndAddsCodesAndKeepsTheRest()
        {
            // The text is CRLF-separated code|text lines. It is merged into the existing codes:
            // 1002 is replaced, 2001 is added and 1001 keeps its embedded text.
            m_Adapter.OverrideForiegnCustomErrorCodes("1002|Halted\r\n2001|New");
            Assert.Equal("Halted", m_Adapter.GetForiegnCustomErrorCode(1002));
            Assert.Equal("New", m_Adapter.GetForiegnCustomErrorCode(2001));
            Assert.Equal("The account is not permitted to trade this security", m_Adapter.GetForiegnCustomErrorCode(1001));
        }

        [Fact]
        public void LoginResponseAndFNTakeProfitStrategies()
        {
            ILoginResponseWindowStrategy login = m_Adapter.GetLoginResponseWindowStrategy();
            Assert.True(login.IsShowComissions && login.IsShowDisclaimer);
            Assert.True(m_Adapter.GetShowFNTakeProfit().IsShowFNTakeProfit);
        }

        [Fact]
        public void GoldStrategy()
        {
            IGoldStrategy gold = m_Adapter.GetGoldStrategy();
            Assert.Equal(960, gold.DictionaryCategory);
            // The three titles are the seeded texts for codes 9, 1 and 8 in category 960.
            Assert.Equal(new[] { "Gold", "Gold orders", "Gold notice" }, new[] { gold.MenuTitle, gold.SubMenuTitle, gold.PopupTitle });
            Assert.NotNull(gold.NotifColImage);
        }

        [Fact]
        public void CashRemainderText()
        {
            Assert.Equal("Cash remainder", m_Adapter.GetCashRemainderText());
        }

        [Fact]
        public void MyAccount()
        {
            Assert.Equal(new[] { "Account", "Name" }, m_Adapter.GetAccountFilters());
            // The tabs come back as every MyAccountMainFormTabs value, in declaration order.
            Assert.Equal(Enum.GetValues(typeof(MyAccountMainFormTabs)).Cast<MyAccountMainFormTabs>(), m_Adapter.GetMyAccountTabs());
            // The About form is null for this adapter. The identity lambdas only fill the two
            // state-handler parameters.
            Assert.Null(m_Adapter.GetFormAbout("user", typeof(ResourcesAdapter).Assembly, c => c, c => c));
        }

        [Fact]
        public void BalanceIsDisplayedForRecordTypeOneAndGroupTypeTwoOnly()
        {
            // The padding around "1" and "2" is ignored. The other two cases show that both values
            // must match: group type 3 fails, and so does record type 2.
            Assert.True(m_Adapter.IsDisplayBalance(" 1 ", "2 "));
            Assert.False(m_Adapter.IsDisplayBalance("1", "3"));
            Assert.False(m_Adapter.IsDisplayBalance("2", "2"));
        }
    }
}
