/*
 * Loading-screen letterbox. Start registers the object's LocalizedLoadingScreen, spawns top and
 * bottom black bars from Resources prefabs and slides them apart by 0.43 units each. Close waits
 * the given delay and slides them back together by the same amount. Both moves take
 * DevConfig._edgeOpenCloseDurationInFrames + 1 frames and lerp from wherever the bars are when the
 * move starts.
 */
using UnityEngine;
using System.Collections;

public class Letterbox : MonoBehaviour
{
	private GameObject topBar;
	private GameObject bottomBar;

	
	void Start()
	{
		((LocalizedAssetsObserver)FindObjectOfType(typeof(LocalizedAssetsObserver))).AddLocalizedAsset(GetComponent<LocalizedLoadingScreen>());
		
		// load prefabs
		topBar = Instantiate(Resources.Load("Prefabs/Loading/Loading_Black_Top")) as GameObject;
		bottomBar = Instantiate(Resources.Load("Prefabs/Loading/Loading_Black_Bottom")) as GameObject;
		
		StartCoroutine(Open());
	}
	
	private IEnumerator Open()
	{
		int numberOfFrames = DevConfig._edgeOpenCloseDurationInFrames;
		Vector3 topOriginalPos = topBar.transform.localPosition;
		Vector3 bottomOriginalPos = bottomBar.transform.localPosition;
		// Top bar goes up and bottom bar goes down, opening the view between them.
		Vector3 topFinalPos = topOriginalPos + new Vector3(0, 0.43f, 0);
		Vector3 bottomFinalPos = bottomOriginalPos - new Vector3(0, 0.43f, 0);

		for (int i = 0; i <= numberOfFrames; ++i) {
			// Example: with 4 frames pct runs 0, 0.25, 0.5, 0.75 and 1, so the last frame lands
			// exactly on the end position.
			float pct = (float)i/(float)numberOfFrames;
			topBar.transform.localPosition = Vector3.Lerp(topOriginalPos, topFinalPos, pct);
			bottomBar.transform.localPosition = Vector3.Lerp(bottomOriginalPos, bottomFinalPos, pct);
			yield return new WaitForEndOfFrame();
		}
	}
	
	public IEnumerator Close(float delayInSecs)
	{
		yield return new WaitForSeconds(delayInSecs);
	
		int numberOfFrames = DevConfig._edgeOpenCloseDurationInFrames;
		Vector3 topOriginalPos = topBar.transform.localPosition;
		Vector3 bottomOriginalPos = bottomBar.transform.localPosition;
		// Reverses Open: top comes down and bottom goes up by the same 0.43 units.
		Vector3 topFinalPos = topOriginalPos - new Vector3(0, 0.43f, 0);
		Vector3 bottomFinalPos = bottomOriginalPos + new Vector3(0, 0.43f, 0);

		for (int i = 0; i <= numberOfFrames; ++i) {
			float pct = (float)i/(float)numberOfFrames;
			topBar.transform.localPosition = Vector3.Lerp(topOriginalPos, topFinalPos, pct);
			bottomBar.transform.localPosition = Vector3.Lerp(bottomOriginalPos, bottomFinalPos, pct);
			yield return new WaitForEndOfFrame();
		}		
	}
}
