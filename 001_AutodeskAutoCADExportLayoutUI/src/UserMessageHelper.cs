/*
 * Collects messages meant for the user into two lists and writes one of them to ExportLayout.log
 * in the TEMP folder. Instance hands out one shared object, created on first use. UserMessage
 * records each message and shows a message box right away only for aborted or halted operations.
 * The other methods replay stored messages or write them to the log. OpenLogFile opens the log
 * lazily in append mode. LogAllMessages closes it again, which GetLogFileContent expects to have
 * happened before it reads the file back.
 */
using System;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using System.Collections.Generic;
using System.IO;
using System.Resources; 
using Debug = Autodesk.AutoCAD.Internal.DebugUtil;

namespace Autodesk.AutoCAD.ExportLayoutUI
{
    /// <summary>
    /// Severity chooses the message box icon. Only the first two values show a box right away.
    /// </summary>
    enum MsgSeverity
    {
        OperationAborted,
        OperationHalted, 
        ObjectsSkipped,
        UnexpectedDataFound
    };

    class UserMessageHelper
    {
        private static UserMessageHelper _helperInstance;
        /// <summary>
        /// Null whenever the log is closed; OpenLogFile checks this before opening.
        /// </summary>
        private StreamWriter _logFile;
        private List<string> _normalMsgList;
        /// <summary>
        /// Receives the same text as _normalMsgList, plus optional detail text.
        /// </summary>
        private List<string> _logFileList;

        protected UserMessageHelper()
        {
            _helperInstance = null;
            _logFile = null;
            _normalMsgList = new List<string>();
            _logFileList = new List<string>();
        }

        /// <summary>
        /// Closes the writer if it is still open when the object is collected.
        /// </summary>
        ~UserMessageHelper()
        {
            if (_logFile != null)
                _logFile.Close();
        }

        static public UserMessageHelper Instance()
        {
            if (_helperInstance == null)
                 _helperInstance = new UserMessageHelper();

            return _helperInstance;
        }

        /// <summary>
        /// Maps OperationAborted and OperationHalted to the Error icon, and the other two to
        /// Exclamation. The text is stored in both lists. DialogResult.None is returned whenever no
        /// box is shown.
        /// </summary>
        public DialogResult UserMessage(string strText, string strCaption, MessageBoxButtons buttons, MsgSeverity msgSeverity)
        {
            MessageBoxIcon icon = MessageBoxIcon.Information;
            DialogResult res = DialogResult.None;

            switch (msgSeverity)
            {
                case MsgSeverity.OperationAborted:
                    icon = MessageBoxIcon.Error;
                    break;

                case MsgSeverity.OperationHalted:
                    icon = MessageBoxIcon.Error;
                    break;

                case MsgSeverity.ObjectsSkipped:
                    icon = MessageBoxIcon.Exclamation;
                    break;

                case MsgSeverity.UnexpectedDataFound:
                    icon = MessageBoxIcon.Exclamation;
                    break;
            };

            _normalMsgList.Add(strText);
            _logFileList.Add(strText);

            if (msgSeverity == MsgSeverity.OperationAborted || msgSeverity == MsgSeverity.OperationHalted)
                res = MessageBox.Show(strText, strCaption, buttons, icon);

            return res;
        }

        public DialogResult UserMessage(string strDetailText, string strText, string strCaption, MessageBoxButtons buttons, MsgSeverity msgSeverity)
        {
            // An empty detail is skipped; otherwise it is logged before the short text that
            // follows.
            if (strDetailText.Length != 0)
                _logFileList.Add(strDetailText);

            return UserMessage(strText, strCaption, buttons, msgSeverity);
        }

        public void UserMessage(int index)
        {
            // An index past the end of the list is ignored without any message.
            if (index >= _normalMsgList.Count)
                return;

            MessageBox.Show(_normalMsgList[index]);
        }

        public void AllUserMessages()
        {
            string fullText = null;
            // Joins entries with " \n " and leaves no separator after the last one, so the list
            // ["a", "b"] gives "a \n b". With an empty list, fullText stays null.
            for (int i = 0; i < _normalMsgList.Count - 1; i++)
            {
                fullText += _normalMsgList[i];
                fullText += " \n ";
            }

            if (_normalMsgList.Count >= 1)
                fullText += _normalMsgList[_normalMsgList.Count - 1];

            MessageBox.Show(fullText);
        }

        public void LogMessage(int index)
        {
            if (index >= _logFileList.Count)
                return;

            // Leaves the file open and the entry still in the list, so a later LogAllMessages
            // writes it again.
            OpenLogFile();
            _logFile.WriteLine(_logFileList[index]);
        }

        public void LogAllMessages()
        {
            OpenLogFile();
            for (int i = 0; i < _logFileList.Count; i++)
                _logFile.WriteLine(_logFileList[i]);

            // Clearing the list and closing the file mean the next write reopens the log in append
            // mode, with only newer messages in the list.
            _logFileList.Clear();
            _logFile.Close();
            _logFile = null;
        }

        public string GetLogFileContent()
        {
            string content = null;
            Debug.Assert(_logFile == null, "Log file is still opened!");

            // Closing first flushes any buffered lines before the file is read.
            if (_logFile != null)
            {
                _logFile.Close();
                _logFile = null;
            }

            string logFileName = Environment.GetEnvironmentVariable("TEMP");
            Debug.Assert(logFileName != null);
            // Builds the same path as OpenLogFile, so both work on one file.
            logFileName += "\\ExportLayout.log";

            content = File.ReadAllText(logFileName);

            return content;
        }

        private void OpenLogFile()
        {
            if (_logFile != null)
                return;

            string logFileName = Environment.GetEnvironmentVariable("TEMP");
            Debug.Assert(logFileName != null);
            logFileName += "\\ExportLayout.log";

            // An existing log is appended to rather than replaced, so entries from earlier runs
            // stay in the file.
            if (File.Exists(logFileName))
            {
               _logFile = File.AppendText(logFileName);
            }
            else
            {
                _logFile = File.CreateText(logFileName);
            }
        }
    }
}
