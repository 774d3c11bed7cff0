// Stand-in for the Unity engine (not rebuilt): the Game Center namespace that TankGameScript and
// WarpGameScript name in a using line. Nothing in it is called.
namespace UnityEngine.SocialPlatforms.GameCenter
{
	public class GameCenterPlatform { }
}
