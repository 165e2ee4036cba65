/*
 * Supplies one brand's resources and feature switches to the client through IResourceAdapter. Most
 * members return fixed booleans, colors or strategy objects, while text, images and icons are read
 * from resources embedded in this adapter's own assembly through GetFile. Text blocks come from
 * embedded "Texts.<type>.txt" files unless OverrideTextBlock has put a replacement in memory.
 * Error-code messages are parsed from the "ErrorCodes" text block on first use and cached, and
 * later overrides merge into that cache. Because of that order, overriding the "ErrorCodes" text
 * block only takes effect if done before the cache is first loaded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Torvano.Client.Framework;
using Torvano.Client.Interfaces;
using Torvano.Client.Framework.Personalizition;
using Torvano.Client.Framework.Utils;

namespace Torvano.Client.Resources.Velvirio
{
    public class ResourcesAdapter : IResourceAdapter
    {
        /// <summary>
        /// In-memory replacements for embedded text blocks, keyed by block type; GetTextBlock
        /// consults this before reading any resource.
        /// </summary>
        readonly Dictionary<string, string> m_TextBlocks = new Dictionary<string, string>();

        #region IResourceAdapter Members

        public void OverrideTextBlock(string type, string textBlock)
        {
            // Indexer assignment, so overriding the same type again replaces the earlier text
            // instead of throwing on a duplicate key.
            m_TextBlocks[type] = textBlock;
        }

        /// <summary>
        /// The feature switches from here on return fixed literals rather than reading
        /// configuration, so changing this brand's behaviour means editing the returned value.
        /// </summary>
        public bool AllowDerivativesInEquitiesBook()
        {
            return false;
        }

        public string GetCashRemainderText()
        {
            return ConstTexts.Instance.GetTextFor(13, 13);
        }

        public string GetOpenEquityErrorCode(int errorCode)
        {
            return string.Empty;
        }

        public bool HasForiegnCustomDetails(int code)
        {
            return false;
        }

        public bool IsUpdateClickChargeDetails()
        {
            return false;
        }

        public IEnumerable<string> GetAccountFilters()
        {
            return new[] { "Account", "Name" };
        }

        public bool HasTreeMap()
        {
            return false;
        }

        public bool HasDefaultLayout()
        {
            return false;
        }

        public bool IsProtfolioManadatory()
        {
            return true;
        }

        public bool IsNewEquitySupported()
        {
            return false;
        }

        public bool HasExternalLinksInMenu()
        {
            return false;
        }

        public bool ShowInUSDCheckbox()
        {
            return false;
        }

        public bool ExtraDataInAccountView()
        {
            return false;
        }

        public bool ShowSideBarTree()
        {
            return true;
        }

        public bool HasAdvancedTrade()
        {
            return true;
        }

        public bool HasTrade()
        {
            return true;
        }

        public bool HasAlgoTrade()
        {
            return false;
        }

        public bool HasPanic()
        {
            return false;
        }

        public bool HasCopyExcelCode()
        {
            return true;
        }

        public bool HasExcelMenuItems()
        {
            return true;
        }

        public bool HasPersonalTablesMenuItem()
        {
            return true;
        }

        public bool HasPasNoaMenuItem()
        {
            return true;
        }

        public bool HasCompareIndicesMenuItem()
        {
            return true;
        }

        public bool HasLaunchBarSetupMenuItem()
        {
            return true;
        }

        public bool HasMultiIndicesGraphMenuItem()
        {
            return true;
        }

        public bool HasMarketMenu()
        {
            return true;
        }

        public bool HasForeignMenu()
        {
            return true;
        }

        public bool HasAccountMenu()
        {
            return true;
        }

        public bool HasHelpMenu()
        {
            return true;
        }

        public bool HasTradeTables()
        {
            return true;
        }

        public bool HasOrderGraphs()
        {
            return true;
        }

        public bool HasStrategyCenter()
        {
            return true;
        }

        public bool HasStocskExchangeDayTrader()
        {
            return true;
        }

        public bool HasFuturesExchangeDayTrader()
        {
            return true;
        }

        public bool HasClickTradeEquities()
        {
            return true;
        }

       public bool HasClickTradeDerivatives()
       {
            return true;
        }

        public bool HasChat()
        {
            return true;
        }

        public bool HasAdvancedStockTrading()
        {
            return true;
        }

        public bool HasOrderBasket()
        {
            return true;
        }

        public bool HasIceberg()
        {
            return true;
        }

        public bool HasLiteLaunchBar()
        {
            return false;
        }

        public bool HasStandardCalc()
        {
            return true;
        }

        public bool HasMiniSystemConfig()
        {
            return false;
        }

        public bool HasWizard()
        {
            return true;
        }

        public bool HasActiveTrader()
        {
            return true;
        }

        public bool RelocateTechAnalysis()
        {
            return false;
        }

        public bool RelocateOnlineBalance()
        {
            return false;
        }

        public bool HasBondPayment()
        {
            return true;
        }

        public ILoginResponseWindowStrategy GetLoginResponseWindowStrategy()
        {
            return new LoginResponseWindowStrategy() { IsShowComissions=true, IsShowDisclaimer=true };
        }

        public IShowFNTakeProfitStrategy GetShowFNTakeProfit()
        {
            return new ShowFNTakeProfitStrategy() { IsShowFNTakeProfit = true };
        }

        public IEnumerable<MyAccountMainFormTabs> GetMyAccountTabs()
        {
            // Enum.GetValues yields every member of the enum, so all tabs are offered and any
            // member added to the enum appears without changes here.
            return (MyAccountMainFormTabs[])Enum.GetValues(typeof(MyAccountMainFormTabs));
        }

        public string GetTextBlock(string type)
        {
            // Overrides win over the embedded file for the same type.
            if (m_TextBlocks.ContainsKey(type))
            {
                return m_TextBlocks[type];
            }
            // Reads the resource afresh on every call, with no caching; if no
            // "<AssemblyName>.Texts.<type>.txt" resource exists, GetFile returns null and the
            // StreamReader constructor throws ArgumentNullException.
            return new StreamReader(GetFile("Texts." + type + ".txt")).ReadToEnd();
        }

        public string GetTextField(string type, int languageCode)
        {
            // Language code 1 selects the base file; every other code, including unknown ones,
            // falls back to the ENG file.
            string diffTextFileName = languageCode == 1 ? "Texts.DiffText.txt" : "Texts.DiffText.ENG.txt";

            StreamReader diffTextReader = new StreamReader(GetFile(diffTextFileName));
            // Linear scan that returns on the first matching line, so a later line with the same
            // key is never reached.
            while (!diffTextReader.EndOfStream)
            {
                string type_text = diffTextReader.ReadLine();
                // Blank lines and lines starting with "#" are treated as comments and skipped.
                if (string.IsNullOrEmpty(type_text)) continue;
                if (type_text.Substring(0, 1).Equals("#")) continue;
                // Empty entries are dropped, so "Title||Hello" still gives fields[0] = "Title" and
                // fields[1] = "Hello"; a line with a key but no value leaves only one field, and
                // reading fields[1] for a matching key would throw.
                string[] fields = type_text.Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                if (fields[0] == type)
                {
                    return fields[1];
                }
            }
            // No matching key yields an empty string rather than null.
            return string.Empty;
        }

        public Color[] GetTabButtonSelectedColors()
        {
            return new[] { Color.FromArgb(36, 171, 222), Color.FromArgb(7, 16, 57) };
        }

        public Color[] GetTabBottomButtonSelectedColors()
        {
            return new[] { Color.FromArgb(36, 171, 222), Color.FromArgb(7, 16, 57) };
        }

        public Stream GetFile(string FileName)
        {
            // Resource names are the assembly's simple name plus the given path, so
            // "Trade.one_but.gif" resolves to "<AssemblyName>.Trade.one_but.gif" in the assembly
            // that contains this class. GetManifestResourceStream returns null when no such
            // resource exists.
            string assemblyName = Assembly.GetExecutingAssembly().GetName().Name;
            return Assembly.GetExecutingAssembly().GetManifestResourceStream(assemblyName + "." + FileName);
        }

        public Dictionary<ButtonColorTypes, Color> GetButtonColors()
        {
            // A new dictionary is built on each call, so a caller that edits the result does not
            // affect other callers.
            var buttonColorDictionary = new Dictionary<ButtonColorTypes, Color>();
            buttonColorDictionary.Add(ButtonColorTypes.ButtonColor1, Color.FromArgb(199, 211, 221));
            buttonColorDictionary.Add(ButtonColorTypes.ButtonColor2, Color.FromArgb(70, 116, 183));
            buttonColorDictionary.Add(ButtonColorTypes.ButtonColor3, Color.FromArgb(65, 143, 251));
            buttonColorDictionary.Add(ButtonColorTypes.ButtonColor4, Color.FromArgb(65, 143, 200));
            buttonColorDictionary.Add(ButtonColorTypes.ButtonColor5, Color.FromArgb(199, 211, 221));
            buttonColorDictionary.Add(ButtonColorTypes.ButtonColor6, Color.FromArgb(103, 148, 209));
            buttonColorDictionary.Add(ButtonColorTypes.ButtonColor7, Color.FromArgb(141, 163, 184));
            buttonColorDictionary.Add(ButtonColorTypes.ButtonColor8, Color.FromArgb(74, 94, 127));
            return buttonColorDictionary;
        }

        public Image GetImage(string imageName)
        {
            // The stream is left open, which Image.FromStream requires because the image keeps
            // reading from it for its lifetime.
            return Image.FromStream(GetFile(imageName));
        }

        public Icon GetIcon(string imageName)
        {
            return new Icon(GetFile(imageName));
        }

        public IGoldStrategy GetGoldStrategy()
        {
            // A fresh strategy, with a newly loaded image, is built on every call; the three
            // titles come from ConstTexts category 960, matching DictionaryCategory.
            return new GoldStrategy()
            {
                DictionaryCategory = 960,
                MenuTitle = ConstTexts.Instance.GetTextFor(9, 960),
                SubMenuTitle = ConstTexts.Instance.GetTextFor(1, 960),
                PopupTitle = ConstTexts.Instance.GetTextFor(8, 960),
                NotifColImage = GetImage("Trade.one_but.gif")
            };
        }

        public Color[] GetMainBackgroundGradientColors()
        {
            // Same two colors as the tab buttons, in reverse order, so the gradient runs from the
            // dark color to the light one.
            return new[] { Color.FromArgb(7, 16, 57), Color.FromArgb(36, 171, 222) };
        }

        public Color[] GetMainToolstripGradientColors()
        {
            return new[] { Color.FromArgb(160, 160, 160), Color.FromArgb(60, 60, 60) };
        }

        public Color getForeColorByControlType(Control control)
        {
            // Exact type comparison, so only plain Label controls are forced to white, while
            // subclasses of Label keep their own ForeColor.
            if (control.GetType() == typeof(Label))
                return Color.White;
            return control.ForeColor;
        }

        /// <summary>
        /// Null until the first call to HasForiegnCustomErrorCode, GetForiegnCustomErrorCode or
        /// OverrideForiegnCustomErrorCodes loads it; after that it is reused and never reloaded.
        /// </summary>
        Dictionary<int, string> m_ErrorCodes;

        private void LoadErrorCodes()
        {
            // Goes through GetTextBlock, so an "ErrorCodes" override set before this first load is
            // parsed instead of the embedded file.
            string textBlock = GetTextBlock("ErrorCodes");
            m_ErrorCodes = ParseErrorCodesBlock(textBlock);
        }

        private static Dictionary<int, string> ParseErrorCodesBlock(string textBlock)
        {
            var dictionary = new Dictionary<int, string>();
            // Pipes and line breaks are all treated as separators, which flattens the text into an
            // alternating code, message sequence; "101|Bad\r\n102|Worse" gives
            // ["101","Bad","102","Worse"]. Messages therefore cannot contain "|" or line breaks.
            string[] errorCodes = textBlock.Split(new[] { "|", "\n", "\r" }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < errorCodes.Length; i += 2)
            {
                // A repeated code keeps its last message. A non-numeric code makes int.Parse throw
                // FormatException, and an odd token count makes errorCodes[i + 1] throw
                // IndexOutOfRangeException.
                dictionary[int.Parse(errorCodes[i])] = errorCodes[i + 1];
            }
            return dictionary;
        }

        public bool HasForiegnCustomErrorCode(int errorCode)
        {
            // Lazy load on first use.
            if (m_ErrorCodes == null)
            {
                LoadErrorCodes();
            }
            

            return m_ErrorCodes.ContainsKey(errorCode);
        }

        public string GetForiegnCustomErrorCode(int errorCode)
        {
            if (m_ErrorCodes == null)
            {
                LoadErrorCodes();
            }

            // The dictionary indexer throws KeyNotFoundException for an unknown code, so callers
            // need HasForiegnCustomErrorCode to return true first.
            return m_ErrorCodes[errorCode];
        }

        public bool IsLanguageSupported(int langCode)
        {
            return true;
        }

        public bool IsDisplayBalance(string recordType, string groupType)
        {
            // Returns true only when the trimmed recordType is "1" and the trimmed groupType is
            // "2", so " 1 " with "2" gives true; a null argument throws NullReferenceException at
            // Trim.
            if ((recordType.Trim() != "1") ||
                                    (groupType.Trim() != "2"))
            {
                return false;
            }

            if (groupType.Trim() != "2")
            {
                return false;
            }

            return true;
        }

        public IAbount GetFormAbout(string userCode, Assembly mainAssembly, Func<char, char> equitiesStateHandler, Func<char, char> optionsStateHandler)
        {
            // No About form is supplied, so callers receive null.
            return null;
        }

        public bool IsDateForLmtSupported(string source)
        {
            return false;
        }

        public void OverrideForiegnCustomErrorCodes(string textBlock)
        {
            // The base set is loaded first so the override merges on top of it rather than
            // replacing it; codes absent from the new block keep their base messages.
            if (m_ErrorCodes == null)
            {
                LoadErrorCodes();
            }

            Dictionary<int, string> newErrorCodes=ParseErrorCodesBlock(textBlock);

            foreach (int errorCode in newErrorCodes.Keys)
            {
                // Codes present in both sets take the new message.
                m_ErrorCodes[errorCode] = newErrorCodes[errorCode];
            }
        }

        #endregion
    }
}
