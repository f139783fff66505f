/*
 * Checks that the settings button opens the program's config file in notepad, waits for it,
 * reloads the settings, and reports an editor that fails to start. It also checks that closing
 * asks first and exits only on Yes. A shell script named notepad.exe is placed first on PATH; it
 * sleeps, then writes its arguments to a file, so reading that file straight after the click
 * proves the program waited.
 */
namespace TFSRequestManager.Tests
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Windows.Forms;

    using Xunit;

    public class SettingsAndExitTests
    {
        [Fact]
        public void SettingsOpensTheConfigFileInNotepadThenReloadsTheSettings()
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            string editor = Path.Combine(folder, "notepad.exe");
            string opened = Path.Combine(folder, "opened");
            File.WriteAllText(editor, String.Format("#!/bin/sh\nsleep 1\necho \"$@\" > '{0}'\n", opened));
            // The script runs only if it is executable, and the call waits for chmod to finish.
            Process.Start("chmod", "+x " + editor).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", folder + Path.PathSeparator + path);
            MainForm form = Harness.ShowMainForm("ExecutionThresholdType", "Median");

            try
            {
                Assert.Equal(new[] { "Edit Settings" }, Harness.Answering(DialogResult.OK, () => Harness.Click(form, "SettingsButton")));

                // The program waited for the editor, and the reload read the file's value again.
                Assert.Equal(Application.ExecutablePath + ".config", File.ReadAllText(opened).Trim());
                // The form was started with Median, so reading Max shows that the reload read the
                // config file again.
                Assert.Equal("Max", Properties.Settings.Default.ExecutionThresholdType);

                // An editor that cannot be started is reported, and the program stays open.
                File.Delete(editor);
                // With the script deleted and PATH holding only this folder, notepad cannot be
                // found.
                Environment.SetEnvironmentVariable("PATH", folder);
                Assert.Equal(new[] { "Error Editing Settings" }, Harness.Answering(DialogResult.OK, () => Harness.Click(form, "SettingsButton")));
                Assert.True(form.Visible);
            }
            finally
            {
                // PATH is restored even when an assertion fails, so later tests are not affected.
                Environment.SetEnvironmentVariable("PATH", path);
                Harness.Dispose(form);
            }
        }

        [Fact]
        public void ClosingAsksFirstAndOnlyYesExits()
        {
            MainForm form = Harness.ShowMainForm();

            Assert.Equal(new[] { "Exit Program" }, Harness.Answering(DialogResult.No, form.Close));
            Assert.True(form.Visible);

            // Only Yes lets the close go through, after which the form is disposed.
            Harness.Answering(DialogResult.Yes, form.Close);
            Assert.True(form.IsDisposed);
        }
    }
}
