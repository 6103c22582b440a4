// Stand-in for the DOTween animation component (DG.Tweening): it only keeps which way its tween
// last played, since nothing is drawn.
namespace DG.Tweening
{
	public class DOTweenAnimation : UnityEngine.MonoBehaviour
	{
		public bool playingForward;

		public void DOPlayForward() { playingForward = true; }
		public void DOPlayBackwards() { playingForward = false; }
		public void DORestart(bool fromHere = false) { playingForward = true; }
		public void DORestartById(string id) { playingForward = true; }
	}
}
