/*
 * Stand makes images in fresh temporary folders by running an executable beside the test binaries.
 * It also reaches non-public members by reflection, fakes mouse input by calling a control's
 * protected handlers, and builds and shows Form1. Answers handles the modal windows Form1 opens:
 * an Application.Idle handler finds each newly shown modal form and runs the next queued action on
 * it. With nothing left to run, it cancels the window and records a problem that Dispose turns
 * into a failure. The assembly attribute runs tests one at a time, since Answers keeps its state
 * in static fields shared by all tests.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Layer3BackgroundEditor;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    static class Stand
    {
        public static string Bin
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        public static string Repo
        {
            get
            {
                string dir = Bin;
                // BaseDirectory ends in a separator, and GetDirectoryName only strips a trailing
                // one, so the trim makes each step go up one folder.
                while (!File.Exists(Path.Combine(dir, "Layer3BackgroundEditor.sln")))
                    dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
                return dir;
            }
        }

        public static string Run(string exe, string arguments)
        {
            // The executable is taken from the test binaries' folder, and its output is captured
            // so a nonzero exit can report it in the exception.
            ProcessStartInfo start = new ProcessStartInfo(Path.Combine(Bin, exe), arguments)
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
            };
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new InvalidOperationException(exe + " " + arguments + ": " + output);
                return output;
            }
        }

        //A stand-in ROM in a new folder, with the stand-in Layer 3 Customizer patch beside it unless told otherwise.
        public static string NewRom(string options = "", bool withPatch = true)
        {
            // Each call gets a new folder ("N" gives 32 hex digits without dashes), so no two
            // tests share an image or the files beside it.
            string dir = Path.Combine(Path.GetTempPath(), "l3be-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string rom = Path.Combine(dir, "smw.smc");
            // The path is quoted in case the temp folder holds spaces; options follow it as given,
            // so one string can carry several.
            Run("LunarMagic.exe", "new \"" + rom + "\" " + options);
            if (withPatch)
                foreach (string file in Directory.GetFiles(Path.Combine(Repo, "stubs", "layer3patch")))
                    File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            return rom;
        }

        public static string Dir(string rom)
        {
            return Path.GetDirectoryName(rom);
        }

        public static T Get<T>(object target, string name)
        {
            // Finds a public or non-public instance field by exact name on the runtime type; an
            // unknown name makes GetField return null, so the call throws NullReferenceException.
            return (T)target.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        public static object Call(object target, string name, params object[] arguments)
        {
            // The same lookup for methods lets protected handlers such as OnMouseDown be invoked
            // directly.
            return target.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, arguments);
        }

        //A mouse press and release at a point of a control, as the user's click.
        public static void Click(Control control, int x, int y, MouseButtons button = MouseButtons.Left)
        {
            // Calling the handlers directly skips window messages, so the control need not be
            // shown; Clicks is 1 and the wheel delta 0.
            MouseEventArgs e = new MouseEventArgs(button, 1, x, y, 0);
            Call(control, "OnMouseDown", e);
            Call(control, "OnMouseUp", e);
        }

        public static void Drag(Control control, int x1, int y1, int x2, int y2)
        {
            Call(control, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x1, y1, 0));
            // A single move straight to the end point, with Clicks 0, stands for the whole drag;
            // no points in between are sent.
            Call(control, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, x2, y2, 0));
            Call(control, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, x2, y2, 0));
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants; Single throws if no control, or more than one, has that
            // name.
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static void Menu(Form form, string item)
        {
            // The menu item is looked up as the form's field of that name, not by its text.
            Get<ToolStripMenuItem>(form, item).PerformClick();
        }

        //Form1 as Program builds it, shown; the windows it opens on the way are answered in order.
        public static Form1 Start(string rom, int level, params Action<Form>[] answers)
        {
            // A using statement accepts null. With no answers while an Answers is active, the
            // current one keeps answering and nothing is disposed here. Otherwise the new Answers
            // is disposed on return and throws if answers are left or any window went unanswered.
            using (answers.Length > 0 || !Answers.Active ? new Answers(answers) : null)
            {
                Form1 form = new Form1(rom, Dir(rom), level);
                form.Show();
                Application.DoEvents();
                return form;
            }
        }
    }

    //Answers each modal window (a message box or a dialog) that opens while it lives, in order, as a user would;
    //records the message boxes' texts. A window that nothing answers is canceled and fails the test.
    class Answers : IDisposable
    {
        /// <summary>
        /// The instance answering windows now, or null; each new Answers replaces it and Dispose
        /// clears it.
        /// </summary>
        static Answers current;
        /// <summary>
        /// Forms already answered, so a modal window still open at the next idle gets no second
        /// answer.
        /// </summary>
        static HashSet<Form> seen = new HashSet<Form>();
        /// <summary>
        /// Problems from windows that opened while no Answers was current; the next Answers takes
        /// them over, so its Dispose fails.
        /// </summary>
        static List<string> unanswered = new List<string>();
        Queue<Action<Form>> answers;
        List<string> problems = new List<string>();
        public List<string> Messages = new List<string>();

        static Answers()
        {
            // Runs once, on first use of the type, so OnIdle is subscribed a single time.
            Application.Idle += OnIdle;
        }

        public Answers(params Action<Form>[] answers)
        {
            this.answers = new Queue<Action<Form>>(answers);
            problems.AddRange(unanswered);
            unanswered.Clear();
            current = this;
        }

        public static bool Active
        {
            get { return current != null; }
        }

        static void OnIdle(object sender, EventArgs e)
        {
            // Copied to a list because answering a form can close it and change OpenForms during
            // the walk.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!form.Visible || !form.Modal || !seen.Add(form))
                    continue;
                //A dialog shown again is a new window to answer.
                form.VisibleChanged += (s, a) => seen.Remove(form);
                // Only forms with a private msgbox_text field count as message boxes; for any
                // other form text stays null.
                string text = (string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form);
                // current is read once, so the message, the answer and any problem all go to the
                // same instance.
                Answers answering = current;
                if (text != null && answering != null)
                    answering.Messages.Add(text);
                try
                {
                    if (answering == null || answering.answers.Count == 0)
                        throw new InvalidOperationException("nothing answers \"" + (text ?? form.Text) + "\"");
                    answering.answers.Dequeue()(form);
                }
                catch (Exception exception)
                {
                    (answering != null ? answering.problems : unanswered).Add(exception.ToString());
                    // Setting DialogResult on a modal form closes it, so a test never waits on a
                    // window nothing answered.
                    form.DialogResult = DialogResult.Cancel;
                }
            }
        }

        public void Dispose()
        {
            // current is cleared before the check, so even when Dispose throws, later windows
            // count as unanswered.
            current = null;
            // A leftover answer also fails, since the window it was meant for never opened.
            if (problems.Count > 0 || answers.Count > 0)
                throw new InvalidOperationException(answers.Count + " answers left; " + string.Join("\n", problems) + "\nMessages: " + string.Join("\n", Messages));
        }

        public static Action<Form> Press(string button)
        {
            // Ampersands are removed, so "&Open" matches "Open"; if no button matches, First
            // throws and OnIdle records it.
            return form => Descendants(form).OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();
        }

        static IEnumerable<Control> Descendants(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(Descendants(child)));
        }

        //Sets up a dialog of the program, then presses one of its buttons.
        public static Action<Form> Dialog<T>(Action<T> setUp, string button) where T : Form
        {
            return form =>
            {
                // A cast to the wrong dialog type throws, and OnIdle records it like any failed
                // answer.
                setUp((T)form);
                Press(button)(form);
            };
        }

        //Types a path into a file dialog and opens it: its folder first, as the folder the dialog starts in may be gone.
        public static Action<Form> OpenFile(string path)
        {
            return form =>
            {
                foreach (string text in new[] { Path.GetDirectoryName(path), path })
                {
                    // The file-name box is the first combo box the user can type into; the first
                    // pass moves the dialog to the folder, the second opens the file.
                    form.Controls.OfType<ComboBox>().First(box => box.DropDownStyle != ComboBoxStyle.DropDownList).Text = text;
                    Press("Open")(form);
                }
            };
        }
    }
}
