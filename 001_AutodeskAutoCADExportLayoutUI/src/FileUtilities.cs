using System;
using System.IO;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using Debug = Autodesk.AutoCAD.Internal.DebugUtil;

namespace Autodesk.AutoCAD.ExportLayoutUI
{
    /// <summary>
    /// Prompts for the output file and checks it before the export is run.
    /// </summary>
    class FileUtilities
    {
        static internal PromptStatus PromptForFilename(string documentName, string layoutName, ref string exportFilename)
        {
            PromptSaveFileOptions saveFileOptions = new PromptSaveFileOptions(LocalResources.ExportLayoutSaveFileDialogCaption);
            saveFileOptions.DialogCaption = LocalResources.ExportLayoutSaveFileDialogCaption;

            FileInfo curDwgFileInfo = new FileInfo(documentName);
            saveFileOptions.InitialDirectory = curDwgFileInfo.DirectoryName;
            saveFileOptions.Filter = LocalResources.dwgFilter;
            
            saveFileOptions.InitialFileName = GetSuggestedFilename(curDwgFileInfo, layoutName);
            saveFileOptions.ForceOverwriteWarningForScriptsAndLisp = false;
            saveFileOptions.DisplaySaveOptionsMenuItem = true;
            saveFileOptions.DeriveInitialFilenameFromDrawingName = false;
            Document actDoc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = actDoc.Editor;
            PromptFileNameResult exportFileResult = ed.GetFileNameForSave(saveFileOptions);
            // A null or empty name, or any status other than OK, is reported as Cancel, which ends
            // the command.
            if ((exportFileResult.StringResult == null) || (exportFileResult.StringResult.Length == 0) || (exportFileResult.Status != PromptStatus.OK) )
            {
                return PromptStatus.Cancel;
            }
            exportFilename = exportFileResult.StringResult;

            // A file that is open in the host is rejected with Error, so the caller prompts again.
            if (Application.IsFileLocked(exportFilename))
            {
                MessageBox.Show(String.Format(LocalResources.FileInUseErrorMessage, exportFilename), LocalResources.ExportLayoutCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return PromptStatus.Error;
            }

            if (!ValidateOutputFilename(exportFilename))
            {
                MessageBox.Show(String.Format(LocalResources.InvalidFilenameErrorMessage, exportFilename), LocalResources.ExportLayoutCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return PromptStatus.Error;
            }

            //check that out file is writeable
            if (!FileIsWritable(exportFilename))
            {
                MessageBox.Show(String.Format(LocalResources.FileNotWritableErrorMessage, exportFilename), LocalResources.ExportLayoutCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return PromptStatus.Error;
            }

            return PromptStatus.OK;
        }

        /// <summary>
        /// Returns the suggested name for output file. 
        /// The suggested name is the drawing name + "_" + layout name, except if the overall path length is going to exceed MAX_PATH (260).
        /// </summary>
        static internal string GetSuggestedFilename(FileInfo curDwgFileInfo, string layoutName)
        {
            // The name keeps any earlier dots; only the text after the last one is dropped, e.g.
            // "a.b.dwg" becomes "a.b".
            int iFound = curDwgFileInfo.Name.LastIndexOf(".");
            string fileNameWithoutExt = (iFound == -1) ? curDwgFileInfo.Name : curDwgFileInfo.Name.Substring(0, iFound);

            Debug.Assert(curDwgFileInfo.DirectoryName.Length > 0);
            int length = curDwgFileInfo.DirectoryName.Length;
            // One is added for the separator when the directory does not already end in a
            // backslash.
            if (curDwgFileInfo.DirectoryName.LastIndexOf('\\') != curDwgFileInfo.DirectoryName.Length - 1)
                length++;
            // The length uses the full name, extension included, so it stands in for the length of
            // the new file's name plus its own extension.
            length += curDwgFileInfo.Name.Length + 1 + layoutName.Length; // +1 for the '_'

            // Max path is 260, we subtract 2 characters to include the string terminator '\0'
            const int MAX_FILENAME = 258;
            // Only the layout name is cut. For example, with a length of 270 the overrun is 12, so
            // 12 characters come off the end.
            int lengthOverrun = length - MAX_FILENAME;
            if (lengthOverrun > 0)
            {
                // At least one character of the layout name is always kept, even if the path then
                // stays too long.
                if (lengthOverrun >= layoutName.Length)
                    lengthOverrun = layoutName.Length - 1;

                layoutName = layoutName.Substring(0, layoutName.Length - lengthOverrun);
            }
            return fileNameWithoutExt + '_' + layoutName;
        }

        /// <summary>
        /// No exported 'try' version, sigh, so monkey around it
        /// </summary>
        static internal bool FileIsWritable(string filename)
        {
            try
            {
                // The stream is opened for write and closed again right away; only the exceptions
                // matter.
                FileStream fs = new FileStream(filename, FileMode.OpenOrCreate, FileAccess.Write, FileShare.Read);
                fs.Close();
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true if the argument is a valid output file name.
        /// to be valid, the name must:
        /// have a file name (without the extention)
        /// have a valid folder
        /// not have any invalid characters
        /// will not check if the user has write-access to the specified file, nor will check that the file is locked
        /// </summary>
        static internal bool ValidateOutputFilename(string sUserInput)
        {
            try
            {
                // This rejects names with no base name, such as ".dwg".
                if (Path.GetFileNameWithoutExtension(sUserInput).Length == 0)
                    return false;
            }
            catch (ArgumentException)
            {
                return false;
            }

            //check whether the path is valid
            try
            {
                if (sUserInput.IndexOfAny(Path.GetInvalidPathChars()) != -1)
                    return false;
            }
            catch (ArgumentException)
            {
                return false;
            }

            //check whether the filename is valid
            try
            {
                if (Path.GetFileName(sUserInput).IndexOfAny(Path.GetInvalidFileNameChars()) != -1)
                    return false;
            }
            catch (ArgumentException)
            {
                return false;
            }
            return true;
        }
    }
}
