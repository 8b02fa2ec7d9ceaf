// Stands in for the CAD host's editor input: the command line, its messages and the file-name
// prompt with its options, result and status.
using System;
using System.IO;
using Autodesk.AutoCAD.ApplicationServices;

namespace Autodesk.AutoCAD.EditorInput
{
    public enum PromptStatus
    {
        None,
        OK,
        Cancel,
        Error
    }

    /// <summary>
    /// The command line of a document. Its prompts write to the host's output and read their
    /// answer from the host's input.
    /// </summary>
    public sealed class Editor
    {
        internal Editor()
        {
        }

        /// <summary>
        /// True when FILEDIA is 0: prompts stay at the command line instead of opening dialogs.
        /// </summary>
        public bool UseCommandLineInterface
        {
            get { return Convert.ToInt32(Application.GetSystemVariable("FILEDIA")) == 0; }
        }

        public void WriteMessage(string message)
        {
            Application.Output.Write(message);
        }

        /// <summary>
        /// Asks for a file name, suggesting the initial file in the initial directory. A name
        /// without a folder is taken in the initial directory, as a dialog opened there gives it;
        /// an empty answer gives None and the end of the input Cancel.
        /// </summary>
        public PromptFileNameResult GetFileNameForSave(PromptSaveFileOptions options)
        {
            string folder = options.InitialDirectory ?? "";
            string caption = UseCommandLineInterface ? options.Message : options.DialogCaption;
            Application.Output.Write("\n" + caption + " <" + Path.Combine(folder, options.InitialFileName ?? "") + ">: ");

            string answer = Application.Input();
            if (answer == null)
                return new PromptFileNameResult(PromptStatus.Cancel, null);
            answer = answer.Trim();
            if (answer.Length == 0)
                return new PromptFileNameResult(PromptStatus.None, answer);
            return new PromptFileNameResult(PromptStatus.OK, Path.Combine(folder, answer));
        }
    }

    public sealed class PromptSaveFileOptions
    {
        public PromptSaveFileOptions(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
        public string DialogCaption { get; set; }
        public string InitialDirectory { get; set; }
        public string InitialFileName { get; set; }
        public string Filter { get; set; }
        public bool ForceOverwriteWarningForScriptsAndLisp { get; set; }
        public bool DisplaySaveOptionsMenuItem { get; set; }
        public bool DeriveInitialFilenameFromDrawingName { get; set; }
    }

    public sealed class PromptFileNameResult
    {
        internal PromptFileNameResult(PromptStatus status, string stringResult)
        {
            Status = status;
            StringResult = stringResult;
        }

        public PromptStatus Status { get; private set; }
        public string StringResult { get; private set; }
    }
}
