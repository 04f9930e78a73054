// Stand-in for the tween library's extension call positionTo: slides a transform to a target
// over a duration, advanced by the engine stand-in's frame loop.
using UnityEngine;

public static class TweenExtensions
{
	public static void positionTo(this Transform transform, float duration, Vector3 target)
	{
		EngineLoop.AddTween(transform, duration, target);
	}
}
