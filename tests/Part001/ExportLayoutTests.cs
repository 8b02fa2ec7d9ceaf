/*
 * Each test gets its own temporary folder holding a text drawing, plan.dwg, which is opened as the
 * active document. Before each test the system variables are set so that no editor is active and
 * FILEDIA is 0. Every prompt takes its answer from the _input queue through Host.Input, and
 * everything written to Host.Output is caught in _output. While the command runs, a timer records
 * and closes any message box it shows. The tests then check the captured text, the files in the
 * folder and which document is active.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.ExportLayoutUI;
using Autodesk.AutoCAD.Runtime;
using Xunit;
using Host = Autodesk.AutoCAD.ApplicationServices.Application;

namespace Tests.Part001
{
    /// <summary>
    /// Runs the plug-in's command and LISP function as the host stand-in does: found by their
    /// attributes, on the drawing opened as the active document, answers taken from a queue.
    /// </summary>
    public class ExportLayoutTests : IDisposable
    {
        private readonly string _dir;
        private readonly string _drawing;
        /// <summary>
        /// Host.Input takes one answer per prompt from this queue and gets null once it is empty.
        /// </summary>
        private readonly Queue<string> _input = new Queue<string>();
        private readonly StringWriter _output = new StringWriter();
        /// <summary>
        /// Holds "caption: text" for each message box the timer closed during a run.
        /// </summary>
        private readonly List<string> _messageBoxes = new List<string>();

        public ExportLayoutTests()
        {
            // A GUID gives each test instance a folder of its own, and Dispose deletes that folder
            // again.
            _dir = Path.Combine(Path.GetTempPath(), "part001-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_dir);
            _drawing = Path.Combine(_dir, "plan.dwg");
            // Each line is layout|object type|data: one line in Model, a text and a circle on
            // Sheet A, and a text on Sheet B, which the export assertions compare against.
            File.WriteAllLines(_drawing, new[] { "Model|AcDbLine|0,0 to 100,50", "Sheet A|AcDbText|Title", "Sheet A|AcDbCircle|radius 5", "Sheet B|AcDbText|Other" });

            // Because this gives null once the queue is empty, a run with no answers queued acts
            // as a cancel at the first prompt.
            Host.Input = () => _input.Count > 0 ? _input.Dequeue() : null;
            Host.Output = _output;
            // Host members are static, so these values outlast a test and are set again here for
            // the next one. FILEDIA 0 keeps the command at the command line.
            foreach (string[] variable in new[] { new[] { "BLOCKEDITOR", "0" }, new[] { "REFEDITNAME", "" }, new[] { "VPMAXIMIZEDSTATE", "0" }, new[] { "SDI", "0" }, new[] { "FILEDIA", "0" } })
                Host.SetSystemVariable(variable[0], variable[1]);
            Host.DocumentManager.Open(_drawing, false);
        }

        public void Dispose()
        {
            // Deleting recursively also removes the exported files and the extra drawings that
            // some tests write.
            Directory.Delete(_dir, true);
        }

        private string Out(string name)
        {
            return Path.Combine(_dir, name);
        }

        /// <summary>
        /// Runs the command with the given answers; a message box that the command shows is noted
        /// ("caption: text") and closed.
        /// </summary>
        private void RunExportLayout(params string[] answers)
        {
            foreach (string answer in answers)
                _input.Enqueue(answer);
            // The command is found by its attribute's global name, as the host finds it. Single
            // throws if no method, or more than one, carries that name.
            MethodInfo command = typeof(Commands).GetMethods().Single(m => m.GetCustomAttribute<CommandMethodAttribute>()?.GlobalName == "EXPORTLAYOUT");

            // This Windows Forms timer ticks on the test's own thread, so it fires only while a
            // modal loop, such as a message box, pumps messages. Closing the box lets the command
            // go on.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                // The open forms are copied into a list first, because Close changes OpenForms
                // during the loop.
                foreach (Form box in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
                {
                    // The box's text is read from a non-public field. A form without that field is
                    // recorded by its caption only.
                    FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    _messageBoxes.Add(box.Text + ": " + (text == null ? "" : text.GetValue(box)));
                    box.Close();
                }
            };
            timer.Start();
            try
            {
                command.Invoke(new Commands(), null);
            }
            finally
            {
                // The timer is disposed in finally, so it stops even when the command throws.
                timer.Dispose();
            }
        }

        private int Prompts()
        {
            // The output is split at the prompt text, and n prompts give n + 1 pieces, so one is
            // taken away.
            return _output.ToString().Split(new[] { "Exported File... <" }, StringSplitOptions.None).Length - 1;
        }

        [Fact]
        public void ExportLayout_WritesCurrentLayoutAsNewDrawing()
        {
            RunExportLayout("out.dwg");

            // The default offered is the drawing's path without its extension, followed by "_" and
            // the current layout name.
            Assert.Contains("Exported File... <" + Path.Combine(_dir, "plan_Sheet A") + ">: ", _output.ToString());
            // The new file starts with the two extents lines. After them come only Sheet A's
            // objects, now in Model; the Model line and the Sheet B text are left out.
            Assert.Equal(new[] { "Extmin|0,0,0", "Extmax|10,8,0", "Model|AcDbText|Title", "Model|AcDbCircle|radius 5" }, File.ReadAllLines(Out("out.dwg")));
            // With FILEDIA 0 the source drawing stays active after the export.
            Assert.Equal(_drawing, Host.DocumentManager.MdiActiveDocument.Name);
        }

        [Theory]
        [InlineData(0, "1001", true)]
        [InlineData(0, "1002", false)]
        [InlineData(1, "1", false)]
        public void ExportLayout_FileCreatedDialogOpensNewFileWhenChosen(int sdi, string choice, bool opened)
        {
            // Here the variables are set as ints, while the constructor sets them as strings.
            Host.SetSystemVariable("FILEDIA", 1);
            Host.SetSystemVariable("SDI", sdi);

            // The second answer goes to the dialog shown after the export. With SDI 0, 1001 opens
            // the new file and 1002 does not; with SDI 1, answer 1 leaves the source drawing
            // active.
            RunExportLayout("out.dwg", choice);

            Assert.Contains("The layout was exported as " + Out("out.dwg") + ".", _output.ToString());
            Assert.True(File.Exists(Out("out.dwg")));
            Assert.Equal(opened ? Out("out.dwg") : _drawing, Host.DocumentManager.MdiActiveDocument.Name);
        }

        [Theory]
        [InlineData("TILEMODE", "1", "The current tab must be a layout.")]
        [InlineData("BLOCKEDITOR", "1", "The drawing is currently in the block editor.")]
        [InlineData("REFEDITNAME", "xref1", "The drawing is in-place edit session.")]
        [InlineData("VPMAXIMIZEDSTATE", "1", "Unable to export. A viewport is maximized")]
        public void ReadinessCheck_StopsWithItsMessage(string variable, string value, string message)
        {
            Host.SetSystemVariable(variable, value);

            RunExportLayout("out.dwg");

            // The check's message is the whole output, so no file prompt is printed before it.
            Assert.Equal(message, _output.ToString());
            // The drawing itself is the only file left in the folder.
            Assert.Single(Directory.GetFiles(_dir));
        }

        [Theory]
        [InlineData(0, null, true)]
        [InlineData(1, "1001", false)]
        [InlineData(1, "1001 x", true)]
        [InlineData(1, "1002", true)]
        public void UnsupportedObjects_ExportGoesOnAtCommandLineElseAsDialogAnswers(int filedia, string answer, bool exported)
        {
            // A wall object is added to Model. The output assertion shows that the command reports
            // it as unsupported when FILEDIA is 1.
            File.AppendAllText(_drawing, "Model|AecDbWall|wall 1\n");
            Host.DocumentManager.Open(_drawing, false);
            Host.SetSystemVariable("FILEDIA", filedia);

            // With FILEDIA 1 the first answer goes to the warning: 1001 stops the export, while
            // "1001 x" and 1002 let it go on. The file name and the answer 1002 for the dialog
            // after the export follow it.
            if (answer == null)
                RunExportLayout("out.dwg");
            else
                RunExportLayout(answer, "out.dwg", "1002");

            Assert.Equal(exported, File.Exists(Out("out.dwg")));
            // With FILEDIA 0 the warning text is not written, yet the export still goes on.
            Assert.Equal(filedia == 1, _output.ToString().Contains("The layout holds objects that the export does not support."));
        }

        [Theory]
        [InlineData("open", "is open in a drawing session.")]
        [InlineData(".dwg", "is an invalid file name or path.")]
        [InlineData("read-only", "is read-only.")]
        public void OutputFileCheck_WarnsAndPromptsAgain(string kind, string warning)
        {
            // The name is the answer to the prompt. "open" becomes another drawing that is open,
            // ".dwg" is a name with no base, and "read-only" is an existing file that is made
            // immutable.
            string name = kind;
            if (kind == "open")
            {
                name = "other.dwg";
                File.WriteAllText(Out(name), "Model|AcDbLine|0,0 to 1,1\n");
                Host.DocumentManager.Open(Out(name), false);
                // Opening plan.dwg again makes it the active document while other.dwg stays open.
                Host.DocumentManager.Open(_drawing, false);
            }
            else if (kind == "read-only")
            {
                // The tests run as root, whom file modes do not stop: the file is made immutable.
                File.WriteAllText(Out(name), "");
                // This uses Linux chattr. An immutable file cannot be deleted either, so the flag
                // is cleared in finally before Dispose deletes the folder.
                Process.Start("chattr", "+i " + Out(name)).WaitForExit();
            }

            try
            {
                // After the warning, the empty second answer ends the command at the repeated
                // prompt.
                RunExportLayout(name, "");
            }
            finally
            {
                if (kind == "read-only")
                    Process.Start("chattr", "-i " + Out(name)).WaitForExit();
            }

            Assert.Single(_messageBoxes);
            // The expected text begins with a backslash and the letter n as two characters,
            // followed by the full path and the warning.
            Assert.StartsWith("Export: \\n" + Path.Combine(_dir, name) + " " + warning, _messageBoxes[0]);
            // Two prompts are expected: the one whose answer was rejected and the one answered
            // empty.
            Assert.Equal(2, Prompts());
            Assert.False(File.Exists(Out("plan_Sheet A")));
        }

        [Theory]
        [InlineData("")]
        [InlineData(null)]
        public void EmptyAnswerOrCancel_EndsCommand(string answer)
        {
            // With null, nothing is queued, so Host.Input gives null at the first prompt.
            if (answer == null)
                RunExportLayout();
            else
                RunExportLayout(answer);

            // The command prompts once and writes nothing, leaving only the drawing in the folder.
            Assert.Equal(1, Prompts());
            Assert.Single(Directory.GetFiles(_dir));
        }

        [Fact]
        public void LispFunction_ReturnsSaveDialogCaption()
        {
            MethodInfo function = typeof(Commands).GetMethods().Single(m => m.GetCustomAttribute<LispFunctionAttribute>()?.GlobalName == "EXPORTLAYOUT");

            // The LISP function is called with one null argument and returns the caption that also
            // opens the command's file prompt.
            Assert.Equal("Exported File...", function.Invoke(new Commands(), new object[] { null }));
        }
    }
}
