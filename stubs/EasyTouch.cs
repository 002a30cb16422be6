// Stand-in for the EasyTouch plug-in: the host's touches become On_TouchStart in their first
// frame, On_TouchDown in each later frame while held and On_TouchUp in the frame they end. The
// gesture's pickedObject is the touched object when it is active in hierarchy and has an enabled
// collider, else null.
using System.Linq;
using UnityEngine;

public class Gesture
{
	public GameObject pickedObject;
}

public class EasyTouch : MonoBehaviour
{
	public enum Phase { Start, Down, Up }
	public delegate void TouchStartHandler(Gesture gesture);
	public delegate void TouchDownHandler(Gesture gesture);
	public delegate void TouchUpHandler(Gesture gesture);
	public static event TouchStartHandler On_TouchStart;
	public static event TouchDownHandler On_TouchDown;
	public static event TouchUpHandler On_TouchUp;

	static (GameObject target, Phase phase)? next;

	/// <summary>A touch of the target (null: empty screen) in the given phase, in the next frame.</summary>
	public static void Touch(GameObject target, Phase phase) => next = (target, phase);

	internal static void Dispatch()
	{
		if (next == null) return;
		var (target, phase) = next.Value;
		next = null;
		bool picked = target != null && target.activeInHierarchy
			&& target.components.OfType<Collider2D>().Any(c => c.enabled && !c.destroyed);
		var gesture = new Gesture { pickedObject = picked ? target : null };
		Engine.Guard(() =>
		{
			if (phase == Phase.Start) On_TouchStart?.Invoke(gesture);
			else if (phase == Phase.Down) On_TouchDown?.Invoke(gesture);
			else On_TouchUp?.Invoke(gesture);
			return null;
		});
	}
}
