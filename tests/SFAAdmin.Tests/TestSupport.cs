using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

// The tests share the per-user registry, the drive list in the environment and the dialogs.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SFAAdmin.Tests
{
    /// <summary>
    /// Gives each test empty SFA Admin settings, no connected drive and a folder of its own, and
    /// puts back what was there before.
    /// </summary>
    public abstract class ProgramTest : IDisposable
    {
        private static readonly string[] valueNames = { "UserDongles", "AdminDongles", "Exceptions" };
        private readonly Dictionary<string, object> savedValues = new Dictionary<string, object>();
        private readonly string savedDrives = Environment.GetEnvironmentVariable("SFA_USB_DRIVES");
        protected readonly string folder = Path.Combine(Path.GetTempPath(), "sfa-test-" + Guid.NewGuid().ToString("N"));

        protected ProgramTest()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\SFAAdmin"))
            {
                foreach (string name in valueNames)
                {
                    savedValues[name] = key.GetValue(name);
                    key.DeleteValue(name, false);
                }
            }
            Environment.SetEnvironmentVariable("SFA_USB_DRIVES", null);
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\SFAAdmin"))
            {
                foreach (KeyValuePair<string, object> value in savedValues)
                {
                    if (value.Value == null)
                    {
                        key.DeleteValue(value.Key, false);
                    }
                    else
                    {
                        key.SetValue(value.Key, value.Value);
                    }
                }
            }
            Environment.SetEnvironmentVariable("SFA_USB_DRIVES", savedDrives);
            Directory.Delete(folder, true);
        }

        protected static void ConnectDrives(string drives)
        {
            Environment.SetEnvironmentVariable("SFA_USB_DRIVES", drives);
        }

        /// <summary>
        /// Registers drives as Settings would, each given by its hardware ID and named after it.
        /// </summary>
        internal static void RegisterDrives(ParametersHandler.DongleType type, params string[] hardwareIDs)
        {
            new ParametersHandler().SetDonglesList(hardwareIDs.Select(id => new ParametersHandler.Dongle
            {
                name = "Drive " + id,
                hardwareID = id,
                addingDate = "01/Dec/26 10:00:00"
            }).ToList(), type);
        }

        internal static void RegisterExceptions(params string[] masks)
        {
            new ParametersHandler().SetExceptionsList(masks.Select(mask => new ParametersHandler.Exception
            {
                name = mask,
                description = "Skipped " + mask,
                addingDate = "01/Dec/26 10:00:00"
            }).ToList());
        }

        /// <summary>
        /// Registers admin drive AA11 and user drive BB22, chooses the files in the Protect Data
        /// wizard's file dialog and protects them into target through its Finish; returns the texts
        /// of the dialogs that Finish showed.
        /// </summary>
        protected static List<string> ProtectThroughWizard(string target, params string[] files)
        {
            RegisterDrives(ParametersHandler.DongleType.Admin, "AA11");
            RegisterDrives(ParametersHandler.DongleType.User, "BB22");
            Directory.CreateDirectory(target);
            CreatePackageWizardForm wizard = new CreatePackageWizardForm();
            wizard.Show();
            using (new Dialogs(Dialogs.ChooseFiles(files)))
            {
                Click(wizard, "addFileButton_Click");
            }
            Find<TextBox>(wizard, "packagePathTextBox").Text = target;
            using (Dialogs dialogs = new Dialogs(Dialogs.Press(DialogResult.OK)))
            {
                FindButton(wizard, "Finish").PerformClick();
                Assert.True(wizard.IsDisposed);
                return dialogs.Texts;
            }
        }

        protected string WriteFile(string name, string text)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, text);
            return path;
        }

        protected static T Find<T>(Control owner, string name) where T : Control
        {
            return (T)owner.Controls.Find(name, true).Single();
        }

        protected static Button FindButton(Control owner, string text)
        {
            foreach (Control control in owner.Controls)
            {
                Button found = control as Button;
                if (found == null || found.Text != text)
                {
                    found = FindButton(control, text);
                }
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Calls a form's own event handler, as a click on its control would.
        /// </summary>
        protected static void Click(Form form, string handler)
        {
            MethodInfo method = form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic);
            try
            {
                method.Invoke(form, new object[] { form, EventArgs.Empty });
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        protected static IEnumerable<string> Column(DataGridView grid, int column)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[column].Value.ToString());
        }
    }

    /// <summary>
    /// Answers the modal dialogs and message boxes that open while it lives, in order, and keeps
    /// the text of each: a message box's message, or another form's caption.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        private readonly Queue<Action<Form>> answers;
        private readonly HashSet<Form> answered = new HashSet<Form>();
        private readonly Timer timer = new Timer();
        public readonly List<string> Texts = new List<string>();

        public Dialogs(params Action<Form>[] answers)
        {
            this.answers = new Queue<Action<Form>>(answers);
            timer.Interval = 50;
            timer.Tick += Answer;
            timer.Start();
        }

        public static Action<Form> Press(DialogResult result)
        {
            return form => form.DialogResult = result;
        }

        public static Action<Form> PickDrive(string hardwareID)
        {
            return form =>
            {
                ListView drives = (ListView)form.Controls.Find("drivesListView", true).Single();
                drives.Items.Cast<ListViewItem>().Single(item => item.SubItems[1].Text == hardwareID).Selected = true;
                form.DialogResult = DialogResult.OK;
            };
        }

        /// <summary>
        /// Types the paths, each in quotes, into Mono's file dialog and clicks Open.
        /// </summary>
        public static Action<Form> ChooseFiles(params string[] paths)
        {
            return form =>
            {
                form.Controls.OfType<ComboBox>().Single(box => box.GetType() == typeof(ComboBox) && box.DropDownStyle == ComboBoxStyle.DropDown).Text =
                    string.Join(" ", paths.Select(path => "\"" + path + "\""));
                form.Controls.OfType<Button>().Single(button => button.Text == "Open").PerformClick();
            };
        }

        public static Action<Form> EnterException(string mask, string description)
        {
            return form =>
            {
                form.Controls.Find("fileMaskTextBox", true).Single().Text = mask;
                form.Controls.Find("descriptionTextBox", true).Single().Text = description;
                form.DialogResult = DialogResult.OK;
            };
        }

        private void Answer(object sender, EventArgs e)
        {
            Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !answered.Contains(f));
            if (form == null)
            {
                return;
            }
            answered.Add(form);
            FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            Texts.Add(message != null ? (string)message.GetValue(form) : form.Text);
            if (answers.Count > 0)
            {
                answers.Dequeue()(form);
            }
            // A dialog that nothing expected, or that its answer left open, is closed so that the
            // test goes on and fails on what it finds.
            if (form.DialogResult == DialogResult.None)
            {
                Texts.Add("left open: " + form.Text);
                form.DialogResult = DialogResult.Cancel;
            }
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
