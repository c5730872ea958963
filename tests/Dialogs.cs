using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

/// <summary>
/// Answers the modal dialogs the program opens: a timer on the test's thread, which ticks inside
/// the dialog's message loop, finds the open form and acts on it.
/// </summary>
internal static class Dialogs {
    public static void Answer(Func<Form, bool> isTheOne, Action<Form> act) {
        var timer = new Timer { Interval = 50 };
        timer.Tick += delegate {
            Form found = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Visible && isTheOne(form));
            if (found != null) {
                timer.Stop();
                timer.Dispose();
                act(found);
            }
        };
        timer.Start();
    }

    public static void Answer<T>(Action<T> act) where T : Form {
        Answer(form => form is T, form => act((T)form));
    }

    /// <summary>Presses the message box's button that ends it with the given result.</summary>
    public static void AnswerMessageBox(DialogResult result) {
        Answer(form => form.GetType().Name.Contains("MessageBox"), form => Press(form, result));
    }

    /// <summary>Presses the button that ends the form with the result; a message box's buttons
    /// are known by their text.</summary>
    public static void Press(Form form, DialogResult result) {
        form.Controls.OfType<Button>().First(button => button.DialogResult == result || button.Text.Replace("&", "") == result.ToString()).PerformClick();
    }

    public static T Field<T>(object owner, string name) {
        return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
    }
}
