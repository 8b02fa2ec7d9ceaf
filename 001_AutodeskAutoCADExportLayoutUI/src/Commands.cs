/*
 * Implements the EXPORTLAYOUT command. It finds the current layout's id under a document lock and
 * runs the CommandReadiness checks. It then prompts for a target file in a retry loop. It exports
 * the layout through Engine into a separate Database, saves that database, and reports the result.
 * It can then open the saved file once the loop and the lock are finished. A LISP function of the
 * same name returns a caption string.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Acad = Autodesk.AutoCAD.ApplicationServices.Application;
using AcadDocument = Autodesk.AutoCAD.ApplicationServices.Document;

using Autodesk.AutoCAD.ExportLayout;
using Autodesk.AutoCAD.ExportLayout.Wrappers;
using Autodesk.Windows;



namespace Autodesk.AutoCAD.ExportLayoutUI
{
    public class Commands
    {
        /// <summary>
        /// Command corresponding to the EXPORTLAYOUT command
        /// </summary>
        [Autodesk.AutoCAD.Runtime.CommandMethod("AcExportLayoutUI", "EXPORTLAYOUT", "EXPORTLAYOUT",
        Autodesk.AutoCAD.Runtime.CommandFlags.Session | Autodesk.AutoCAD.Runtime.CommandFlags.NoTileMode)]
        public void ExportLayout()
        {
            AcadDocument actDoc = Acad.DocumentManager.MdiActiveDocument;
            string exportFilename = null;
            bool showOpenFileDlg = false;
            bool bUseCli = actDoc.Editor.UseCommandLineInterface;

            LayoutManager layoutMgr = LayoutManager.Current;
            string curLayoutName = layoutMgr.CurrentLayout;
            ObjectId curLayoutId;

            // The lock covers only the layout id lookup and is released before any dialog is
            // shown.
            using (actDoc.LockDocument())
                curLayoutId = layoutMgr.GetLayoutId(curLayoutName);

            // The database that owns the current layout is the one the readiness checks and the
            // export work on.
            Database exportDb = curLayoutId.Database;

            CommandState cmdState = CommandReadiness.CurrentCommandState(exportDb);
            bool bCancel = CommandReadiness.CancelAndWriteErrorMessage(cmdState, bUseCli);
            if (bCancel)
                return;

            bool retry;
            // The loop repeats when the file prompt returns Error (file locked, invalid name or
            // not writable) or when Escape is pressed. exportFilename is passed by reference, so
            // it keeps the last chosen name across passes.
            do
            {
                retry = false;
                try
                {
                    Editor ed = Acad.DocumentManager.MdiActiveDocument.Editor;

                    PromptStatus promptStatus = FileUtilities.PromptForFilename(actDoc.Name, curLayoutName, ref exportFilename);
                    // Cancel, or an empty or non-OK save dialog result, ends the command without
                    // exporting.
                    if (promptStatus == PromptStatus.Cancel)
                        return;
                    else if (promptStatus == PromptStatus.Error)
                    {
                        retry = true;
                        // In a do-while loop, continue jumps to the condition, and since retry is
                        // true the prompt runs again.
                        continue;
                    }

                    // Waits for any partial open to finish before the document is locked and
                    // exported.
                    WaitForPartialOpenToComplete();

                    // scope for document lock
                    {
                        // The lock is held for the export, the save and the result dialog, and is
                        // released in the finally block even when the export throws.
                        Autodesk.AutoCAD.ApplicationServices.DocumentLock docLock = actDoc.LockDocument();
                        try
                        {
                            Autodesk.AutoCAD.ExportLayout.Engine exportEngine = new Autodesk.AutoCAD.ExportLayout.Engine();
                            exportEngine.ProgressBarDescription = LocalResources.ProgressBarDescription;

                            // The engine returns null when the export fails. EngineStatus then
                            // gives the reason.
                            Database layoutAsDatabase = exportEngine.ExportLayout(curLayoutId);
                            try
                            {
                                if (layoutAsDatabase != null)
                                {
                                    layoutAsDatabase.Extmin = new Point3d(0, 0, 0);
                                    layoutAsDatabase.Extmax = new Point3d(10, 8, 0);
                                    // Saves in the current DWG format under the chosen name,
                                    // replacing the target file. FileUtilities has already checked
                                    // that this file can be written.
                                    layoutAsDatabase.SaveAs(exportFilename, Autodesk.AutoCAD.DatabaseServices.DwgVersion.Current);
                                    if (!bUseCli)
                                    {
                                        Dictionary<string, string> replacements = new Dictionary<string, string>();
                                        replacements.Add("FullPathAndFileName", exportFilename);
                                        // An SDI value of 0 means multiple documents can be open.
                                        // Only then does the dialog offer to open the new file. In
                                        // single-document mode showOpenFileDlg stays false.
                                        if (Convert.ToInt32(Acad.GetSystemVariable("SDI")) == 0)//MDI
                                        {
                                            TaskDialog taskDlg = TaskDialog.CreateFromFile(Autodesk.AutoCAD.Internal.AcadTaskDialogs.Source(), Autodesk.AutoCAD.Internal.AcadTaskDialogs.ExportLayoutFileCreated, replacements);
                                            int retVal = taskDlg.Show(Acad.MainWindow.Handle);
                                            showOpenFileDlg = (retVal == (int)FileCreatedChoice.OpenFile);
                                        }
                                        else
                                        {
                                            TaskDialog taskDlg = TaskDialog.CreateFromFile(Autodesk.AutoCAD.Internal.AcadTaskDialogs.Source(), Autodesk.AutoCAD.Internal.AcadTaskDialogs.ExportLayoutFileCreatedSDI, replacements);
                                            taskDlg.Show(Acad.MainWindow.Handle);
                                        }
                                    }
                                }
                                else
                                {
                                    // Only two failure statuses produce a message. A null result
                                    // with any other status ends silently.
                                    if (exportEngine.EngineStatus == EngineStatus.FoundProxies)
                                        ed.WriteMessage(LocalResources.ExportLayoutAborted_ProxiesInXref);
                                    else if (exportEngine.EngineStatus == EngineStatus.XrefBindVetoed)
                                        ed.WriteMessage(LocalResources.ExportLayoutAborted_XrefBindVetoed);
                                }
                            }
                            finally
                            {
                                // The exported database is in memory only, and it is disposed
                                // whether or not the save succeeded.
                                if (layoutAsDatabase != null)
                                    layoutAsDatabase.Dispose();
                            }
                        }
                        finally
                        {
                            if (docLock != null)
                                docLock.Dispose();
                        }
                    }
                }
                catch (Autodesk.AutoCAD.Runtime.Exception ex)
                {
                    // Escape restarts the loop from the file prompt. Any other runtime error is
                    // rethrown to the caller.
                    if (ex.ErrorStatus != ErrorStatus.EscapePressed)
                        throw ex;
                    retry = true;
                }
            } while (retry);
            // The file opens after the loop, once the document lock is released, and only when the
            // user chose to open it and a non-empty name exists.
            if (showOpenFileDlg && exportFilename != null && exportFilename.Length > 0)
                Acad.DocumentManager.Open(exportFilename, false);
            return;
        }

        [LispFunction("EXPORTLAYOUT", "EXPORTLAYOUT")]
        public string ExportLayoutFunc(ResultBuffer args)
        {
            // Returns the caption string whatever arguments are passed.
            return LocalResources.ExportLayoutSaveFileDialogCaption;
        }


        /// <summary>
        /// The enumerations of user responses corresponding to the file type
        /// </summary>
        public enum FileCreatedChoice
        {
            /// <summary>
            /// These ids are compared with the task dialog return values, both here and in
            /// CommandReadiness.
            /// </summary>
            OpenFile = 1001,
            DoNotOpenFile = 1002
        }

        /// <summary>
        /// waits for AcRxMgdInternal to complete the opening as Partial, if the open as partial type is supported
        /// </summary>
        private void WaitForPartialOpenToComplete()
        {
            // Shows the given status bar text while the internal service waits.
            AcInternalSvc.WaitForPartialOpenToComplete(LocalResources.StatusBarMsg_WaitForOpenPartial);
        }

        
    } //end of class Commands
}//end of namespace
