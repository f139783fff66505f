namespace TFSRequestManager.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Reflection;
    using System.Windows.Forms;

    using TfsAdministrationService;

    /// <summary>
    /// Starts the AdministrationService stand-in on a free loopback port, drives the forms through
    /// their own members and answers the modal dialogs they open.
    /// </summary>
    internal static class Harness
    {
        public static readonly Guid CollectionHostId = new Guid("6b3f2e1d-7c8b-4a59-8e6d-aabbccddeeff");

        public static readonly Guid ApplicationHostId = new Guid("0d0cd7a9-1a2b-4c3d-9e8f-112233445566");

        /// <summary>
        /// Request 3 started 60 s before request 1, request 2 20 s before it; only request 3
        /// has parameters.
        /// </summary>
        private const string REQUESTS = @"<QueryActiveRequestsResult xmlns='http://microsoft.com/webservices/'>
  <TeamFoundationServiceHostActivity Id='0d0cd7a9-1a2b-4c3d-9e8f-112233445566' Name='TEAM FOUNDATION' StartTime='2026-01-01T00:00:00Z' Status='1' StatusReason=''>
    <ActiveRequests>
      <TeamFoundationRequestInformation RequestId='1' MethodName='Get' UserName='u1' StartTime='2026-01-02T00:01:00Z' Queued='false' QueuedTime='0' RemoteComputer='c1' RemotePort='1' />
    </ActiveRequests>
  </TeamFoundationServiceHostActivity>
  <TeamFoundationServiceHostActivity Id='6b3f2e1d-7c8b-4a59-8e6d-aabbccddeeff' Name='DefaultCollection' StartTime='2026-01-01T00:00:00Z' Status='1' StatusReason='running'>
    <ActiveRequests>
      <TeamFoundationRequestInformation RequestId='2' MethodName='QueryHistory' UserName='u2' StartTime='2026-01-02T00:00:40Z' Queued='false' QueuedTime='0' RemoteComputer='c2' RemotePort='2' />
      <TeamFoundationRequestInformation RequestId='3' MethodName='QueryWorkItems' UserName='u3' StartTime='2026-01-02T00:00:00Z' Queued='true' QueuedTime='15' RemoteComputer='c3' RemotePort='3'>
        <Parameters><KeyValueOfStringString><Key>wiql</Key><Value>select 1</Value></KeyValueOfStringString></Parameters>
      </TeamFoundationRequestInformation>
    </ActiveRequests>
  </TeamFoundationServiceHostActivity>
</QueryActiveRequestsResult>";

        static Harness()
        {
            // As Program.Main does before the first form is made.
            WindowsFormsSynchronizationContext.AutoInstall = false;
        }

        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// The service URL of a new stand-in holding the requests above.
        /// </summary>
        public static string StartServer(out AdministrationService server)
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, REQUESTS);
            int port = FreePort();
            server = new AdministrationService(String.Format("http://127.0.0.1:{0}/", port), file);
            return String.Format("http://127.0.0.1:{0}/tfs/TeamFoundation/administration/v3.0/AdministrationService.asmx", port);
        }

        /// <summary>
        /// Reloads the settings, applies the given ones and shows a new main window.
        /// </summary>
        public static MainForm ShowMainForm(params object[] nameValuePairs)
        {
            Properties.Settings.Default.Reload();

            for (int i = 0; i < nameValuePairs.Length; i += 2)
            {
                Properties.Settings.Default[(string)nameValuePairs[i]] = nameValuePairs[i + 1];
            }

            MainForm form = new MainForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Closes the window without the exit question.
        /// </summary>
        public static void Dispose(Form form)
        {
            form.Dispose();
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        public static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }

        public static object Call(object target, string method, params object[] arguments)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, arguments);
        }

        public static void Click(object form, string button)
        {
            Get<Button>(form, button).PerformClick();
        }

        /// <summary>
        /// Runs the action; each modal form it opens is handed to onModal, which must close it.
        /// </summary>
        public static void WhileModal(Action action, Action<Form> onModal)
        {
            HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());

            using (Timer timer = new Timer { Interval = 200 })
            {
                timer.Tick += (sender, e) =>
                {
                    // Stopped while a dialog is handled, so that a nested dialog is left to the
                    // handler's own WhileModal.
                    timer.Stop();

                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(form => form.Modal && form.Visible && seen.Add(form)).ToList())
                    {
                        onModal(form);
                    }

                    timer.Start();
                };
                timer.Start();
                action();
            }
        }

        /// <summary>
        /// Runs the action, answers every message box it shows and returns their captions.
        /// </summary>
        public static List<string> Answering(DialogResult answer, Action action)
        {
            List<string> captions = new List<string>();
            WhileModal(action, box =>
            {
                captions.Add(box.Text);
                box.DialogResult = answer;
            });
            return captions;
        }
    }
}
