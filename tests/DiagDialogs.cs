/*
 * Answers modal dialogs while the test thread is blocked inside a modal call. A WinForms timer
 * created on that thread ticks every 50 ms while the dialog's loop runs, and each tick gives every
 * newly seen visible modal form the next queued answer. Message box texts are gathered for later
 * assertions, and Dispose stops the ticks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace BellaNia.Tests
{
    /// <summary>
    /// Answers the modal dialogs a job opens, in the order they appear, from a UI-thread timer:
    /// a DialogResult closes a message box with that result, an Action&lt;Form&gt; works any other
    /// dialog. Every message box text is kept in Messages.
    /// </summary>
    internal sealed class DiagDialogs : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        private readonly Queue<object> m_Answers;
        private readonly HashSet<Form> m_Seen = new HashSet<Form>();
        private readonly System.Windows.Forms.Timer m_Timer = new System.Windows.Forms.Timer { Interval = 50 };

        public DiagDialogs(params object[] answers)
        {
            // Installs a WinForms context on the calling thread only when it lacks one, and leaves
            // an existing one in place.
            if (!(SynchronizationContext.Current is WindowsFormsSynchronizationContext))
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            m_Answers = new Queue<object>(answers);
            m_Timer.Tick += delegate { AnswerOpenDialogs(); };
            m_Timer.Start();
        }

        private void AnswerOpenDialogs()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                // m_Seen gives each dialog exactly one answer, because a dialog stays in OpenForms
                // across several ticks until its DialogResult closes it.
                if (!form.Modal || !form.Visible || m_Seen.Contains(form))
                    continue;
                m_Seen.Add(form);
                // Once the queue is empty, every further dialog is cancelled.
                object answer = m_Answers.Count > 0 ? m_Answers.Dequeue() : (object)DialogResult.Cancel;
                // The message box type is matched by class name, and its text is read from the
                // non-public msgbox_text field.
                if (form.GetType().Name == "MessageBoxForm")
                {
                    Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                    // An Action queued for a message box is dropped and the box is cancelled; a
                    // DialogResult queued for any other dialog reaches the last branch and cancels
                    // it too.
                    form.DialogResult = answer is DialogResult ? (DialogResult)answer : DialogResult.Cancel;
                }
                else if (answer is Action<Form>)
                    ((Action<Form>)answer)(form);
                else
                    form.DialogResult = DialogResult.Cancel;
            }
        }

        public void Dispose()
        {
            m_Timer.Stop();
            m_Timer.Dispose();
        }
    }
}
