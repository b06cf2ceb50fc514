// Stand-in for the level asset's icon: only whether its level is locked.
namespace MadLevelManager
{
    public class MadLevelIcon : UnityEngine.MonoBehaviour
    {
        public bool locked;
    }
}
