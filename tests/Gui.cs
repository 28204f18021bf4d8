using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Cyvirex.Tests
{
    /// <summary>
    /// Plays steps on the forms that a program shows: a WinForms timer on the test's thread ticks
    /// inside every modal loop, and runs the first waiting step once its form is open. A step that
    /// opens another modal form is answered by the steps after it.
    /// </summary>
    public class Gui : IDisposable
    {
        private readonly Queue<Tuple<Func<Form, bool>, Action<Form>>> _steps = new Queue<Tuple<Func<Form, bool>, Action<Form>>>();
        private readonly Timer _timer = new Timer { Interval = 50 };
        private readonly Stopwatch _clock = Stopwatch.StartNew();
        public Exception Failure;

        public Gui()
        {
            _timer.Tick += Tick;
            _timer.Start();
        }

        /// <summary>
        /// The next step, on the open form of type T.
        /// </summary>
        public Gui On<T>(Action<T> step) where T : Form
        {
            _steps.Enqueue(Tuple.Create<Func<Form, bool>, Action<Form>>(f => f is T, f => step((T)f)));
            return this;
        }

        /// <summary>
        /// The next step, on an open file or folder dialog: its dialog object and its form.
        /// </summary>
        public Gui OnDialog<T>(Action<T, Form> step) where T : CommonDialog
        {
            _steps.Enqueue(Tuple.Create<Func<Form, bool>, Action<Form>>(f => DialogOf(f) is T, f => step((T)DialogOf(f), f)));
            return this;
        }

        /// <summary>
        /// In an open or save file dialog, goes to the file's folder, then types its name and
        /// presses OK (whatever folder the dialog remembers from earlier use).
        /// </summary>
        public Gui ChooseFile(string path)
        {
            return OnDialog<FileDialog>((dialog, form) =>
            {
                Field<ComboBox>(dialog, "fileNameComboBox").Text = System.IO.Path.GetDirectoryName(path);
                Field<Button>(dialog, "openSaveButton").PerformClick();
                Field<ComboBox>(dialog, "fileNameComboBox").Text = System.IO.Path.GetFileName(path);
                Field<Button>(dialog, "openSaveButton").PerformClick();
            });
        }

        public static T Field<T>(object owner, string name)
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        private static object DialogOf(Form form)
        {
            var field = form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance);
            return form.GetType().Name == "DialogForm" ? field?.GetValue(form) : null;
        }

        private void Tick(object sender, EventArgs e)
        {
            if (_clock.Elapsed > TimeSpan.FromSeconds(60))
            {
                Failure = Failure ?? new TimeoutException("steps left: " + _steps.Count);
                foreach (var form in System.Windows.Forms.Application.OpenForms.Cast<Form>().Reverse().ToList())
                    form.Close();
                return;
            }
            if (_steps.Count == 0)
                return;
            var form2 = System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
            if (form2 == null || !_steps.Peek().Item1(form2))
                return;
            var step = _steps.Dequeue();
            // Run outside the tick, so that the timer ticks on in a modal loop the step opens.
            form2.BeginInvoke(new Action(() =>
            {
                try
                {
                    step.Item2(form2);
                }
                catch (Exception exception)
                {
                    Failure = Failure ?? exception;
                    form2.Close();
                }
            }));
        }

        /// <summary>
        /// Throws what a step threw, or that steps were left when the program ended.
        /// </summary>
        public void Dispose()
        {
            _timer.Dispose();
            if (Failure != null)
                throw new Exception("A GUI step failed", Failure);
            if (_steps.Count > 0)
                throw new Exception("The program ended with " + _steps.Count + " steps left");
        }
    }
}
