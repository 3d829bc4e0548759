// Stand-in for the touch input package: there is no touch screen, so the left mouse button is finger 0.
using UnityEngine;

public class TouchHandler : MonoBehaviour
{
	public delegate void Touch(int fid, Vector2 pos);
	public static bool stimulateMouseTouches;
	public event Touch onTouchesBegin, onTouchesMoved, onTouchesStationary, onTouchesEnded, onTouchesCancelled;
	static TouchHandler handler;
	bool held;
	Vector3 last;

	public static TouchHandler SharedHandler()
	{
		if (!handler)
			handler = new GameObject("TouchHandler").AddComponent<TouchHandler>();
		return handler;
	}

	void Update()
	{
		if (!stimulateMouseTouches)
			return;
		var p = Input.mousePosition;
		var pos = new Vector2(p.x, p.y);
		if (Input.GetMouseButton(0))
			(!held ? onTouchesBegin : p.x != last.x || p.y != last.y ? onTouchesMoved : onTouchesStationary)?.Invoke(0, pos);
		else if (held)
			onTouchesEnded?.Invoke(0, pos);
		held = Input.GetMouseButton(0);
		last = p;
	}
}
