using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DALDAREL.BrisaVia.GroundStation.TelmetiaTerm;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace GroundStation.Tests
{
    /// <summary>
    /// A fresh temporary folder made the working folder until disposed, then deleted.
    /// </summary>
    sealed class WorkingFolder : IDisposable
    {
        readonly string previous = Environment.CurrentDirectory;
        readonly string folder = Path.Combine(Path.GetTempPath(), "groundstation-" + Guid.NewGuid().ToString("N"));

        public WorkingFolder()
        {
            Directory.CreateDirectory(folder);
            Environment.CurrentDirectory = folder;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = previous;
            Directory.Delete(folder, true);
        }
    }

    /// <summary>
    /// The program's window, shown in a fresh working folder that holds its config file, with
    /// access to its private controls and fields by their names.
    /// </summary>
    sealed class App : IDisposable
    {
        public readonly MainForm Form;
        readonly WorkingFolder folder = new WorkingFolder();

        public App()
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Cute17ControllerConfig.xml"), "Cute17ControllerConfig.xml");
            Form = new MainForm();
            Form.Show();
        }

        static FieldInfo Field(string name)
        {
            return typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
        }

        public T Get<T>(string name)
        {
            return (T)Field(name).GetValue(Form);
        }

        public void Set(string name, object value)
        {
            Field(name).SetValue(Form, value);
        }

        /// <summary>
        /// Runs the action while closing, as a user would, every message box it opens; returns how
        /// many there were.
        /// </summary>
        public int Dismissing(Action action)
        {
            int shown = 0;
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != Form).ToArray())
                    {
                        box.Close();
                        shown++;
                    }
                };
                timer.Start();
                action();
            }
            return shown;
        }

        /// <summary>
        /// Clicks a button as a user would: through the Click handler the designer attached.
        /// </summary>
        public void Click(string button)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Get<Control>(button), new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Types a line into "code" and presses "analyze".
        /// </summary>
        public void Analyse(string line)
        {
            Get<TextBox>("textBoxCodeAnalyze").Text = line;
            Click("Btn_code_analyze");
        }

        public void Analyse(byte[] packet)
        {
            Analyse(BitConverter.ToString(packet));
        }

        public void Dispose()
        {
            Form.Dispose();
            folder.Dispose();
        }
    }
}
