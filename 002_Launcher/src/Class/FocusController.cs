/*
 * Restores and brings to the foreground the windows whose handles connected clients send over a
 * named pipe. StartFocusControl starts one background listener per allowed client, once per
 * process. Each listener owns one pipe instance, serves one client until it disconnects, then
 * accepts the next. Handles are acted on only while Program.ScreenFocusUse is true.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Runtime.InteropServices;
using System.Threading;

namespace TopPlayerPokerInstaller.Class
{
    public static class FocusController
    {
        /// <summary>
        /// Guards against repeated calls adding more listener threads.
        /// </summary>
        static bool started;

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        private const int SW_RESTORE = 9;

        //게임 클라이언트(최대 Define.CLIENT_MAX_COUNT개)가 보내는 창 핸들을 받아 앞으로 가져옴
        public static void StartFocusControl()
        {
            if (started)
                return;

            started = true;
            for (int i = 0; i < Define.CLIENT_MAX_COUNT; i++)
            {
                new Thread(ServeClients) { IsBackground = true }.Start();
            }
        }

        static void ServeClients()
        {
            while (true)
            {
                // The instance limit equals the thread count, so every thread can hold its own
                // instance.
                using (var server = new NamedPipeServerStream(ConstString.PipeName, PipeDirection.InOut, Define.CLIENT_MAX_COUNT))
                {
                    try
                    {
                        server.WaitForConnection();
                        using (var reader = new StreamReader(server))
                        {
                            string line;
                            // ReadLine returns null once the client closes its end.
                            while ((line = reader.ReadLine()) != null)
                            {
                                // 한 줄 = 앞으로 가져올 게임 창 핸들
                                if (Program.ScreenFocusUse && long.TryParse(line, out long handle))
                                {
                                    // Lines that don't parse as a long are skipped.
                                    ShowWindow(new IntPtr(handle), SW_RESTORE);
                                    SetForegroundWindow(new IntPtr(handle));
                                }
                            }
                        }
                    }
                    catch (IOException)
                    {
                        // 클라이언트가 나가면 자리를 비움
                    }
                }
            }
        }
    }
}
