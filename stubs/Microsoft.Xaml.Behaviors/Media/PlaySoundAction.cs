// Stand-in for Microsoft.Xaml.Behaviors (not served by a registry here): the action that plays a
// sound file when its trigger fires.
using System;
using System.Windows.Media;

namespace Microsoft.Xaml.Behaviors.Media
{
    public class PlaySoundAction : TriggerAction
    {
        public Uri Source { get; set; }

        protected internal override void Invoke(object parameter)
        {
            if (Source != null)
            {
                var player = new MediaPlayer();
                player.Open(Source);
                player.Play();
            }
        }
    }
}
