// Stands in for the core kit's console, execution context and controller (TELTATRO.CoreKit).
// Working replacement: ExecContext writes log lines and progress into the console's controls.
using System;
using System.Windows.Forms;

namespace TELTATRO.CoreKit
{
    public interface IConsole
    {
        TextBox LogBox { get; }
        ProgressBar ProgressBar { get; }
    }

    public class LogEntry
    {
        public string Message { get; set; }
    }

    public class ExecContext
    {
        static object sRefWindow;

        public ExecContext(IConsole console) { IConsole = console; }

        /// <summary>The window that dialogs started from background work use as owner (the set
        /// one, else the active form).</summary>
        public static object Win32RefWindow
        {
            get { return sRefWindow ?? Form.ActiveForm; }
            set { sRefWindow = value; }
        }

        public IConsole IConsole { get; set; }

        /// <summary>Sets the progress bar to value out of maximum.</summary>
        public void SetProgress(int value, int maximum)
        {
            OnUI(IConsole?.ProgressBar, () => { var p = IConsole.ProgressBar; p.Minimum = 0; p.Maximum = maximum; p.Value = Math.Min(value, maximum); });
        }

        public void IncProgress(int step)
        {
            OnUI(IConsole?.ProgressBar, () => { var p = IConsole.ProgressBar; p.Value = Math.Min(p.Value + step, p.Maximum); });
        }

        /// <summary>Adds a line to the console's log box.</summary>
        public void LogStandard(string line)
        {
            OnUI(IConsole?.LogBox, () => IConsole.LogBox.AppendText(line + Environment.NewLine));
        }

        /// <summary>Runs the action on the control's thread; nothing without a control.</summary>
        internal static void OnUI(Control control, Action action)
        {
            if (control == null) return;
            if (control.InvokeRequired) control.Invoke(action);
            else action();
        }
    }

    public class Controller
    {
        /// <summary>The controller's context; its IConsole can be replaced.</summary>
        public ExecContext ExecContext { get; } = new ExecContext(null);
    }
}
