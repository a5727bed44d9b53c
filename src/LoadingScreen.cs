/*
 * Starts an async level load, hands this screen to the loading animation and shows it, then polls
 * the operation each frame in a coroutine and deactivates the animation once the load is done.
 * Progress reads 0 before any Load.
 */
using System.Collections;
using UnityEngine;

public class LoadingScreen : MonoBehaviour
{
	#region Fields

	public LoadingAnimation LoadingAnimation;

	private AsyncOperation loading;

	#endregion

	#region Properties

	public float Progress
	{
		get { return loading == null ? 0f : loading.progress; }
	}

	#endregion

	#region Methods

	public void Load(string levelName)
	{
		loading = Application.LoadLevelAsync(levelName);
		LoadingAnimation.Init(this);
		LoadingAnimation.Show();
		StartCoroutine(HideWhenLoaded());
	}

	private IEnumerator HideWhenLoaded()
	{
		while(!loading.isDone)
		{
			yield return null;
		}

		LoadingAnimation.gameObject.SetActive(false);
	}

	#endregion
}
