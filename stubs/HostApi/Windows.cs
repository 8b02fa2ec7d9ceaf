// Stands in for the CAD host's task dialog: a dialog defined in a file, shown here on the command
// line with its buttons, its answer read from the host's input.
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.AutoCAD.ApplicationServices;

namespace Autodesk.Windows
{
    /// <summary>
    /// A task dialog. Its file holds a line per dialog: "id|text|button id=label|...", with an
    /// optional "verify=text" for a check box; {name} in the text takes a replacement's value.
    /// </summary>
    public sealed class TaskDialog
    {
        // Closing a dialog without picking a button gives the Cancel id.
        private const int IdCancel = 2;

        private string _text;
        private readonly List<KeyValuePair<int, string>> _buttons = new List<KeyValuePair<int, string>>();
        private string _verificationText;

        private TaskDialog()
        {
        }

        public static TaskDialog CreateFromFile(string source, string id, Dictionary<string, string> replacements)
        {
            foreach (string line in File.ReadAllLines(source))
            {
                string[] fields = line.Split('|');
                if (fields[0] != id)
                    continue;

                TaskDialog taskDlg = new TaskDialog();
                taskDlg._text = fields[1];
                if (replacements != null)
                {
                    foreach (KeyValuePair<string, string> replacement in replacements)
                        taskDlg._text = taskDlg._text.Replace("{" + replacement.Key + "}", replacement.Value);
                }
                for (int i = 2; i < fields.Length; i++)
                {
                    int equals = fields[i].IndexOf('=');
                    string key = fields[i].Substring(0, equals);
                    if (key == "verify")
                        taskDlg._verificationText = fields[i].Substring(equals + 1);
                    else
                        taskDlg._buttons.Add(new KeyValuePair<int, string>(Int32.Parse(key), fields[i].Substring(equals + 1)));
                }
                return taskDlg;
            }
            throw new ArgumentException("No task dialog " + id + " in " + source);
        }

        public int Show(IntPtr owner)
        {
            bool verificationChecked;
            int radioButtonResult;
            return Show(owner, out verificationChecked, out radioButtonResult);
        }

        /// <summary>
        /// Writes the text and the buttons, then reads the answer: a button id, followed by x to
        /// tick the check box. Returns the button picked, or Cancel for any other answer. The
        /// dialogs have no radio buttons, so that result is 0.
        /// </summary>
        public int Show(IntPtr owner, out bool verificationChecked, out int radioButtonResult)
        {
            TextWriter output = Application.Output;
            output.Write("\n" + _text);
            foreach (KeyValuePair<int, string> button in _buttons)
                output.Write("\n  " + button.Key + "  " + button.Value);
            if (_verificationText != null)
                output.Write("\n  [ ] " + _verificationText + " (add x to the answer to tick it)");
            output.Write("\nButton: ");

            string answer = Application.Input();
            string[] words = (answer ?? "").Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            verificationChecked = words.Length > 1 && words[1] == "x";
            radioButtonResult = 0;

            int buttonId;
            if (words.Length > 0 && Int32.TryParse(words[0], out buttonId))
            {
                foreach (KeyValuePair<int, string> button in _buttons)
                {
                    if (button.Key == buttonId)
                        return buttonId;
                }
            }
            return IdCancel;
        }
    }
}
