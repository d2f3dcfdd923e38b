using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Every test drives Windows Forms on one display, so none runs beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RaldaRa.Tests
{
    internal static class Ui
    {
        /// <summary>
        /// Answers the next visible form titled <paramref name="title"/> from the message loop of the modal
        /// call that opens it.
        /// </summary>
        public static void Answer(string title, Action<Form> answer)
        {
            EventHandler idle = null;
            idle = (sender, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Text == title);
                if (form != null)
                {
                    Application.Idle -= idle;
                    answer(form);
                }
            };
            Application.Idle += idle;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Raises a protected On... method of a control, as its own input handling would.
        /// </summary>
        public static void Raise(Control control, string method, EventArgs e)
        {
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }
    }
}
