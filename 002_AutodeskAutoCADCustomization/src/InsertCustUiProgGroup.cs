/*
 * Decides whether a Windows Forms key combination, given as KeyEventArgs or as a packed unsigned
 * code, is allowed as an accelerator or as a temporary override key, and turns the allowed ones
 * into display text. Each check first rejects a fixed list of reserved combinations, then applies
 * the rules for the chosen mode, and convertKey builds the text from the base key's scan-code name
 * with localized Ctrl, Shift and Alt prefixes. ConvertOneKeyCode goes the other way, from a key
 * name to a virtual key code, through a name table built on first use. The modifier names and that
 * table are static caches shared by all callers. MenuPackageIOApplication passes a COM interface
 * pointer for a new MenuPackageInterop to a function exported by the host process when the
 * extension loads, and passes zero when it unloads.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// Decides which key combinations are valid accelerator or temporary override keys
    /// and turns them into display text.
    /// </summary>
    public class KeyClassifier
    {
        /// <summary>
        /// Win32 virtual key codes passed to GetKeyState.
        /// </summary>
        private const int VK_CAPITAL = 20;
        private const int VK_NUMLOCK = 144;

        /// <summary>
        /// Localized modifier names, null until init_constants fills all three together.
        /// </summary>
        private static string m_kAlt;
        private static string m_kCtrl;
        private static string m_kShift;
        /// <summary>
        /// Maps key-name text from OverrideKey.GetKeyNameString to a virtual key code; it stays
        /// null until ConvertOneKeyCode first needs it.
        /// </summary>
        private static Hashtable KeysTable;

        [DllImport("user32.dll", EntryPoint = "GetKeyState")]
        private static extern ushort GetKeyState(int nVirtKey);

        [DllImport("user32.dll", EntryPoint = "MapVirtualKey")]
        private static extern uint MapVirtualKey(uint uCode, uint uMapType);

        /// <summary>
        /// Reading any of the three modifier-name properties loads all three names on first use.
        /// </summary>
        private static string kAlt
        {
            get
            {
                if (m_kAlt == null)
                {
                    init_constants();
                }
                return m_kAlt;
            }
        }

        private static string kCtrl
        {
            get
            {
                if (m_kCtrl == null)
                {
                    init_constants();
                }
                return m_kCtrl;
            }
        }

        private static string kShift
        {
            get
            {
                if (m_kShift == null)
                {
                    init_constants();
                }
                return m_kShift;
            }
        }

        /// <summary>
        /// Only m_kAlt is tested because the three names are always assigned together.
        /// </summary>
        private static void init_constants()
        {
            if (m_kAlt == null)
            {
                m_kAlt = LocalAPIResources.GetString("JT_Key_Alt");
                m_kCtrl = LocalAPIResources.GetString("JT_Key_Ctrl");
                m_kShift = LocalAPIResources.GetString("JT_Key_Shift");
            }
        }

        private static bool isCapsLockDown()
        {
            // GetKeyState sets its high bit while the key is held and its low bit while the key is
            // toggled on. The 0xFFFF mask keeps every bit, so this is true when either bit is set.
            return (GetKeyState(VK_CAPITAL) & 0xFFFF) != 0;
        }

        private static bool isNumLockDown()
        {
            return (GetKeyState(VK_NUMLOCK) & 0xFFFF) != 0;
        }

        private static bool isAlpha(Keys key)
        {
            return key >= Keys.A && key <= Keys.Z;
        }

        private static bool isDigit(Keys key)
        {
            return key >= Keys.D0 && key <= Keys.D9;
        }

        private static bool isPunct(Keys key)
        {
            return key == Keys.OemBackslash || key == Keys.OemCloseBrackets || key == Keys.Oemcomma
                || key == Keys.OemMinus || key == Keys.OemOpenBrackets || key == Keys.OemPeriod
                || key == Keys.OemPipe || key == Keys.Oemplus || key == Keys.OemQuestion
                || key == Keys.OemQuotes || key == Keys.OemSemicolon || key == Keys.Oemtilde;
        }

        /// <summary>
        /// Covers the navigation block, not the numeric pad. These keys get the 0x100 scan-code bit
        /// when converted to names, and convertKey accepts them only together with Ctrl.
        /// </summary>
        private static bool isKeyPad(Keys key)
        {
            return key == Keys.End || key == Keys.Home || key == Keys.Down || key == Keys.Left
                || key == Keys.Right || key == Keys.Up || key == Keys.PageUp || key == Keys.PageDown
                || key == Keys.Delete || key == Keys.Insert;
        }

        private static bool isNumPadKey(Keys key)
        {
            return key >= Keys.NumPad0 && key <= Keys.NumPad9;
        }

        private static bool isFunctionKey(Keys key)
        {
            return key >= Keys.F1 && key <= Keys.F12;
        }

        private static bool isAlphaDigit(Keys key)
        {
            return isAlpha(key) || isDigit(key);
        }

        private static bool isAlphaDigitFunction(Keys key)
        {
            return isAlphaDigit(key) || isFunctionKey(key);
        }

        /// <summary>
        /// Also accepts the number pad digits, which the override rules allow after Shift.
        /// </summary>
        private static bool isAlphaDigitPunct(Keys key)
        {
            return isAlphaDigit(key) || isPunct(key) || isNumPadKey(key);
        }

        /// <summary>
        /// These are the key codes the modifier keys themselves produce (Menu is Alt) when a
        /// modifier is pressed without another key.
        /// </summary>
        private static bool isNakedModifier(Keys key)
        {
            return key == Keys.ControlKey || key == Keys.Menu || key == Keys.ShiftKey;
        }

        private static bool isKeyPressed(Keys combination, Keys key)
        {
            return (combination & key) != Keys.None;
        }

        /// <summary>
        /// The XOR with the Caps Lock state reverses Shift while Caps Lock is on. Shift+A with Caps
        /// Lock on counts as unshifted, and plain A with Caps Lock on counts as shifted. This
        /// affects isShiftAlone and the Shift prefix in convertKey.
        /// </summary>
        private static bool isShiftPressed(Keys key)
        {
            return isKeyPressed(key, Keys.Shift) ^ isCapsLockDown();
        }

        private static bool isCtrlPressed(Keys key)
        {
            return isKeyPressed(key, Keys.Control);
        }

        private static bool isAltPressed(Keys key)
        {
            return isKeyPressed(key, Keys.Alt);
        }

        private static bool isShiftAlone(Keys key)
        {
            return isShiftPressed(key) && !isCtrlPressed(key) && !isAltPressed(key);
        }

        /// <summary>
        /// Accepts any one of these: a function key alone or with Shift only; Ctrl plus a letter,
        /// digit or function key (Alt may also be held); Shift alone plus one of those; Ctrl plus a
        /// navigation key; any number pad digit; or Escape with any modifiers.
        /// </summary>
        private static bool isValidAcceleratorKey(KeyEventArgs e)
        {
            // Clearing the Shift bit lets Shift+F5 reduce to F5. Ctrl or Alt bits leave the value
            // above F12, so Ctrl+F5 fails this test and must pass the Ctrl clause instead.
            return isFunctionKey(e.KeyData & ~Keys.Shift)
                || (isKeyPressed(e.Modifiers, Keys.Control) && isAlphaDigitFunction(e.KeyCode))
                || (e.Modifiers == Keys.Shift && isAlphaDigitFunction(e.KeyCode))
                || (isCtrlPressed(e.KeyData) && isKeyPad(e.KeyCode))
                || isNumPadKey(e.KeyCode)
                || e.KeyCode == Keys.Escape;
        }

        /// <summary>
        /// The code is a Keys value, with the key code in the low bits and the modifier flags above
        /// them. Zero is rejected here, whereas isValidOverrideKey accepts it.
        /// </summary>
        internal static bool isValidAcceleratorKey(uint combineCode)
        {
            if (combineCode == 0u)
            {
                return false;
            }
            KeyEventArgs args = new KeyEventArgs((Keys)(int)combineCode);
            return isValidAcceleratorKey(args) && !isInvalidKey(args.KeyData);
        }

        /// <summary>
        /// Accepts an empty combination, a function key with no modifiers at all, or Shift by
        /// itself (Caps Lock rule included) plus a letter, digit, punctuation key, number pad digit
        /// or the Shift key itself.
        /// </summary>
        private static bool isValidOverrideKey(KeyEventArgs e)
        {
            return e.KeyData == Keys.None
                || isFunctionKey(e.KeyData)
                || (isShiftAlone(e.Modifiers) && (isAlphaDigitPunct(e.KeyCode) || e.KeyCode == Keys.ShiftKey));
        }

        /// <summary>
        /// A code of zero becomes Keys.None, which passes both checks, so an empty override key is
        /// valid.
        /// </summary>
        internal static bool isValidOverrideKey(uint code)
        {
            KeyEventArgs args = new KeyEventArgs((Keys)(int)code);
            return isValidOverrideKey(args) && !isInvalidKey(args.KeyData);
        }

        /// <summary>
        /// The comparisons need an exact match, so adding a modifier takes a combination off the
        /// list. For example, Ctrl+Shift+F4 is not caught by the Ctrl+F4 entry.
        /// </summary>
        private static bool isInvalidKey(Keys keys)
        {
            return keys == (Keys.Alt | Keys.F4)
                || keys == (Keys.Control | Keys.F1)
                || keys == (Keys.Control | Keys.F4)
                || keys == (Keys.Control | Keys.F6)
                || keys == (Keys.Control | Keys.F10)
                || keys == (Keys.Control | Keys.Alt | Keys.Delete)
                || keys == (Keys.Shift | Keys.Enter)
                || keys == (Keys.Shift | Keys.CapsLock)
                || keys == (Keys.Shift | Keys.LWin)
                || keys == (Keys.Shift | Keys.RWin)
                || keys == (Keys.Shift | Keys.Scroll)
                || keys == (Keys.Shift | Keys.Pause)
                || keys == (Keys.Shift | Keys.Insert)
                || keys == (Keys.Shift | Keys.PageUp)
                || keys == (Keys.Shift | Keys.PageDown)
                || keys == (Keys.Shift | Keys.NumLock)
                || keys == (Keys.Shift | Keys.Apps)
                || keys == (Keys.Shift | Keys.Back);
        }

        private static bool requiresControlKey(Keys key)
        {
            return isKeyPad(key);
        }

        /// <summary>
        /// MapVirtualKey with map type 0 turns the virtual key into a scan code. Navigation keys
        /// get bit 0x100, the same change AddCodeToTable makes, so names produced here match the
        /// table's names.
        /// </summary>
        private static string convertNakedKey(Keys key, ref uint scancode)
        {
            scancode = MapVirtualKey((uint)(int)key, 0u);
            if (isKeyPad(key))
            {
                scancode = scancode | 0x100u;
            }
            return OverrideKey.GetKeyNameString(scancode);
        }

        private static bool isValidKey(KeyEventArgs e, bool bForAccelerator)
        {
            if (!bForAccelerator)
            {
                return isValidOverrideKey(e);
            }
            return isValidAcceleratorKey(e);
        }

        /// <summary>
        /// Returns an empty string for combinations it won't display. Only the Back/Delete path and
        /// the path that reaches the scan-code name assign scancode; the other empty returns leave
        /// it unchanged.
        /// </summary>
        internal static string convertKey(Keys key, bool bForAccelerator, ref uint scancode)
        {
            Keys keyCode = key & Keys.KeyCode;
            // Plain Back or Delete clears the key: the text is empty and scancode is 0.
            // Ctrl+Delete is not equal to Keys.Delete and goes on as a navigation key.
            if (key == Keys.Back || key == Keys.Delete)
            {
                scancode = 0u;
                return string.Empty;
            }
            if (isNakedModifier(keyCode))
            {
                // A lone modifier is shown only in override mode, and only when Shift is on by
                // itself; it then yields the Shift name and scan code 42.
                if (!bForAccelerator && isShiftAlone(key))
                {
                    scancode = 42u;
                    return kShift;
                }
                return string.Empty;
            }
            if (requiresControlKey(keyCode) && (key & Keys.Control) == Keys.None)
            {
                return string.Empty;
            }
            // Override mode: a function key must carry no modifiers, and any other key must be a
            // bare number pad digit or have Shift alone. The number pad test uses the whole value,
            // so Shift+NumPad1 passes only through the Shift clause.
            if (!bForAccelerator)
            {
                if (isFunctionKey(keyCode))
                {
                    if (key != keyCode)
                    {
                        return string.Empty;
                    }
                }
                else if (!isNumPadKey(key) && !isShiftAlone(key))
                {
                    return string.Empty;
                }
            }
            string keyText = convertNakedKey(keyCode, ref scancode);
            // An empty base name gets no prefixes, so the caller sees empty text. Otherwise the
            // prefixes go in the order Ctrl, Shift, Alt: Ctrl+Shift+A with Caps Lock off becomes
            // the localized Ctrl name, "+", the Shift name, "+", then the name of A.
            if (keyText.Length > 0)
            {
                keyText = (isCtrlPressed(key) ? kCtrl + "+" : "")
                    + (isShiftPressed(key) ? kShift + "+" : "")
                    + (isAltPressed(key) ? kAlt + "+" : "")
                    + keyText;
            }
            return keyText;
        }

        /// <summary>
        /// Keeps the first code stored under a name; a later key with the same name text is
        /// ignored.
        /// </summary>
        private static void AddCodeToTable(uint code)
        {
            uint scancode = MapVirtualKey(code, 0u);
            if (isKeyPad((Keys)(int)code))
            {
                scancode |= 0x100u;
            }
            string keyName = OverrideKey.GetKeyNameString(scancode);
            if (!KeysTable.ContainsKey(keyName))
            {
                KeysTable.Add(keyName, code);
            }
        }

        /// <summary>
        /// Covers Escape, the punctuation keys, navigation keys, number pad digits and F1–F12.
        /// Letters and top-row digits are not stored, because ConvertOneKeyCode handles them
        /// directly. The method stores the table in KeysTable and also returns it.
        /// </summary>
        private static Hashtable InitKeyStringTable()
        {
            KeysTable = new Hashtable();
            Keys[] tableKeys =
            {
                Keys.Escape,
                Keys.OemBackslash, Keys.OemCloseBrackets, Keys.OemOpenBrackets, Keys.Oemcomma,
                Keys.OemMinus, Keys.OemPeriod, Keys.Oemplus, Keys.OemQuestion,
                Keys.OemQuotes, Keys.OemSemicolon, Keys.Oemtilde,
                Keys.PageUp, Keys.PageDown, Keys.End, Keys.Home,
                Keys.Left, Keys.Up, Keys.Right, Keys.Down,
                Keys.Insert, Keys.Delete,
                Keys.NumPad0, Keys.NumPad1, Keys.NumPad2, Keys.NumPad3, Keys.NumPad4,
                Keys.NumPad5, Keys.NumPad6, Keys.NumPad7, Keys.NumPad8, Keys.NumPad9,
                Keys.F1, Keys.F2, Keys.F3, Keys.F4, Keys.F5, Keys.F6,
                Keys.F7, Keys.F8, Keys.F9, Keys.F10, Keys.F11, Keys.F12,
            };
            foreach (Keys tableKey in tableKeys)
            {
                AddCodeToTable((uint)tableKey);
            }
            return KeysTable;
        }

        /// <summary>
        /// Returns 0 for null, empty or unknown text.
        /// </summary>
        internal static uint ConvertOneKeyCode(string key)
        {
            if (key == null || key.Length == 0)
            {
                return 0u;
            }
            // The input is upper-cased before lookup, so a table entry matches only if its name
            // text is upper case as well.
            string upperKey = key.ToUpper();
            if (KeysTable == null)
            {
                InitKeyStringTable();
            }
            if (KeysTable.ContainsKey(upperKey))
            {
                return (uint)KeysTable[upperKey];
            }
            if (key.Length != 1)
            {
                return 0u;
            }
            // A single letter or digit that is not in the table maps to its character code, which
            // equals its Keys value. For example, "a" becomes 'A' = 65 = Keys.A, and "7" becomes
            // 55 = Keys.D7.
            char character = upperKey[0];
            if ((character >= '0' && character <= '9') || (character >= 'A' && character <= 'Z'))
            {
                return character;
            }
            return 0u;
        }

        /// <summary>
        /// Plain Back and Delete skip the checks so convertKey can return empty text with scan code
        /// 0, which clears the key. Any other combination must be off the reserved list and pass
        /// the rule for its mode, and convertKey may still return an empty string.
        /// </summary>
        public static string GetValidKeyText(KeyEventArgs e, bool bForAccelerator, ref uint scancode)
        {
            Keys keys = e.KeyData;
            if ((!isInvalidKey(keys) && isValidKey(e, bForAccelerator)) || keys == Keys.Back || keys == Keys.Delete)
            {
                return convertKey(keys, bForAccelerator, ref scancode);
            }
            return "";
        }

        /// <summary>
        /// The exact localized Shift name gives the Shift flag combined with the ShiftKey code, the
        /// value convertKey displays as that name. Any other text goes to
        /// AcceleratorKeyCombo.ParseKeyCode, which fills the two codes that are combined with OR;
        /// the result is 0 when parsing fails.
        /// </summary>
        public static uint ParseOverrideKeyString(string keys)
        {
            uint firstCode = 0u;
            uint secondCode = 0u;
            if (keys == kShift)
            {
                return (uint)(Keys.Shift | Keys.ShiftKey);
            }
            if (AcceleratorKeyCombo.ParseKeyCode(keys, ref firstCode, ref secondCode))
            {
                return secondCode | firstCode;
            }
            return 0u;
        }

        public KeyClassifier()
        {
        }
    }

    /// <summary>
    /// Hands the menu package interface to the host when the extension loads and
    /// withdraws it when the extension unloads.
    /// </summary>
    internal sealed class MenuPackageIOApplication : Autodesk.AutoCAD.Runtime.IExtensionApplication
    {
        [DllImport("kernel32.dll", EntryPoint = "GetModuleHandle")]
        private static extern nint GetModuleHandle(string dllname);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress")]
        private static extern nint GetProcAddress(nint hModule, string procname);

        void Autodesk.AutoCAD.Runtime.IExtensionApplication.Initialize()
        {
            SetMenuPackageDelegate setMenuPackage = GetDelegate();
            if (setMenuPackage == null)
            {
                return;
            }
            Autodesk.AutoCAD.Customization.Interop.MenuPackageInterop menuPackage = new Autodesk.AutoCAD.Customization.Interop.MenuPackageInterop();
            // Hands over a COM pointer for the IAcMenuPackage interface of a new
            // MenuPackageInterop object.
            setMenuPackage(Marshal.GetComInterfaceForObject(menuPackage, typeof(Autodesk.AutoCAD.Customization.Interop.IAcMenuPackage)));
        }

        void Autodesk.AutoCAD.Runtime.IExtensionApplication.Terminate()
        {
            SetMenuPackageDelegate setMenuPackage = GetDelegate();
            if (setMenuPackage == null)
            {
                return;
            }
            // Passing zero withdraws the interface given in Initialize.
            setMenuPackage(IntPtr.Zero);
        }

        /// <summary>
        /// Each of the three failures throws an exception with its own message.
        /// </summary>
        private SetMenuPackageDelegate GetDelegate()
        {
            // A null module name returns the handle of the executable that started the process, so
            // the export is looked up in the host executable.
            nint module = GetModuleHandle(null);
            if (module == IntPtr.Zero)
            {
                throw new Exception("MenuPackageIOApplication.GetDelegate(), unable to obtain module handle");
            }
            nint procAddress = GetProcAddress(module, "acadiSetMenuPackageInterface");
            if (procAddress == IntPtr.Zero)
            {
                throw new Exception("MenuPackageIOApplication.GetDelegate(), unable to obtain proc address");
            }
            SetMenuPackageDelegate setMenuPackage = (SetMenuPackageDelegate)Marshal.GetDelegateForFunctionPointer(procAddress, typeof(SetMenuPackageDelegate));
            if (setMenuPackage == null)
            {
                throw new Exception("MenuPackageIOApplication.GetDelegate(), unable to get delegate");
            }
            return setMenuPackage;
        }

        public MenuPackageIOApplication()
        {
        }

        /// <summary>
        /// Declared StdCall so the delegate's calling convention matches the exported function it
        /// wraps.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void SetMenuPackageDelegate(nint p);
    }
}
