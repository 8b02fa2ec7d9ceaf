// Stands in for the host's legacy menu (.mnu) parser: reads a menu source file and hands each
// section header, sub-section, blank screen-menu line and item, in file order, to the callback
// registered with MenuBuilder.SetCallback, using the menu builder's section token numbers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Autodesk.AutoCAD.MNUParser
{
    /// <summary>
    /// Parses a legacy menu source file. Lines starting with // are comments and a line ending in +
    /// continues on the next line.
    /// </summary>
    public class Parser
    {
        // Section tokens, numbered as the menu builder's MenuSection
        private const int BUTTON_SECTION = 258;
        private const int AUX_SECTION = 259;
        private const int POP_SECTION = 260;
        private const int IMAGE_SECTION = 261;
        private const int SCREEN_SECTION = 262;
        private const int TABLET_SECTION = 263;
        private const int MENUGROUP_SECTION = 264;
        private const int SUB_SECTION_LINE = 266;
        private const int SUB_SECTION = 267;
        private const int BLANK_LINE = 269;
        private const int ACCELERATORS_SECTION = 271;
        private const int HELPSTRINGS_SECTION = 272;
        private const int TOOLBARS_SECTION = 273;
        private const int ITEM_STRING = 283;
        private const int NO_SECTION = 0;
        private const int UNKNOWN_SECTION = -1;

        /// <summary>
        /// Parsing stops once this many errors are counted (syntax errors plus the errors the
        /// callback returns).
        /// </summary>
        public static int nMaxErrs = 50;

        private static int errorCount;

        private static readonly Regex headerRx = new Regex(@"^\*\*\*\s*([A-Za-z]+)(\d*)\s*(?:=\s*(.*?))?\s*$");
        private static readonly Regex subRx = new Regex(@"^\*\*\s*([^\s*]+)(?:\s+(\d{1,4}))?\s*$");
        private static readonly Regex itemRx = new Regex(@"^(?:([A-Za-z_][\w.]*)\s*)?\[");
        private static readonly Regex labelIdRx = new Regex(@"^(?:XMX_.*?_XMX)*");
        private static readonly Regex toolRx = new Regex(@"^_(Toolbar|Button|Flyout|Control)\s*\((.*)\)$", RegexOptions.IgnoreCase);
        private static readonly Regex slideRx = new Regex(@"^([^(),]*)\(([^(),]*)(?:,(.*))?\)$");

        // Indexes are the ToolbarOrient and ControlType numbers of the menu builder
        private static readonly string[] orientNames = { "FLOATING", "TOP", "BOTTOM", "LEFT", "RIGHT" };
        private static readonly string[] controlNames =
        {
            "", "LAYER", "LINETYPE", "COLOR", "LINEWEIGHT", "REFBLKNAME", "ARRAYEDITNAME", "VIEWPORTSCALE",
            "VIEW", "PLOTSTYLE", "UCSMANAGER", "DIMSTYLE", "UNDOSKINNY", "REDOSKINNY", "TEXTSTYLE",
            "TABLESTYLE", "NAMEDVIEW", "WORKSPACES", "MLEADERSTYLE", "FINDTEXT"
        };

        private string fileName;

        /// <summary>
        /// Returns the number of errors counted while parsing the current (or last) file.
        /// </summary>
        public static int ErrorCount()
        {
            return errorCount;
        }

        /// <summary>
        /// Reads the file and hands its records to the registered callback.
        /// </summary>
        /// <param name="path">The menu source file.</param>
        /// <returns>false if the file does not exist.</returns>
        public bool OnOpenMenuSource(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return false;
            }
            string[] lines = File.ReadAllLines(path, Encoding.Default);
            this.fileName = Path.GetFileName(path);
            errorCount = 0;

            int section = NO_SECTION;
            bool firstInSub = false;
            // blank screen-menu lines count only when an item of the same sub-menu follows
            List<int> blankLines = new List<int>();
            for (int i = 0; i < lines.Length && errorCount < nMaxErrs; i++)
            {
                int lineNo = i + 1;
                string line = lines[i];
                if (line.TrimStart().StartsWith("//", StringComparison.Ordinal))
                {
                    continue;
                }
                while (line.TrimEnd().EndsWith("+", StringComparison.Ordinal) && i + 1 < lines.Length)
                {
                    line = line.TrimEnd();
                    line = line.Substring(0, line.Length - 1) + lines[++i];
                }
                string text = line.Trim();
                if (text.Length == 0)
                {
                    if (section == SCREEN_SECTION)
                    {
                        blankLines.Add(lineNo);
                    }
                    continue;
                }
                if (!text.StartsWith("**", StringComparison.Ordinal))
                {
                    foreach (int blankLine in blankLines)
                    {
                        Emit(new ManItemData { nNewToken = BLANK_LINE, nFileLine = blankLine });
                    }
                }
                blankLines.Clear();
                if (errorCount >= nMaxErrs)
                {
                    break;
                }
                if (text.StartsWith("***", StringComparison.Ordinal))
                {
                    section = this.ReadHeader(text, lineNo);
                    firstInSub = true;
                }
                else if (text.StartsWith("**", StringComparison.Ordinal))
                {
                    this.ReadSubSection(text, section, lineNo);
                    firstInSub = true;
                }
                else if (section == NO_SECTION || section == MENUGROUP_SECTION)
                {
                    this.Error(lineNo, "item outside a menu section");
                }
                else if (section != UNKNOWN_SECTION)
                {
                    ManItemData item = this.ReadItem(text, section, firstInSub, lineNo);
                    if (item != null)
                    {
                        Emit(item);
                    }
                    firstInSub = false;
                }
            }
            return true;
        }

        private int ReadHeader(string text, int lineNo)
        {
            Match m = headerRx.Match(text);
            string name = m.Success ? m.Groups[1].Value.ToUpperInvariant() : "";
            int token;
            bool numbered = false;
            switch (name)
            {
                case "MENUGROUP": token = MENUGROUP_SECTION; break;
                case "BUTTONS": token = BUTTON_SECTION; numbered = true; break;
                case "AUX": token = AUX_SECTION; numbered = true; break;
                case "POP": token = POP_SECTION; numbered = true; break;
                case "TABLET": token = TABLET_SECTION; numbered = true; break;
                case "IMAGE": token = IMAGE_SECTION; break;
                case "SCREEN": token = SCREEN_SECTION; break;
                case "ACCELERATORS": token = ACCELERATORS_SECTION; break;
                case "HELPSTRINGS": token = HELPSTRINGS_SECTION; break;
                case "TOOLBARS": token = TOOLBARS_SECTION; break;
                default:
                    this.Error(lineNo, "unknown section " + text);
                    return UNKNOWN_SECTION;
            }
            string value = m.Groups[3].Value;
            bool badValue = (token == MENUGROUP_SECTION) ? value.Length == 0 : m.Groups[3].Success;
            if (numbered != (m.Groups[2].Length > 0) || badValue)
            {
                this.Error(lineNo, "malformed section header " + text);
                return UNKNOWN_SECTION;
            }
            string label = (token == MENUGROUP_SECTION) ? value : name + m.Groups[2].Value;
            Emit(new ManItemData { nNewToken = token, pLabel_string = label, nFileLine = lineNo });
            return token;
        }

        private void ReadSubSection(string text, int section, int lineNo)
        {
            Match m = subRx.Match(text);
            if (!m.Success)
            {
                this.Error(lineNo, "malformed sub-section " + text);
            }
            else if (section == NO_SECTION || section == MENUGROUP_SECTION)
            {
                this.Error(lineNo, "sub-section outside a menu section");
            }
            else if (m.Groups[2].Success && section != SCREEN_SECTION)
            {
                this.Error(lineNo, "a start line is allowed only in screen menus");
            }
            else if (section == SCREEN_SECTION)
            {
                // a screen menu without a start line starts at line 1
                int start = m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : 1;
                Emit(new ManItemData { nNewToken = SUB_SECTION_LINE, pLabel_string = m.Groups[1].Value, nStartLine = start, nFileLine = lineNo });
            }
            else if (section != UNKNOWN_SECTION)
            {
                Emit(new ManItemData { nNewToken = SUB_SECTION, pLabel_string = m.Groups[1].Value, nFileLine = lineNo });
            }
        }

        /// <summary>
        /// Reads an item line: [TAG] [label]command, or a bare command.
        /// </summary>
        private ManItemData ReadItem(string text, int section, bool firstInSub, int lineNo)
        {
            ManItemData d = new ManItemData { nNewToken = ITEM_STRING, nFileLine = lineNo };
            Match m = itemRx.Match(text);
            if (!m.Success)
            {
                if (section == TOOLBARS_SECTION || section == ACCELERATORS_SECTION || section == HELPSTRINGS_SECTION)
                {
                    this.Error(lineNo, "item without [label]");
                    return null;
                }
                d.pExec_string = text;
                return d;
            }
            int close = FindClose(text, m.Length, section == TOOLBARS_SECTION || section == ACCELERATORS_SECTION);
            if (close < 0)
            {
                this.Error(lineNo, "missing ]");
                return null;
            }
            d.pTag_string = m.Groups[1].Value;
            d.pExec_string = text.Substring(close + 1);
            string label = text.Substring(m.Length, close - m.Length);

            // XMX label ids stay in the label (the menu builder takes them out); the structure
            // of the label is read after them.
            string ids = labelIdRx.Match(label).Value;
            label = label.Substring(ids.Length);
            bool ok = true;
            switch (section)
            {
                case POP_SECTION:
                    ReadPopLabel(d, label);
                    break;
                case TOOLBARS_SECTION:
                    ok = ReadTool(d, label.Trim());
                    break;
                case IMAGE_SECTION:
                    // the first line of an image menu is its title
                    if (firstInSub)
                    {
                        d.pLabel_string = label;
                    }
                    else
                    {
                        ReadSlide(d, label);
                    }
                    break;
                case ACCELERATORS_SECTION:
                    ok = ReadAccelerator(d, label);
                    break;
                case HELPSTRINGS_SECTION:
                    d.pLabel_string = label;
                    ok = d.pTag_string.Length > 0;
                    break;
                default:
                    d.pLabel_string = label;
                    break;
            }
            if (!ok)
            {
                this.Error(lineNo, "invalid item [" + label + "]");
                return null;
            }
            d.pLabel_string = ids + d.pLabel_string;
            return d;
        }

        private static void ReadPopLabel(ManItemData d, string label)
        {
            while (true)
            {
                if (label.StartsWith("->", StringComparison.Ordinal))
                {
                    d.bPopup = true;
                }
                else if (label.StartsWith("<-", StringComparison.Ordinal))
                {
                    d.bEndHeir = true;
                    d.nEnd_count++;
                }
                else if (label.StartsWith("!.", StringComparison.Ordinal))
                {
                    d.bChecked = true;
                }
                else if (label.StartsWith("~", StringComparison.Ordinal))
                {
                    d.bGrayed = true;
                    label = label.Substring(1);
                    continue;
                }
                else
                {
                    break;
                }
                label = label.Substring(2);
            }
            d.bSeparator = label.Trim() == "--";
            d.pLabel_string = d.bSeparator ? "" : label;
        }

        /// <summary>
        /// _Toolbar(name, orient, show, x, y, rows), _Button(name, small, large),
        /// _Flyout(name, small, large, icon, alias), _Control(name) or --.
        /// </summary>
        private static bool ReadTool(ManItemData d, string label)
        {
            if (label == "--")
            {
                d.kToolType = 4;
                d.bSeparator = true;
                return true;
            }
            Match m = toolRx.Match(label);
            if (!m.Success)
            {
                return false;
            }
            List<string> a = Split(m.Groups[2].Value, ',');
            switch (m.Groups[1].Value.ToUpperInvariant())
            {
                case "TOOLBAR":
                    if (a.Count != 6)
                    {
                        return false;
                    }
                    d.kToolType = 0;
                    d.pLabel_string = a[0];
                    d.kOrientation = Array.IndexOf(orientNames, Keyword(a[1]));
                    d.bToolbarOn = Keyword(a[2]) == "SHOW";
                    return d.kOrientation >= 0 && (d.bToolbarOn || Keyword(a[2]) == "HIDE")
                        && int.TryParse(a[3], out d.nXCoordinate) && int.TryParse(a[4], out d.nYCoordinate)
                        && int.TryParse(a[5], out d.nRow);
                case "BUTTON":
                case "FLYOUT":
                    bool flyout = m.Groups[1].Value.ToUpperInvariant() == "FLYOUT";
                    if (a.Count != (flyout ? 5 : 3))
                    {
                        return false;
                    }
                    d.kToolType = flyout ? 2 : 1;
                    d.pLabel_string = a[0];
                    d.pSmlImage = a[1];
                    d.pLgImage = a[2];
                    if (!flyout)
                    {
                        return true;
                    }
                    d.bToolbarOwnIcon = Keyword(a[3]) == "OWNICON";
                    d.pToolAlias = a[4];
                    return (d.bToolbarOwnIcon || Keyword(a[3]) == "OTHERICON") && a[4].Length > 0;
                default:
                    d.kToolType = 3;
                    d.kControlType = Array.IndexOf(controlNames, Keyword(a[0]));
                    return a.Count == 1 && d.kControlType > 0;
            }
        }

        /// <summary>
        /// [slide], [slide,label], [lib(slide)], [lib(slide,label)] or [ label] (text only).
        /// </summary>
        private static void ReadSlide(ManItemData d, string label)
        {
            Match m = slideRx.Match(label);
            if (label.StartsWith(" ", StringComparison.Ordinal))
            {
                d.pLabel_string = label;
            }
            else if (m.Success)
            {
                d.pSldlib = m.Groups[1].Value.Trim();
                d.pSldname = m.Groups[2].Value.Trim();
                d.pLabel_string = m.Groups[3].Value;
            }
            else
            {
                int comma = label.IndexOf(',');
                d.pSldname = (comma < 0 ? label : label.Substring(0, comma)).Trim();
                d.pLabel_string = comma < 0 ? "" : label.Substring(comma + 1);
            }
        }

        /// <summary>
        /// [MODIFIER+...+"key"]: modifiers SHIFT, CONTROL (or CTRL) and ALT; a key longer than one
        /// character is a virtual key name. With a tag and no command the line refers to that item.
        /// </summary>
        private static bool ReadAccelerator(ManItemData d, string label)
        {
            List<string> parts = Split(label, '+');
            string key = parts[parts.Count - 1];
            bool shift = false, ctrl = false, alt = false;
            for (int i = 0; i < parts.Count - 1; i++)
            {
                switch (Keyword(parts[i]))
                {
                    case "SHIFT": shift = true; break;
                    case "CONTROL":
                    case "CTRL": ctrl = true; break;
                    case "ALT": alt = true; break;
                    default: return false;
                }
            }
            List<string> mods = new List<string>();
            if (shift) mods.Add("SHIFT");
            if (ctrl) mods.Add("CTRL");
            if (alt) mods.Add("ALT");
            d.pAccelKeys = string.Join("+", mods.ToArray());
            d.bUseVirtual = key.Length > 1;
            d.pKey = d.bUseVirtual ? key.ToUpperInvariant() : key;
            d.bUseTag = d.pTag_string.Length > 0 && d.pExec_string.Trim().Length == 0;
            d.pLabel_string = label;
            return key.Length > 0;
        }

        /// <summary>
        /// Index of the ] that closes a label, skipping quoted text when quotes is set; -1 if none.
        /// </summary>
        private static int FindClose(string text, int start, bool quotes)
        {
            bool inQuote = false;
            for (int i = start; i < text.Length; i++)
            {
                if (quotes && text[i] == '"')
                {
                    inQuote = !inQuote;
                }
                else if (!inQuote && text[i] == ']')
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Splits at separators outside quotes; each part is trimmed and loses its quotes.
        /// </summary>
        private static List<string> Split(string text, char separator)
        {
            List<string> parts = new List<string>();
            StringBuilder part = new StringBuilder();
            bool inQuote = false;
            foreach (char c in text)
            {
                if (c == '"')
                {
                    inQuote = !inQuote;
                }
                else if (c == separator && !inQuote)
                {
                    parts.Add(part.ToString().Trim());
                    part.Length = 0;
                }
                else
                {
                    part.Append(c);
                }
            }
            parts.Add(part.ToString().Trim());
            return parts;
        }

        private static string Keyword(string word)
        {
            return word.TrimStart('_').ToUpperInvariant();
        }

        private static void Emit(ManItemData item)
        {
            if (MenuBuilder.callback != null)
            {
                errorCount += MenuBuilder.callback(item);
            }
        }

        private void Error(int lineNo, string message)
        {
            errorCount++;
            Console.Error.WriteLine("{0}({1}): {2}", this.fileName, lineNo, message);
        }
    }
}
