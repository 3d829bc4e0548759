/*
 * Detects horizontal swipes from TouchHandler events, with mouse input simulated as touches. Moves
 * made while Fire1 is held add up in Mag, and a further move in the same direction prints right or
 * left once the sum passes 30 units. Every other touch event resets Mag.
 */
using UnityEngine;

public class MultiRole : MonoBehaviour
{
	/// <summary>
	/// Vector4 holds the 2D positions; z and w stay 0.
	/// </summary>
	Vector4 Previous, Current, Mag;

	void Start()
	{
		TouchHandler.stimulateMouseTouches = true;

		TouchHandler.SharedHandler().onTouchesBegin += TouchBegan;
		TouchHandler.SharedHandler().onTouchesEnded += TouchEnded;
		TouchHandler.SharedHandler().onTouchesCancelled += TouchCancelled;
		TouchHandler.SharedHandler().onTouchesMoved += TouchMoved;
		TouchHandler.SharedHandler().onTouchesStationary += TouchStationary;
	}

	void Update()
	{
		
	}

	void TouchBegan(int fid, Vector2 pos)
	{
		Mag = Vector2.zero;
		// A new touch starts from where it begins.
		Previous = pos;
	}

	void TouchEnded(int fid, Vector2 pos)
	{
		Mag = Vector2.zero;

	}

	void TouchCancelled(int fid, Vector2 pos)
	{

		Mag = Vector2.zero;
	}

	void TouchMoved(int fid, Vector2 pos)
	{

		if (Input.GetButton("Fire1"))
		{
			Current = pos;
			// Example: moves of +20 then +15 make Mag 35, so a third rightward move prints right.
			if (Current.x > Previous.x && Mag.x > 30)
			{
				print("right");
			}
			if (Current.x < Previous.x && Mag.x < -30)
			{
				print("left");
			}
			Mag += (Current - Previous);
			Previous = Current;

		}
	}

	void TouchStationary(int fid, Vector2 pos)
	{
		
		Mag = Vector2.zero;
	}

	void OnDestroy()
	{
		TouchHandler.SharedHandler().onTouchesBegin -= TouchBegan;
		TouchHandler.SharedHandler().onTouchesEnded -= TouchEnded;
		TouchHandler.SharedHandler().onTouchesCancelled -= TouchCancelled;
		TouchHandler.SharedHandler().onTouchesMoved -= TouchMoved;
		TouchHandler.SharedHandler().onTouchesStationary -= TouchStationary;

	}
}
