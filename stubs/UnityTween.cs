// Replacement for the community script UnityTween: moves the object to tweenValue over totalTime game seconds.
using System;
using System.Collections;
using UnityEngine;

public class TweenPositionObject
{
	public Vector3 tweenValue;
	public float totalTime;
}

public class UnityTween : MonoBehaviour
{
	public void TweenPosition(TweenPositionObject tween) => StartCoroutine_Auto(Move(transform.position, tween));

	IEnumerator Move(Vector3 from, TweenPositionObject tween)
	{
		for (float t = 0f; t < tween.totalTime;)
		{
			yield return null;
			t += Engine.deltaTime;
			transform.position = from + (tween.tweenValue - from) * Math.Min(1f, t / tween.totalTime);
		}
	}
}
