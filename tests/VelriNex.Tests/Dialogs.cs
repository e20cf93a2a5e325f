using System;
using System.Linq;
using System.Windows.Forms;

namespace VelriNex.Tests
{
    /// <summary>
    /// Answers the modal dialogs that a handler opens, as a user would: each answer is taken by
    /// the next dialog that appears, in order.
    /// </summary>
    internal static class Dialogs
    {
        /// <summary>
        /// Runs action while answer handles every modal form that opens, one answer per form.
        /// </summary>
        public static void Answer(Action action, params Action<Form>[] answers)
        {
            int next = 0;
            Form last = null;
            Action<Form> answer = null;
            Timer t = new Timer();
            t.Interval = 100;
            t.Tick += delegate
            {
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible);
                if (f == null)
                    return;
                if (f != last)
                {
                    if (next >= answers.Length)
                        return;
                    last = f;
                    answer = answers[next++];
                }
                // a form still open on a later tick gets its answer again, as a user tries again
                answer(f);
            };
            t.Start();
            try
            {
                action();
            }
            finally
            {
                t.Stop();
                t.Dispose();
            }
        }

        public static Action<Form> Result(DialogResult r)
        {
            return f => f.DialogResult = r;
        }

        /// <summary>
        /// Types fileName into a file dialog and presses its accept button.
        /// </summary>
        public static Action<Form> File(string fileName)
        {
            return f =>
            {
                ComboBox name = All(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                name.Text = fileName;
                ((Button)f.AcceptButton).PerformClick();
            };
        }

        public static System.Collections.Generic.IEnumerable<Control> All(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control grandchild in All(child))
                    yield return grandchild;
            }
        }
    }
}
