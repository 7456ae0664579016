using System;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using TelriVex.Models;

// Mono's Windows Forms crashes when forms are made on two threads at once: the test classes run
// one after the other.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace TelriVex.Tests
{
    /// <summary>
    /// Drives panels and dialogs as a user would: by control name, clicks and values.
    /// </summary>
    internal static class Ui
    {
        internal static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).First();
        }

        internal static void Click(Control parent, string buttonName)
        {
            Find<Button>(parent, buttonName).PerformClick();
        }

        /// <summary>
        /// A user's double-click on the control.
        /// </summary>
        internal static void DoubleClick(Control control)
        {
            Raise(control, "OnDoubleClick", EventArgs.Empty);
        }

        /// <summary>
        /// Raises an event of a control as the user's mouse does, through its On method.
        /// </summary>
        internal static void Raise(Control control, string onEvent, EventArgs e)
        {
            control.GetType().GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// Adds the trigger of the index given, with the function given, in the event trigger dialog.
        /// </summary>
        internal static void ChooseTrigger(Form dialog, int idx, TriggerFunction function)
        {
            SelectNode(Find<TreeView>(dialog, "treeViewTriggers"), tag => ((TriggerEvent)tag).idx == idx);
            Find<ComboBox>(dialog, "comboBoxFunction").SelectedItem = function;
            Click(dialog, "buttonAdd");
        }

        /// <summary>
        /// Whether a sensor tree node is the I/O module sensor of the index given.
        /// </summary>
        internal static bool IsSensor(object tag, int idx)
        {
            return tag is TempSensNode node && node.type == 1 && node.idx == idx;
        }

        /// <summary>
        /// A panel's trash button, confirmed.
        /// </summary>
        internal static void Trash(Control panel)
        {
            using (When<Form>(box => box.DialogResult = DialogResult.OK))
            {
                panel.Controls.OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().Single(i => i.Text.StartsWith("Delete")).PerformClick();
            }
        }

        /// <summary>
        /// Shows a panel on a form, as the wizard page does, so that its buttons can be clicked.
        /// </summary>
        internal static Form Host(Control panel)
        {
            var form = new Form { Width = 400, Height = 400 };
            form.Controls.Add(panel);
            form.Show();
            return form;
        }

        /// <summary>
        /// Selects the tree node whose Tag matches, searching the whole tree.
        /// </summary>
        internal static void SelectNode(TreeView tree, Func<object, bool> tagMatches)
        {
            tree.SelectedNode = tree.Nodes.Cast<TreeNode>().SelectMany(Flatten).First(n => n.Tag != null && tagMatches(n.Tag));
        }

        static System.Collections.Generic.IEnumerable<TreeNode> Flatten(TreeNode node)
        {
            return new[] { node }.Concat(node.Nodes.Cast<TreeNode>().SelectMany(Flatten));
        }

        /// <summary>
        /// Answers the modal dialog the code under test opens next (a message box when T is
        /// Form): a WinForms timer, which ticks inside ShowDialog's message loop, hands the
        /// shown dialog to answer, which closes it. Disposing checks that it was shown and
        /// rethrows what answer threw.
        /// </summary>
        internal static IDisposable When<T>(Action<T> answer) where T : Form
        {
            return new DialogAnswer<T>(answer, "MessageBoxForm");
        }

        /// <summary>
        /// Answers the open or save file dialog the code under test opens next with the path
        /// given, as a user types it and presses Open or Save.
        /// </summary>
        internal static IDisposable ChooseFile(string path)
        {
            return new DialogAnswer<Form>(dialog =>
            {
                dialog.Controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).ElementAt(1).Text = path;
                dialog.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            }, "DialogForm");
        }

        sealed class DialogAnswer<T> : IDisposable where T : Form
        {
            readonly Timer timer = new Timer { Interval = 20 };
            bool shown;
            ExceptionDispatchInfo error;

            internal DialogAnswer(Action<T> answer, string formName)
            {
                timer.Tick += (s, e) =>
                {
                    T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.Modal
                        && (typeof(T) != typeof(Form) || f.GetType().Name == formName));
                    if (dialog == null)
                        return;
                    timer.Stop();
                    shown = true;
                    try
                    {
                        answer(dialog);
                    }
                    catch (Exception ex)
                    {
                        error = ExceptionDispatchInfo.Capture(ex);
                    }
                    if (dialog.DialogResult == DialogResult.None)
                        dialog.DialogResult = DialogResult.Cancel;
                };
                timer.Start();
            }

            public void Dispose()
            {
                timer.Dispose();
                error?.Throw();
                if (!shown)
                    throw new InvalidOperationException(typeof(T).Name + " was not shown");
            }
        }
    }
}
