// Drives the UI-less VideoGrabber: NoFormExample.exe
using System;
using VidGrabNoForm;

static class Program
{
    static void Main()
    {
        // The using block disposes the grabber when it exits, even on an exception, so the
        // handlers subscribed inside it are attached only for that span.
        using (VideoGrabber grabber = new VideoGrabber())
        {
            Console.WriteLine("created the grabber");
            grabber.DoubleBuffered = true;
            // Reading the property back prints the value the grabber returns, not the value just
            // assigned.
            Console.WriteLine("DoubleBuffered set to true, the engine reports " + grabber.DoubleBuffered);
            grabber.DoubleBuffered = false;
            Console.WriteLine("DoubleBuffered set to false, the engine reports " + grabber.DoubleBuffered);

            // These handlers only write to the console; nothing here starts capture or playback.
            grabber.OnMotionDetected += (sender, e) => Console.WriteLine("motion detected: " + e.globalMotionRatio);
            grabber.OnDeviceLost += (sender, e) => Console.WriteLine("device lost");
            grabber.OnPlayerEndOfStream += (sender, e) => Console.WriteLine("end of stream");
            Console.WriteLine("subscribed to OnMotionDetected, OnDeviceLost and OnPlayerEndOfStream");
        }
        Console.WriteLine("disposed the grabber");
    }
}
