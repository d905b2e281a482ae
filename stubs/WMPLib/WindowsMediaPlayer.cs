// Stand-in for Windows Media Player (WMPLib): the real player is a Windows host program and a sound
// device that can't run here. It keeps only the members IncreasingOrder.cs calls, and play() writes
// one line naming its URL to standard output instead of playing the sound.
using System;

namespace WMPLib
{
    public class WindowsMediaPlayer
    {
        public WindowsMediaPlayer()
        {
            controls = new Controls(this);
        }

        /// <summary>
        /// The sound file to play
        /// </summary>
        public string URL { get; set; }

        public Controls controls { get; }

        public class Controls
        {
            private readonly WindowsMediaPlayer Player;

            public Controls(WindowsMediaPlayer player)
            {
                Player = player;
            }

            public void play()
            {
                Console.WriteLine("WMPLib stand-in: play " + Player.URL);
            }
        }
    }
}
