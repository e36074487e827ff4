// Plays the files named on the command line one after another: PlayListExample.exe a.avi b.avi ...
using System;
using System.Windows.Forms;
using VidGrab;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        Form form = new Form { Text = "PlayListControl", Width = 480, Height = 320 };
        PlayListControl playList = new PlayListControl { Dock = DockStyle.Fill };
        form.Controls.Add(playList);

        playList.OnNextClipPlaying += (sender, e) => Console.WriteLine("clip " + e.NextClipIndex + ": " + e.NextClipFileName);

        // the list has ended when no grabber is playing any more
        Timer ended = new Timer { Interval = 100 };
        ended.Tick += (sender, e) =>
        {
            if (playList.CurrentVideoGrabberPlaying() == null)
            {
                ended.Stop();
                Console.WriteLine("end of the list");
                form.Close();
            }
        };
        form.Shown += (sender, e) =>
        {
            playList.Play(args, false);
            ended.Start();
        };
        Application.Run(form);
    }
}
