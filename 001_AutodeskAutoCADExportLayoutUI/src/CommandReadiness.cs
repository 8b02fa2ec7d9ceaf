/*
 * Decides whether the EXPORTLAYOUT command may run on a drawing database, and tells the user why
 * not when it may not. CurrentCommandState runs a fixed sequence of checks on system variables,
 * the active document and the classes registered in the database, and returns the first state that
 * applies. CancelAndWriteErrorMessage then turns that state into an editor message, a message box
 * or a task dialog, and also returns a cancel flag. Commands.ExportLayout calls the two in that
 * order and stops when the flag is true.
 */
using System;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.GraphicsInterface;


using Autodesk.AutoCAD.ExportLayout;
using Autodesk.AutoCAD.ExportLayout.Wrappers;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Windows;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using Debug = Autodesk.AutoCAD.Internal.DebugUtil;

namespace Autodesk.AutoCAD.ExportLayoutUI
{
    /// <summary>
    /// Readiness states that CurrentCommandState can return; CancelAndWriteErrorMessage maps each
    /// one to a user message.
    /// </summary>
    enum CommandState
    {
        OK,
        LayoutIsActive,
        DrawingNotActiveDocument,
        InBlockEditor,
        InRefEditMode,
        IsVPMaximized,
        DrawingPartialOpened,
        DrawingHasBeenModified,
        ADTObjectsFound,
        Expired
    }

    sealed class CommandReadiness
    {
        /// <summary>
        /// Check the current state of the argument database against the list of defined command states
        /// </summary>
        static internal CommandState CurrentCommandState(Database exportDb)
        {
            // The checks run in a fixed order and the first match wins. For example, a drawing
            // that is in the block editor and also has a maximized viewport reports InBlockEditor.
            if (IsExpired())
                return CommandState.Expired;

            if (IsInRefeditMode()) 
                return CommandState.InRefEditMode;

            if (IsInBlockEditor(exportDb)) 
                return CommandState.InBlockEditor;

            // IsLayoutActive is false when TileMode is set, so this branch is taken in model
            // space. That state is reported with the model space error message.
            if (!IsLayoutActive(exportDb))
                return CommandState.LayoutIsActive;

            if (!IsDrawingActive(exportDb))
                return CommandState.DrawingNotActiveDocument;

            if (IsVpMaximized(exportDb)) 
                return CommandState.IsVPMaximized;

            if (IsADTObjectFound(exportDb)) 
                return CommandState.ADTObjectsFound;

            return CommandState.OK;
            
        }

        /// <summary>
        /// Returns true if the command should be cancelled.
        /// Outputs the appropriate user message in the command line.
        /// </summary>
        static internal bool CancelAndWriteErrorMessage(CommandState cmdState, bool bUseCli)
        {
            // Messages go to the active document's editor, not to a document that owns exportDb.
            Document actDoc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = actDoc.Editor;
            // Starts as true, so every state that does not clear it cancels the command.
            bool    bCancel = true;
            int retVal; 
            bool isChecked ;
            TaskDialog taskDlg;

            switch(cmdState)
            {
                case CommandState.LayoutIsActive:
                    ed.WriteMessage(LocalResources.ModelSpaceError);
                    break;

                case CommandState.DrawingNotActiveDocument:
                    ed.WriteMessage(LocalResources.DrawingInActive);
                    break;

                case CommandState.InBlockEditor:
                    ed.WriteMessage(LocalResources.InBlockEditor);
                    break;
                case CommandState.IsVPMaximized:
                    ed.WriteMessage(LocalResources.InVPMaximizedState);
                    break;

                case CommandState.InRefEditMode:
                    ed.WriteMessage(LocalResources.InRefEditMode);
                    break;

                case CommandState.Expired:
                    MessageBox.Show(LocalResources.TimeBombMessage, LocalResources.TimeBombTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
                    
                case CommandState.ADTObjectsFound:
                    // With the dialog interface, the command is cancelled only when the dialog
                    // returns the FileCreatedChoice.OpenFile id (1001) and isChecked comes back
                    // false. Any other outcome lets the export go ahead. With the command line
                    // interface, the export always continues.
                    if (!bUseCli)
                    {
                        taskDlg = TaskDialog.CreateFromFile(Autodesk.AutoCAD.Internal.AcadTaskDialogs.Source(), Autodesk.AutoCAD.Internal.AcadTaskDialogs.ExportLayoutUnsupportedObjectsFound, null);
                        retVal = taskDlg.Show(Application.MainWindow.Handle, out isChecked, out retVal);
                        bCancel = ((retVal == ((int)Commands.FileCreatedChoice.OpenFile)) && (!isChecked));
                    }
                    else
                    {
                        bCancel = false;
                    }
                    break;

                case CommandState.OK:
                    bCancel = false;
                    break;

                case CommandState.DrawingPartialOpened:
                    ed.WriteMessage(LocalResources.DrawingPartialOpened);
                    break;

                case CommandState.DrawingHasBeenModified:
                    ed.WriteMessage(LocalResources.NotSavedLatest);
                    break;

                default:
                    // Reaching here means a state with no case; the command stays cancelled.
                    Debug.Assert(false, "Unexpected commands state: " + cmdState.ToString());
                    break;
            }

            return bCancel;
        }

        static private bool IsExpired()
        {
            return false;
        }

        static private bool IsLayoutActive(Database exportDb)
        {
            return ! exportDb.TileMode;
        }

        /// <summary>
        /// Compares the database reference itself, so a database that the active document does not
        /// own fails this check.
        /// </summary>
        static private bool IsDrawingActive(Database exportDb)
        {
            Document actDoc = Application.DocumentManager.MdiActiveDocument;
            return actDoc.Database == exportDb;
        }

        static private bool IsInBlockEditor(Database exportDb)
        {
            // Only the value 1 counts as being in the block editor.
            return Convert.ToInt32(Application.GetSystemVariable("BLOCKEDITOR")) == 1;
        }

        static private bool IsInRefeditMode()
        {
            // The check passes only when REFEDITNAME holds non-blank text. A missing value, or one
            // made only of whitespace, means no reference edit is in progress.
            string editorName = Application.GetSystemVariable("REFEDITNAME") as string;
            return editorName != null && editorName.Trim().Length != 0;
        }

        static private bool IsVpMaximized(Database exportDb)
        {
            // Only the value 1 counts as a maximized viewport.
            return Convert.ToInt32(Application.GetSystemVariable("VPMAXIMIZEDSTATE")) == 1;
        }

        static private bool IsDrawingPartialOpened(Database exportDb)
        {
            return exportDb.IsPartiallyOpened;
        }

        static private bool IsSavedLately()
        {
            return Convert.ToInt32(Application.GetSystemVariable("DBMOD")) == 0;
        }

        static private bool IsADTObjectFound(Database exportDb)
        {
            // The iterator is released at the end with DeleteIterator. A null iterator is treated
            // as meaning no such objects were found.
            ClassIterator ci = ClassIterator.NewIterator();
            if (ci == null)
                return false;

            bool bFound = false;

            // First pass goes over every class. It stops at the first class whose name contains
            // "AecDb" and that has at least one instance in exportDb.
            ci.Start(exportDb, ClassIterator.Flags.All);
            while ( ! ci.Done)
            {
                if (ci.Name.Contains("AecDb") && ci.NumInstances > 0)
                {
                    bFound = true;
                    break;
                }
                else
                    ci.Next();
            }

            if (!bFound)
            {
                //search in custom types
                try
                {
                    // Second pass covers only custom classes. A NullObjectPointer error here is
                    // treated as no match, and any other runtime error is rethrown.
                    ci.Start(exportDb, ClassIterator.Flags.CustomOnly);
                    while (!ci.Done)
                    {
                        if (ci.Name.Contains("AecDb") && ci.NumInstances > 0)
                        {
                            bFound = true;
                            break;
                        }
                        else
                            ci.Next();
                    }
                }
                catch (Autodesk.AutoCAD.Runtime.Exception ex)
                {
                    if (ex.ErrorStatus != ErrorStatus.NullObjectPointer)
                        throw ex;
                }
            }

            ClassIterator.DeleteIterator(ci);

            return bFound;
        }
    }
}
