// Stand-in for the Unity game 탑플레이어포커 (not rebuilt): a window that, when shown and on each click,
// writes its handle as one decimal line to the launcher's pipe GameFocusControl_1 to ask for the front.
using System;
using System.IO;
using System.IO.Pipes;
using System.Windows.Forms;

class Game : Form
{
    StreamWriter pipe;

    Game()
    {
        Text = "탑플레이어포커";
        Shown += (_, args) => AskFront();
        Click += (_, args) => AskFront();
    }

    void AskFront()
    {
        if (pipe == null)
        {
            var client = new NamedPipeClientStream(".", "GameFocusControl_1", PipeDirection.InOut);
            client.Connect(5000);
            pipe = new StreamWriter(client) { AutoFlush = true };
        }
        Console.WriteLine("game: window " + Handle);
        pipe.WriteLine(Handle.ToInt64());
    }

    [STAThread]
    static void Main()
    {
        Application.Run(new Game());
    }
}
