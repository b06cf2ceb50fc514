// Stand-in for the engine's Java class com.unity3d.player.UnityPlayer: only the current activity.
namespace com.unity3d.player
{
    public class UnityPlayer
    {
        public static readonly UnityPlayer currentActivity = new UnityPlayer();

        public override string ToString() { return "UnityPlayerActivity"; }
    }
}
