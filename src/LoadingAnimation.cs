/*
 * Once enabled, each frame copies the assigned loading screen's Progress into _progress; on
 * disable it zeroes that value, stops animating and deactivates its GameObject.
 */
using UnityEngine;

public class LoadingAnimation : MonoBehaviour
{
	protected LoadingScreen _loadingScreen;
	protected float _progress;
	protected bool _isAnimating = false;

	public LoadingAnimation ()
	{
	}

	public void Init (LoadingScreen loadingScreen)
	{
			this._loadingScreen = loadingScreen;
	}

	public virtual void Show ()
	{
			this.gameObject.SetActive (true);
	}

	protected virtual void Update ()
	{
			if (!_isAnimating)
					return;
			// Without Init, _progress stays at its last value, which is zero after a reset.
			if (_loadingScreen != null)
				_progress = _loadingScreen.Progress;
	}

	protected virtual void OnEnable ()
	{
			_isAnimating = true;
	}

	protected virtual void OnDisable ()
	{
			ResetValues ();
	}

	protected virtual void ResetValues ()
	{
			_progress = 0.0f;
			_isAnimating = false;
			this.gameObject.SetActive (false);
	}

}
