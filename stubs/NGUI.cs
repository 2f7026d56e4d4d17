// Stand-in for the NGUI add-on: the tweeners and the sprite's alpha, only the members the game
// calls. A tweener waits its delay, plays from→to over its duration, then disables itself and
// calls the method named by callWhenFinished on its object (the scenes name OnTweenEnd).
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1;
	public float delay;
	public string callWhenFinished;
	float elapsed;

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		float factor = duration > 0 ? Mathf.Clamp01((elapsed - delay) / duration) : 1;
		OnUpdate(factor);
		if (factor < 1) return;
		enabled = false;
		if (!string.IsNullOrEmpty(callWhenFinished)) gameObject.SendMessage(callWhenFinished);
	}

	protected abstract void OnUpdate(float factor);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	protected override void OnUpdate(float factor) { transform.localPosition = Vector3.Lerp(from, to, factor); }
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;

	protected override void OnUpdate(float factor) { transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, factor)); }
}

public class UISprite : MonoBehaviour
{
	public float alpha = 1;
}
