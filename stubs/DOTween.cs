// Stand-in for the DOTween animation component (DG.Tweening): nothing is drawn, so playing a
// tween does nothing.
namespace DG.Tweening
{
	public class DOTweenAnimation : UnityEngine.MonoBehaviour
	{
		public void DOPlayForward() { }
		public void DOPlayBackwards() { }
		public void DORestart(bool fromHere = false) { }
		public void DORestartById(string id) { }
	}
}
