// Stand-in for the iTween tweening plug-in: ScaleTo only, a linear scale over the given time.
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from;
	Vector3 to;
	float time;
	float elapsed;

	public static void ScaleTo(GameObject target, Vector3 scale, float time)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.from = target.transform.localScale;
		tween.to = scale;
		tween.time = time;
	}

	void Update()
	{
		this.elapsed += Time.deltaTime;
		this.transform.localScale = Vector3.Lerp(this.from, this.to, this.elapsed / this.time);
		if (this.elapsed >= this.time)
		{
			Destroy(this);
		}
	}
}
